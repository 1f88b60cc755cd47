/*
 * Fire summon that counts its instances in a static counter, fires a sector attack at a target in
 * range on an attack-speed timer, and otherwise wanders through summon.move(). While can_move is
 * false it is held still by zeroing its rigidbody velocity, and it neither attacks nor moves.
 */
using UnityEngine;

namespace gameobjects
{
    //召唤出的祸斗：四处走动，向最近的敌人扇形发射火球，快消失时停下播放死亡动画
    public class huodou_summon : summonclass
    {
        /// <summary>
        /// Incremented in the constructor, so it counts every instance built until the summon
        /// script lowers it.
        /// </summary>
        public static int summon_num;       //场上祸斗的数量，召唤物消失时在summon里减1
        public bool can_move = true;        //死亡动画时为false

        public huodou_summon(int _id, GameObject summon_gameobject)
        {
            creature_gameobject = summon_gameobject;
            id = _id;
            name = "祸斗";
            attack = 8;
            attackspeed = 3;
            ballspeed = 15;
            duringtime = 2;
            element = elements.fire;
            life_time = 15;
            movespeed = 25;
            maxhp = 50;
            hp = maxhp;
            detection_range = 25;
            is_follow_player = false;
            summon_num++;
        }

        public override void behaviour(GameObject this_gameobject, summonzengyi this_zengyi, GameObject target, GameObject luancher_gameobject)
        {
            if (!can_move)
            {
                // Zeroing the velocity stops any drift left over from earlier move() calls.
                this_gameobject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                return;
            }
            // A null or out-of-range target only pauses the attack timer; it does not reset it.
            if (target != null && Vector2.Distance(this_gameobject.transform.position, target.transform.position) < detection_range)
            {
                attackspeed_time += 0.02f;
                // Example: attackspeed 3 with a 0.2 bonus fires once the timer passes 3 − 0.6 =
                // 2.4 s, about 120 steps.
                if (attackspeed_time > attackspeed - this_zengyi.attackspeed * attackspeed)
                {
                    to_attack(this_gameobject, luancher_gameobject, target, this_zengyi);
                    attackspeed_time = 0;
                }
            }
            this_gameobject.GetComponent<summon>().move();
        }

        public override void to_skill(summon summon_script)
        {
        }

        public override void to_attack(GameObject this_gameobject, GameObject luancher_gameobject, GameObject target, summonzengyi this_zengyi)
        {
            sector_attack(this_gameobject, luancher_gameobject, target, this_zengyi, Vector3.zero);
        }
    }
}
