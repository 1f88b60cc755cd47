/*
 * Defines a charging beast. Its to_attack fires nothing; it only raises is_attack and
 * can_near_attack. behaviour then starts a 5-second attack_end coroutine on the enemy component.
 * While is_attack is set, the walk animation plays and AIPath speed is a quarter of movespeed.
 * Otherwise the speed is forced to 0, so it only moves during a charge. Starting the timer at 5
 * shortens the first wait.
 */
using Pathfinding;
using System.Collections;
using UnityEngine;

namespace gameobjects
{
    //野猪是需要先减速到0，再攻击的
    public class yezhu : enemyclass
    {
        //攻击完以后要停留5秒
        bool is_attack;

        public yezhu(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;

            id = _id;
            can_move_in_game = true;//能在游戏场景中移动

            name = "野猪";
            enemy_type = enemy_types.ordinary;
            attack = 5;
            attackspeed = 8;
            ballspeed = 50;
            duringtime = 1;
            movespeed = 30;
            maxhp = 50;
            hp = maxhp;
            element = elements.physical;

            detection_range = 100f;
            can_near_attack = false;

            this_race = races.beast;//种族：动物

            // With attackspeed 8 and no buff, the first charge comes after about (8 - 5) / 0.02 =
            // 150 in-range calls instead of about 400.
            attackspeed_time = 5;//恰好提前1秒，所以用5
        }


        public override void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
            // Nothing in this class resets this flag; set_attack_bool_false in the base class
            // does.
            can_near_attack = true;
            is_attack = true;
        }

        public override void to_skill(enemy this_enemy_script)
        {
        }


        public override void behaviour(GameObject player, enemyzengyi this_enemyzengyi, GameObject this_gameobject, GameObject launcher_object)
        {
            if (player != null)
            {
                if (Vector2.Distance(this_gameobject.transform.position, player.transform.position) < detection_range)
                {
                    attackspeed_time += 0.02f;


                    if (attackspeed_time > (attackspeed - this_enemyzengyi.attackspeed * attackspeed) && player != null)
                    {
                        #region 往玩家的方向加速                  
                        to_attack(this_gameobject, launcher_object, player, this_enemyzengyi);

                        // If the buffed interval drops below 5, a new charge starts while an
                        // earlier attack_end is still pending. That earlier coroutine then clears
                        // is_attack first.
                        this_gameobject.GetComponent<enemy>().StartCoroutine(attack_end());
                        attackspeed_time = 0;                       
                        #endregion
                    }
                }
            }

            if (is_attack)
            {
                this_gameobject.GetComponentInChildren<Animator>().SetBool("walk_bool", true);
                // movespeed 30 gives a charge speed of 7.5. This runs every call, even when the
                // player is null.
                this_gameobject.GetComponent<AIPath>().maxSpeed = movespeed/4;
            }
            else
            {
                this_gameobject.GetComponentInChildren<Animator>().SetBool("walk_bool", false);
                // Holding maxSpeed at 0 between charges is what keeps this enemy standing still.
                this_gameobject.GetComponent<AIPath>().maxSpeed = 0;
            }
        }

        IEnumerator attack_end()
        {
            yield return new WaitForSeconds(5);
            is_attack = false;
        }
    }
}
