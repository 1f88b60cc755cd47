/*
 * Defines a moving plant enemy that fires aimed shots through ordinary_attack, each carrying 2
 * poison, when its attack timer elapses while the player is within 20 units. Timers advance only
 * in range and keep their progress when the player leaves. The skill timer still runs but to_skill
 * is empty, and movement is requested every call unless bool_shackles is set.
 */
using Pathfinding;
using UnityEngine;
using UnityEngine.UI;

namespace gameobjects{
    /// <summary>
    /// Plant enemy. It fires aimed shots carrying 2 poison and never uses a skill.
    /// </summary>
    public class shujing : enemyclass
    {
        public shujing(int _id,GameObject enemy_gameobjects) {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "树精";
            enemy_type = enemy_types.ordinary;
            attack = 8;
            // About 160 in-range calls between shots with no speed bonus.
            attackspeed = 3.2f;
            ballspeed = 20;
            duringtime = 2;
            movespeed = 20;
            maxhp = 25;
            hp = maxhp;
            poison = 2;
            element = elements.wood;
            can_near_attack = false;
            // 20 is half the range of the beasts and bosses, so this enemy needs the player closer
            // before its timers start.
            detection_range = 20;
            this_race = races.plant;
        }

        public override void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi) {
            ordinary_attack(this_object, launcher_object, player, thiszengyi);
        }

        public override void to_skill(enemy this_enemy_script)
        {
            
        }

        public override void behaviour(GameObject player, enemyzengyi this_enemyzengyi, GameObject this_gameobject, GameObject launcher_object)
        {
            if (player != null && Vector2.Distance(this_gameobject.transform.position, player.transform.position) < detection_range)
            {
                attackspeed_time += 0.02f;
                if (attackspeed_time > attackspeed - this_enemyzengyi.attackspeed * attackspeed && player != null)
                {
                    to_attack(this_gameobject, launcher_object, player, this_enemyzengyi);
                    attackspeed_time = 0;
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
