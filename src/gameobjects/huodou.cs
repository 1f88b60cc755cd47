/*
 * Defines a fire boss that fights with 16-way rings. In range, its attack timer raises the
 * Animator's attack bool and fires one ring through later_attack just as that bool is cleared
 * 40/60 s later. Its skill timer advances on every call and starts a coroutine overload of
 * to_skill that fires three rings 0.7 s apart, each projectile switched to launcher_ways.skill and
 * given double speed; the override taking an enemy is empty and behaviour does not call it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// Fire boss. Both its attack and its skill are 16-way rings.
    /// </summary>
    public class huodou : enemyclass
    {
        public huodou(int _id, GameObject enemy_gameobjects) {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "祸斗";
            enemy_type = enemy_types.boss;
            attack = 10;
            attackspeed = 6;
            skillcd = 14;
            ballspeed = 10;
            duringtime = 3;
            movespeed = 20;
            maxhp = 600;
            element = elements.fire;
            hp = maxhp;
            can_near_attack = false;
            detection_range = 40;
            this_race = races.old_beast;
        }

        public override void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
            annular_attack(this_object, launcher_object, player, thiszengyi,16,0);
        }

        /// <summary>
        /// Runs for 1.4 s across two waits and spawns 3 × 16 = 48 projectiles; the speed is doubled
        /// after annular_attack returns, so it doubles whatever speed that call assigned.
        /// </summary>
        public IEnumerator to_skill(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
            // The returned collection is copied into a list before its launchers are edited.
            List<GameObject> balls = new List<GameObject>(annular_attack(this_object, launcher_object, player, thiszengyi, 16, 0));
            foreach(var ball in balls)
            {
                ball.GetComponent<launcher>().this_launcher.launcher_way = launcher_ways.skill;
                ball.GetComponent<launcher>().this_launcher.speed *= 2f;
            }
            yield return new WaitForSeconds(0.7f);
            List<GameObject> balls2 = new List<GameObject>(annular_attack(this_object, launcher_object, player, thiszengyi, 16, 0));
            foreach (var ball in balls2)
            {
                ball.GetComponent<launcher>().this_launcher.launcher_way = launcher_ways.skill;
                ball.GetComponent<launcher>().this_launcher.speed *= 2f;
            }
            yield return new WaitForSeconds(0.7f);
            List<GameObject> balls3 = new List<GameObject>(annular_attack(this_object, launcher_object, player, thiszengyi, 16, 0));
            foreach (var ball in balls3)
            {
                ball.GetComponent<launcher>().this_launcher.launcher_way = launcher_ways.skill;
                ball.GetComponent<launcher>().this_launcher.speed *= 2f;
            }
        }

        public override void to_skill(enemy this_enemy)
        {
            
        }


        public override void behaviour(GameObject player, enemyzengyi this_enemyzengyi, GameObject this_gameobject, GameObject launcher_object)
        {
            if (player != null && Vector2.Distance(this_gameobject.transform.position, player.transform.position) < detection_range)
            {
                attackspeed_time += 0.02f;
                if (attackspeed_time > attackspeed - this_enemyzengyi.attackspeed * attackspeed && player != null)
                {
                    creature_gameobject.GetComponent<Animator>().SetBool("attack", true);
                    // Both delays are 40/60 s (about 0.67 s), so the ring leaves as the animation
                    // flag is reset.
                    this_gameobject.GetComponent<enemy>().StartCoroutine(my_create_function.animator_set_bool_later(creature_gameobject, "attack", false, 40f/60f));
                    this_gameobject.GetComponent<enemy>().StartCoroutine(later_attack(this_gameobject, launcher_object, player, this_enemyzengyi, 40f / 60f));
                    attackspeed_time = 0;
                }
            }
            skillcd_time += 0.02f;
            // No range or null check here: with skillcd 14 the three-ring skill starts about every
            // 700 calls, even with the player absent, and player is passed through as it is.
            if (skillcd_time > skillcd)
            {
                skillcd_time = 0;
                this_gameobject.GetComponent<enemy>().StartCoroutine(to_skill(this_gameobject, launcher_object, player, this_enemyzengyi));
            }

            if (!bool_shackles)
                this_gameobject.GetComponent<enemy>().move();
        }


    }
}
