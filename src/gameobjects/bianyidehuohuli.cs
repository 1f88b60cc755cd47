/*
 * Sets up a ranged fire boss and drives it each call: when the player is within detection range,
 * an attack timer and a skill timer advance and fire when they pass their thresholds, and movement
 * follows unless the enemy is shackled.
 */
using UnityEngine;

namespace gameobjects
{
    public class bianyidehuohuli : enemyclass
    {
        public bianyidehuohuli(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "变异的火狐狸";
            enemy_type = enemy_types.boss;
            attack = 20;
            attackspeed = 4;
            ballspeed = 20;
            duringtime = 2;
            movespeed = 20;
            maxhp = 400;
            hp = maxhp;
            element = elements.fire;
            can_near_attack = false;
            detection_range = 40;
            this_race = races.beast;
        }
        public override void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
            sector_attack(this_object, launcher_object, player, thiszengyi);
        }
        public override void to_skill(enemy this_enemy_script)
        {

        }
        public override void behaviour(GameObject player, enemyzengyi this_enemyzengyi, GameObject this_gameobject, GameObject launcher_object)
        {
            if (player != null && Vector2.Distance(this_gameobject.transform.position, player.transform.position) < detection_range)
            {
                // Each call adds 0.02 to the timer.
                attackspeed_time += 0.02f;
                // The threshold is attackspeed scaled by one minus the attack-speed bonus. For
                // example, 4 with a 0.25 bonus gives 3. A bonus of 1 or more makes the threshold
                // zero or less, so it attacks on every call.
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
            // Movement does not depend on the range check, so the boss moves even when the player
            // is out of range or null.
            if (!bool_shackles)
            {
                this_gameobject.GetComponent<enemy>().move();
            }
        }


    }

}
