/*
 * Defines a beast boss whose per-call behaviour advances two timers while the player is within 40
 * units: the attack timer only sets can_near_attack, and the 15-unit skill timer chooses between
 * herd_summon and wild_call. Outside that range neither timer moves, so progress pauses rather
 * than resets. Movement is requested on every call unless bool_shackles is set, and the child
 * Animator's walk_bool follows whether AIPath wants to move.
 */
using Pathfinding;
using UnityEngine;
using UnityEngine.UI;

namespace gameobjects{
    /// <summary>
    /// Beast boss. Its attack arms the melee flag, and its skill picks one of two summons.
    /// </summary>
    public class bailangwang : enemyclass
    {
        public bailangwang(int _id, GameObject enemy_gameobjects) {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "白狼王";
            enemy_type = enemy_types.boss;
            attack =15;
            skillcd = 15;
            attackspeed = 2;
            ballspeed = 20;
            duringtime = 2;
            movespeed = 20;
            maxhp = 650;
            hp = maxhp;
            element = elements.physical;
            can_near_attack = false;
            detection_range = 40;
            can_near_attack = false;
            this_race = races.beast;
        }

        public override void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
            can_near_attack = true;
        }

        public override void to_skill(enemy this_enemy_script)
        {
            // Unity's integer Random.Range excludes the upper bound, so this yields 0 or 1 and
            // each summon has an even chance.
            if (Random.Range(0, 2) == 0)
            {
                herd_summon(this_enemy_script);
            }
            else
            {
                wild_call();
            }
        }


        public override void behaviour(GameObject player, enemyzengyi this_enemyzengyi, GameObject this_gameobject, GameObject launcher_object)
        {
            if (player != null && Vector2.Distance(this_gameobject.transform.position, player.transform.position) < detection_range)
            {
                attackspeed_time += 0.02f;
                // The threshold is attackspeed scaled by (1 - bonus): with attackspeed 2 and a
                // 0.25 bonus it is 1.5, reached after about 76 calls; a bonus of 1 or more makes
                // it zero or negative, so every in-range call attacks.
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
