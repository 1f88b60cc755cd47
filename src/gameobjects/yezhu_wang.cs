/*
 * Defines a beast boss whose attack timer only sets can_near_attack and whose skill both calls
 * herd_summon and starts a two-wave projectile drop. Timers advance only while the player is
 * within 40 units. Each wave, built by fall_ball, spawns 13 biger_red_ball projectiles in a
 * horizontal line around the boss, split into rows 16 units above and below, all moving vertically
 * toward the boss's row. The second wave comes 2 s after the first with the rows mirrored, and
 * each projectile copies the boss's damage, bonus, status flags and element.
 */
using Pathfinding;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace gameobjects
{
    /// <summary>
    /// Beast boss. It has no ranged basic attack: hits only arm the melee flag. Its skill
    /// summons the herd and drops two bomb walls.
    /// </summary>
    public class yezhu_wang : enemyclass
    {
        public yezhu_wang(int _id, GameObject enemy_gameobjects) {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "野猪王";
            enemy_type = enemy_types.boss;
            attack = 15;
            skillcd = 12;
            // Starting at 4 rather than 0 means the first skill needs (12 − 4) / 0.02 = 400
            // in-range calls instead of 600.
            skillcd_time = 4;
            attackspeed = 2;
            // fall_ball sets its own speed of 25 and duration of 20, so these two values do not
            // reach the dropped projectiles.
            ballspeed = 50;
            duringtime = 1;
            movespeed = 20;
            maxhp = 600;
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
            // The coroutine is hosted on the enemy component, so the second wave stops if that
            // component's object is destroyed or deactivated first.
            herd_summon(this_enemy_script);
            this_enemy_script.StartCoroutine(start_fall_ball(this_enemy_script));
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

        //下坠炸弹
        IEnumerator start_fall_ball(enemy this_enemy_script)
        {
            // Passing wave 1 and then −1 flips every y offset; WaitForSeconds uses scaled time, so
            // a lowered time scale also delays the second wave.
            fall_ball(this_enemy_script, 1);
            yield return new WaitForSeconds(2);
            fall_ball(this_enemy_script, -1);
        }

        /// <summary>
        /// Offsets are relative to the boss position at the moment of the call. With wave 1,
        /// indices 0–3 and 9–12 (x ±9.6 to ±19.2) sit at y +16 and the middle five (x −6.4 to 6.4)
        /// at y −16; wave −1 swaps the two rows. Spacing is 3.2 units, spanning 38.4 units across.
        /// </summary>
        private void fall_ball(enemy this_enemy_script, int wave)
        {
            for (int i = 0; i < 13; i++)
            {
                Vector3 shift = new Vector3();
                Vector2 attack_direction = new Vector2();
                switch (i)
                {
                    case 0:
                        shift = new Vector3(19.2f, 16 * wave);
                        break;
                    case 1:
                        shift = new Vector3(16, 16 * wave);
                        break;
                    case 2:
                        shift = new Vector3(12.8f, 16 * wave);
                        break;
                    case 3:
                        shift = new Vector3(9.6f, 16 * wave);
                        break;
                    case 4:
                        shift = new Vector3(6.4f, -16 * wave);
                        break;
                    case 5:
                        shift = new Vector3(3.2f, -16 * wave);
                        break;
                    case 6:
                        shift = new Vector3(0, -16 * wave);
                        break;
                    case 7:
                        shift = new Vector3(-3.2f, -16 * wave);
                        break;
                    case 8:
                        shift = new Vector3(-6.4f, -16 * wave);
                        break;
                    case 9:
                        shift = new Vector3(-9.6f, 16 * wave);
                        break;
                    case 10:
                        shift = new Vector3(-12.8f, 16 * wave);
                        break;
                    case 11:
                        shift = new Vector3(-16, 16 * wave);
                        break;
                    case 12:
                        shift = new Vector3(-19.2f, 16 * wave);
                        break;
                }
                // Direction depends only on the sign of the offset, so upper projectiles fall with
                // (0, −1) and lower ones rise with (0, 1); none start at y 0 because every case
                // uses ±16.
                if (shift.y > 0)
                {
                    attack_direction = new Vector2(0, -1);
                }
                else
                {
                    attack_direction = new Vector2(0, 1);
                }
                GameObject this_gameobject = this_enemy_script.gameObject;
                enemyzengyi thiszengyi = this_enemy_script.this_enemyzengyi;
                GameObject launcher_instance = GameObject.Instantiate(this_enemy_script.biger_red_ball, this_gameobject.transform.position + shift, Quaternion.identity);
                launcher launcher_script = launcher_instance.GetComponent<launcher>();

                launcher_script.this_launcher.direction = attack_direction;
                launcher_script.this_launcher.attacker = this_gameobject.gameObject;
                // Damage scales by the bonus: attack 15 with a 0.2 bonus gives 15 + 0.2 × 15 = 18
                // per projectile.
                launcher_script.this_launcher.attack = attack + thiszengyi.attack * attack;
                launcher_script.this_launcher.speed = 25;
                launcher_script.this_launcher.id = id;
                launcher_script.this_launcher.this_extra_attack = this_gameobject.gameObject.GetComponentInParent<enemy>().this_extra_attack;
                launcher_script.this_launcher.duringtime = 20;
                launcher_script.this_launcher.launcherform = launcher_form.enemy;
                launcher_script.this_launcher.is_through_wall = true;
                // The material is taken from the object named player through player_s on every
                // spawn, so that object must exist when each wave fires.
                launcher_instance.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;

                // Poison is added only when this boss has nonzero poison; the bonus poison alone
                // is never applied.
                if (poison != 0)
                    launcher_script.this_launcher.poison = poison + thiszengyi.poison;
                if (burn)
                    launcher_script.this_launcher.burn = true;
                if (slow)
                    launcher_script.this_launcher.slow = true;
                if (unstrong)
                    launcher_script.this_launcher.unstrong = true;
                if (palsy)
                    launcher_script.this_launcher.palsy = true;
                if (shackles)
                    launcher_script.this_launcher.shackles = true;
                if (parasitic)
                    launcher_script.this_launcher.parasitic = true;
                if (bleed)
                    launcher_script.this_launcher.bleed = true;
                launcher_script.this_launcher.element = element;
            }
        }
    }
}
