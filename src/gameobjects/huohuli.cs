/*
 * Defines an ordinary fire enemy whose constructor sets all of its stats. Its behaviour override
 * runs the same range-gated attack timer as the base, but its to_attack override has an empty
 * body, so reaching the threshold only resets the timer. Unlike the base behaviour, it never calls
 * move().
 */
using Pathfinding;
using UnityEngine;

namespace gameobjects
{
    public class huohuli : enemyclass
    {
        public huohuli(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;

            id = _id;
            can_move_in_game = true;//能在游戏场景中移动

            name = "火狐狸";
            enemy_type = enemy_types.ordinary;
            attack = 5;
            attackspeed = 4;
            ballspeed = 20;
            duringtime = 2;
            movespeed = 20;
            maxhp = 20;
            hp = maxhp;
            element = elements.fire;

            can_near_attack = false;
            detection_range = 20.0f;

            this_race = races.beast;//种族：动物
        }


        public override void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
        }

        public override void to_skill(enemy this_enemy_script)
        {
                    
        }


        /// <summary>
        /// This override has no bool_shackles check and no movement step at all.
        /// </summary>
        public override void behaviour(GameObject player, enemyzengyi this_enemyzengyi, GameObject this_gameobject, GameObject launcher_object)
        {
            if (player != null)
            {
                if (Vector2.Distance(this_gameobject.transform.position, player.transform.position) < detection_range)
                {
                    // With attackspeed 4 and no buff, the threshold is 4, so the timer resets
                    // about every 200 in-range calls.
                    attackspeed_time += 0.02f;


                    if (attackspeed_time > (attackspeed - this_enemyzengyi.attackspeed * attackspeed) && player != null)
                    {
                        #region 往玩家的方向发射一颗子弹                  
                        to_attack(this_gameobject, launcher_object, player, this_enemyzengyi);
                        attackspeed_time = 0;

                        #endregion
                    }
                }
            }
        }
    }
}
