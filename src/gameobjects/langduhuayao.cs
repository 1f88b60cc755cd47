/*
 * Defines a stationary elite plant that shoots through ordinary_attack. While the player is within
 * 40 units, each call advances the attack timer and an in-range call counter; an attack raises
 * attack_bool, fires 0.25 s later via later_attack and clears the flag at 0.33 s. The 400th
 * in-range call sets the enemy component's x and y to 2. There is no move call, and the skill
 * timer runs out of range but calls an empty to_skill.
 */
using UnityEngine;
using UnityEngine.UI;
using Pathfinding;

namespace gameobjects{
    /// <summary>
    /// Elite flower. It is stationary, fires aimed shots and grows to scale 2 after 400
    /// in-range calls.
    /// </summary>
    public class langduhuayao : enemyclass
    {
        public langduhuayao(int _id, GameObject enemy_gameobjects) {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = false;
            name = "狼毒花妖";
            enemy_type = enemy_types.elite;
            attack = 8;
            // With no speed bonus, 4 units at 0.02 per call means roughly 200 in-range calls
            // between shots.
            attackspeed = 4;
            ballspeed = 20;
            duringtime = 5;
            movespeed = 20;
            maxhp = 40;
            hp = maxhp;
            element = elements.wood;
            can_near_attack = false;
            detection_range = 40;
            this_race = races.plant;
        }

        public override void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi) {
            ordinary_attack(this_object, launcher_object, player, thiszengyi);
        }

        public override void to_skill(enemy this_enemy_script)
        {

        }

        /// <summary>
        /// Incremented only in range and compared with ==, so the x and y assignment runs once, on
        /// the 400th such call.
        /// </summary>
        private int grow_time;

        public override void behaviour(GameObject player, enemyzengyi this_enemyzengyi, GameObject this_gameobject, GameObject launcher_object)
        {
            if (player != null && Vector2.Distance(this_gameobject.transform.position, player.transform.position) < detection_range)
            {
                attackspeed_time += 0.02f;
                grow_time++;
                if (attackspeed_time > attackspeed - this_enemyzengyi.attackspeed * attackspeed && player != null)
                {
                    creature_gameobject.GetComponent<Animator>().SetBool("attack_bool", true);
                    this_gameobject.GetComponent<enemy>().StartCoroutine(set_attack_bool_false(0.33f));
                    this_gameobject.GetComponent<enemy>().StartCoroutine(later_attack(this_gameobject, launcher_object, player, this_enemyzengyi,15f/60f));
                    attackspeed_time = 0;
                }
                if (grow_time == 400)
                {
                    this_gameobject.GetComponent<enemy>().x = 2;
                    this_gameobject.GetComponent<enemy>().y = 2;
                }
            }
            skillcd_time += 0.02f;
            if (skillcd_time > skillcd && player != null)
            {
                skillcd_time = 0;
                to_skill(this_gameobject.GetComponent<enemy>());
            }
        }

    }
}
