/*
 * Wood summon that, like huodou_summon, raises a static instance count when it is built, fires
 * ordinary attacks at a target within 20 units on an attack-speed timer, and calls summon.move()
 * every step whether or not it has a target.
 */
using UnityEngine;

namespace gameobjects
{
    //小树妖（灵器召唤）：四处走动，向最近的敌人发射木属性攻击，同时最多2个
    public class xiaoshuyao : summonclass
    {
        public static int summon_num;       //场上小树妖的数量，召唤物消失时在summon里减1

        public xiaoshuyao(int _id, GameObject summon_gameobject)
        {
            creature_gameobject = summon_gameobject;
            id = _id;
            name = "小树妖";
            attack = 5;
            attackspeed = 2;
            ballspeed = 20;
            duringtime = 2;
            element = elements.wood;
            life_time = 20;
            movespeed = 20;
            maxhp = 30;
            hp = maxhp;
            detection_range = 20;
            is_follow_player = false;
            summon_num++;
        }

        public override void behaviour(GameObject this_gameobject, summonzengyi this_zengyi, GameObject target, GameObject luancher_gameobject)
        {
            if (target != null && Vector2.Distance(this_gameobject.transform.position, target.transform.position) < detection_range)
            {
                attackspeed_time += 0.02f;
                // Example: attackspeed 2 with no bonus shoots about every 2 s (100 steps) while
                // the target stays in range; leaving range freezes the timer.
                if (attackspeed_time > attackspeed - this_zengyi.attackspeed * attackspeed)
                {
                    to_attack(this_gameobject, luancher_gameobject, target, this_zengyi);
                    attackspeed_time = 0;
                }
            }
            // Keeps moving even in a step where it attacks, because movement does not wait on the
            // attack.
            this_gameobject.GetComponent<summon>().move();
        }

        public override void to_skill(summon summon_script)
        {
        }

        public override void to_attack(GameObject this_gameobject, GameObject luancher_gameobject, GameObject target, summonzengyi this_zengyi)
        {
            ordinary_attack(this_gameobject, luancher_gameobject, target, this_zengyi, Vector3.zero);
        }
    }
}
