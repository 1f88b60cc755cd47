/*
 * A summon that never moves. Whenever a target is within 20 units, each behaviour call counts up a
 * timer, and it fires an ordinary attack once the timer passes its attack speed of 1.
 */
using UnityEngine;

namespace gameobjects
{
    //灵石衍生物（灵生术）：生成在玩家旁边不动，持续攻击最近的敌人，攻速不受加成
    public class yanshenglingshi : summonclass
    {
        public yanshenglingshi(int _id, GameObject summon_gameobject)
        {
            creature_gameobject = summon_gameobject;
            id = _id;
            name = "灵石衍生物";
            attack = 1;
            attackspeed = 1;
            ballspeed = 20;
            duringtime = 2;
            element = elements.physical;
            life_time = 10;
            movespeed = 0;
            maxhp = 10;
            hp = maxhp;
            detection_range = 20;
            is_follow_player = false;
        }

        public override void behaviour(GameObject this_gameobject, summonzengyi this_zengyi, GameObject target, GameObject luancher_gameobject)
        {
            if (target != null && Vector2.Distance(this_gameobject.transform.position, target.transform.position) < detection_range)
            {
                attackspeed_time += 0.02f;
                // No bonus is subtracted from attackspeed here, so the rate never changes. At 0.02
                // per call, an attack fires roughly every 50 calls.
                if (attackspeed_time > attackspeed)
                {
                    to_attack(this_gameobject, luancher_gameobject, target, this_zengyi);
                    // The timer only advances while a target is in range, so leaving range pauses
                    // it rather than resetting it.
                    attackspeed_time = 0;
                }
            }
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
