/*
 * Defines a stationary plant boss driven by behaviour calls: while the player is in range, each
 * call advances the attack timer and an in-range call counter. An attack raises the Animator's
 * attack_bool, fires the shot 0.25 s later through later_attack and clears the flag at 0.33 s. On
 * exactly the 400th in-range call the enemy component's x and y are set to 4.
 */
using Pathfinding;
using UnityEngine;
using UnityEngine.UI;

namespace gameobjects{
    /// <summary>
    /// Boss version of the wolfsbane flower. It does not move, and after 400 in-range calls
    /// it grows to scale 4.
    /// </summary>
    public class bianyidelangduhuayao : enemyclass
    {
        public bianyidelangduhuayao(int _id, GameObject enemy_gameobjects) {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = false;
            name = "变异的狼毒花妖";
            enemy_type = enemy_types.boss;
            attack =16;
            attackspeed = 2;
            ballspeed = 20;
            duringtime = 5;
            movespeed = 20;
            maxhp = 600;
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
        /// Counts only calls made with the player in range; the equality test below means the x and
        /// y change happens once.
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
                    // 15/60 is 0.25 s, so the shot leaves before the 0.33 s animation flag reset.
                    this_gameobject.GetComponent<enemy>().StartCoroutine(later_attack(this_gameobject, launcher_object, player, this_enemyzengyi, 15f / 60f));
                    attackspeed_time = 0;
                }
                if (grow_time == 400)
                {
                    this_gameobject.GetComponent<enemy>().x = 4;
                    this_gameobject.GetComponent<enemy>().y = 4;
                }
            }
            // Unlike the attack timer, this one advances out of range too, but to_skill is empty,
            // so reaching skillcd only resets the timer.
            skillcd_time += 0.02f;
            if (skillcd_time > skillcd && player != null)
            {
                skillcd_time = 0;
                to_skill(this_gameobject.GetComponent<enemy>());
            }
        }
    }
}
