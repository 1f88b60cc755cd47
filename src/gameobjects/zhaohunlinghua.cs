/*
 * An immobile plant enemy that, while the player is within 40 units, counts up an attack timer and
 * fires a projectile at the player. It only fires while fewer than three of its projectiles are
 * counted as alive. to_attack raises the count each time one is fired, and behaviour shortens the
 * timer by the enemy attack-speed bonus.
 */
using UnityEngine;

namespace gameobjects
{
    //招魂灵花：放出追着玩家飞的魂，魂只有被玩家打掉才会消失，同时最多存在3个
    public class zhaohunlinghua : enemyclass
    {
        public int launcher_num;        //场上还存在的魂的数量，被玩家打掉时在launcher里减1

        public zhaohunlinghua(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = false;
            name = "招魂灵花";
            enemy_type = enemy_types.ordinary;
            attack = 5;
            attackspeed = 5;
            ballspeed = 10;
            duringtime = 999;
            movespeed = 0;
            maxhp = 40;
            hp = maxhp;
            element = elements.wood;
            can_near_attack = false;
            detection_range = 40;
            this_race = races.plant;
        }

        public override void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
            // At 3 the call does nothing, so firing resumes only after launcher_num has been
            // lowered again.
            if (launcher_num < 3)
            {
                ordinary_attack(this_object, launcher_object, player, thiszengyi);
                launcher_num += 1;
            }
        }

        public override void to_skill(enemy this_enemy_script)
        {
        }

        public override void behaviour(GameObject player, enemyzengyi this_enemyzengyi, GameObject this_gameobject, GameObject launcher_object)
        {
            if (player != null && Vector2.Distance(this_gameobject.transform.position, player.transform.position) < detection_range)
            {
                attackspeed_time += 0.02f;
                // The threshold is attackspeed times one minus the bonus. With attackspeed 5 and a
                // bonus of 0.2 it is 4, about 200 calls at 0.02 each.
                if (attackspeed_time > attackspeed - this_enemyzengyi.attackspeed * attackspeed && player != null)
                {
                    to_attack(this_gameobject, launcher_object, player, this_enemyzengyi);
                    // The timer resets even when to_attack was blocked by the cap, so the next try
                    // waits a full interval.
                    attackspeed_time = 0;
                }
            }
        }
    }
}
