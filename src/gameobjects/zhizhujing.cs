/*
 * Defines a fast insect enemy that fires aimed shots through ordinary_attack with 1 poison
 * whenever its attack timer elapses while the player is within 20 units. Both timers advance 0.02
 * per call only in range; to_skill is empty, so the skill timer only resets. Movement is requested
 * every call unless bool_shackles is set.
 */
using Pathfinding;
using UnityEngine;
using UnityEngine.UI;

namespace gameobjects{
    /// <summary>
    /// Insect enemy. It is faster than most enemies (movespeed 28) and its aimed
    /// shots carry 1 poison.
    /// </summary>
    public class zhizhujing : enemyclass
    {
        public zhizhujing(int _id, GameObject enemy_gameobjects) {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "蜘蛛精";
            enemy_type = enemy_types.ordinary;
            attack = 10;
            // 2.8 units means about 140 in-range calls between shots without a speed bonus; a 0.5
            // bonus halves that to about 70.
            attackspeed = 2.8f;
            ballspeed = 20;
            duringtime = 2;
            // 28 against the 20 used by the other enemies in this folder except zhizhushouling.
            movespeed = 28;
            maxhp = 30;
            hp = maxhp;
            poison = 1;
            can_near_attack = false;
            detection_range = 20;
            element = elements.physical;
            this_race = races.insect;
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
            // bool_shackles only blocks movement; the attacks above still run while it is set.
            if (!bool_shackles)
                this_gameobject.GetComponent<enemy>().move();
        }
    }
}
