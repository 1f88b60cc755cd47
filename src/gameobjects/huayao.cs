/*
 * Defines a moving plant enemy. In range, its attack timer fires a ring through annular_attack
 * with arguments 4 and 45, raises attack_bool on the Animator plus huayao_attack_bool on the enemy
 * component, and schedules set_attack_bool_false after 1 s. Its skill calls
 * sprite_power_recover(5) and is driven by a timer that advances on every call, whether or not the
 * player is present or in range.
 */
using Pathfinding;
using UnityEngine;
using UnityEngine.UI;

namespace gameobjects
{
    /// <summary>
    /// Plant enemy. It fires a 4-way diagonal ring and periodically calls
    /// sprite_power_recover.
    /// </summary>
    public class huayao : enemyclass
    {
        public huayao(int _id, GameObject enemy_gameobjects) {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "花妖";
            enemy_type = enemy_types.ordinary;
            attack = 10;
            // An attackspeed of 4 means about 200 in-range calls between rings with no speed
            // bonus.
            attackspeed = 4;
            skillcd = 10;
            ballspeed = 20;
            duringtime = 2;
            movespeed = 20;
            maxhp = 25;
            hp = maxhp;
            element = elements.wood;
            can_near_attack = false;
            detection_range = 40;
            this_race = races.plant;
        }

        public override void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
            annular_attack(this_object, launcher_object, player, thiszengyi,4,45);
        }

        public override void to_skill(enemy this_enemy_script)
        {
            sprite_power_recover(5);
        }


        public override void behaviour(GameObject player, enemyzengyi this_enemyzengyi, GameObject this_gameobject, GameObject launcher_object)
        {
            if (player != null && Vector2.Distance(this_gameobject.transform.position, player.transform.position) < detection_range)
            {
                attackspeed_time += 0.02f;
                if (attackspeed_time > attackspeed - this_enemyzengyi.attackspeed * attackspeed && player != null)
                {
                    // The ring is fired before the animation flags are raised, so projectiles
                    // appear at once instead of after a later_attack delay.
                    to_attack(this_gameobject, launcher_object, player, this_enemyzengyi);
                    creature_gameobject.GetComponent<Animator>().SetBool("attack_bool", true);
                    this_gameobject.GetComponent<enemy>().huayao_attack_bool = true;
                    this_gameobject.GetComponent<enemy>().StartCoroutine(set_attack_bool_false(1f));
                    attackspeed_time = 0;
                }
                // The timer is advanced once per call, below, in range or not, so the 10-unit
                // cooldown takes 500 calls.
                if (skillcd_time > skillcd && player != null)
                {
                    skillcd_time = 0;
                    to_skill(this_gameobject.GetComponent<enemy>());
                }
            }
            skillcd_time += 0.02f;
            // This check has no null test on player, so the recovery still runs when player is
            // null.
            if (skillcd_time > skillcd)
            {
                skillcd_time = 0;
                to_skill(this_gameobject.GetComponent<enemy>());
            }

            // Movement happens on every call, in range or not, unless bool_shackles is set.
            if (!bool_shackles)
                this_gameobject.GetComponent<enemy>().move();
        }

    }
}
