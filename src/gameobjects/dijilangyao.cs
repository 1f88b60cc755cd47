/*
 * Defines a weak beast enemy with 20 hp that never fires projectiles: when its attack timer
 * elapses within 40 units it only sets can_near_attack, and its skill is empty. Both timers
 * advance by 0.02 per call only while the player is in range, so they pause, not reset, when the
 * player leaves. Movement runs every call unless bool_shackles is set, and walk_bool mirrors
 * AIPath's desired velocity.
 */
using Pathfinding;
using UnityEngine;
using UnityEngine.UI;

namespace gameobjects{
    /// <summary>
    /// Weak beast. Its attack only arms the melee flag, and its walk animation follows
    /// pathfinding.
    /// </summary>
    public class dijilangyao : enemyclass
    {
        public dijilangyao(int _id, GameObject enemy_gameobjects) {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "低级狼妖";
            enemy_type = enemy_types.ordinary;
            attack = 5;
            attackspeed = 2;
            ballspeed = 20;
            duringtime = 2;
            movespeed = 20;
            maxhp = 20;
            hp = maxhp;
            element = elements.physical;
            can_near_attack = false;
            detection_range = 40;
            can_near_attack = false;
            this_race = races.beast;
        }

        /// <summary>
        /// Sets the flag without clearing it; nothing in this class turns can_near_attack back to
        /// false after construction.
        /// </summary>
        public override void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
            can_near_attack = true;
        }

        public override void to_skill(enemy this_enemy_script)
        {
            
        }


        public override void behaviour(GameObject player, enemyzengyi this_enemyzengyi, GameObject this_gameobject, GameObject launcher_object)
        {
            if (player != null && Vector2.Distance(this_gameobject.transform.position, player.transform.position) < detection_range)
            {
                // Each call counts as 0.02, so with no speed bonus the 2-unit threshold takes
                // about 100 in-range calls.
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
            AIPath this_aipath = this_gameobject.GetComponent<AIPath>();
            // The comparison with Vector3.zero is exact, so any nonzero desired velocity, however
            // small, keeps the walk animation on; an AIPath component is assumed on the same
            // object.
            if (this_aipath.desiredVelocity != Vector3.zero)
            {
                this_gameobject.GetComponentInChildren<Animator>().SetBool("walk_bool", true);
            }
            else
            {
                this_gameobject.GetComponentInChildren<Animator>().SetBool("walk_bool", false);
            }
        }
    }
}
