/*
 * Defines an insect boss whose basic attack is a timed melee swing. While the player is within 25
 * units the attack timer runs, but the swing only starts when the player is also less than 5 units
 * away horizontally and 2 vertically; the swing sets attack_bool, enables can_near_attack 0.5 s in
 * and schedules the flag reset at 0.75 s. The skill replays the same swing and fires an 8-way ring
 * through annular_attack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Pathfinding;

namespace gameobjects
{
    /// <summary>
    /// Insect boss. Its basic attack is a short-range melee swing, and its skill adds an
    /// 8-way ring of projectiles.
    /// </summary>
    public class zhizhushouling : enemyclass
    {
        public zhizhushouling(int _id, GameObject enemy_gameobjects) {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "蜘蛛首领";
            enemy_type = enemy_types.boss;
            attack = 15;
            attackspeed = 4;
            ballspeed = 10;
            skillcd = 10;
            duringtime = 2.6f;
            movespeed = 28;
            maxhp = 500;
            hp = maxhp;
            poison = 3;
            can_near_attack = false;
            detection_range = 25;
            element = elements.physical;
            this_race = races.insect;
        }

        public override void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
            creature_gameobject.GetComponent<Animator>().SetBool("attack_bool", true);
            this_object.GetComponent<enemy>().StartCoroutine(attack_set());
            this_object.GetComponent<enemy>().StartCoroutine(set_attack_bool_false(45f/60f));
        }

        /// <summary>
        /// Delays the flag by 30/60 = 0.5 s, so can_near_attack turns on after the swing starts and
        /// before the 0.75 s reset.
        /// </summary>
        IEnumerator attack_set()
        {
            yield return new WaitForSeconds(30f / 60f);
            can_near_attack = true;
        }

        public override void to_skill(enemy this_enemy_script)
        {
            creature_gameobject.GetComponent<Animator>().SetBool("attack_bool", true);
            this_enemy_script.StartCoroutine(attack_set());
            this_enemy_script.StartCoroutine(set_attack_bool_false(45f / 60f));
            // The ring uses the launcher indexed by this enemy's id and looks up the object named
            // player, rather than the objects passed to behaviour.
            annular_attack(this_enemy_script.gameObject, this_enemy_script.enemy_launchergameobjects[id], GameObject.Find("player"), this_enemy_script.this_enemyzengyi, 8, 0);
        }

        public override void behaviour(GameObject player, enemyzengyi this_enemyzengyi, GameObject this_gameobject, GameObject launcher_object)
        {
            if (player != null && Vector2.Distance(this_gameobject.transform.position, player.transform.position) < detection_range)
            {
                attackspeed_time += 0.02f;
                if (attackspeed_time > attackspeed - this_enemyzengyi.attackspeed * attackspeed && player != null)
                {
                    Vector3 distance = player.transform.position - this_gameobject.transform.position;
                    // If the player is in range but outside this box, attackspeed_time is not
                    // reset and keeps growing, so the swing starts on the first call after the
                    // player steps into the box.
                    if (Mathf.Abs(distance.y) < 2 && Mathf.Abs(distance.x) < 5)
                    {
                        to_attack(this_gameobject, launcher_object, player, this_enemyzengyi);
                        attackspeed_time = 0;
                    }
                }
                skillcd_time += 0.02f;
                if (skillcd_time > skillcd && player != null)
                {
                    skillcd_time = 0;
                    to_skill(this_gameobject.GetComponent<enemy>());
                }
            }
            if (!bool_shackles)
                this_gameobject.GetComponent<enemy>().move();
        }
    }
}
