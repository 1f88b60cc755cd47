/*
 * Boss enemyclass with a fixed stat block. While the player is within 40 units, its behaviour runs
 * two independent timers, one firing a sector attack and one the jingji skill with 4 as its
 * argument, and it then moves unless shackled.
 */
using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// 荆棘使者, the thorn boss. Its attack is a three-shot fan, and its skill raises four thorns beside
    /// it (jingji_attack_skill) that chain the player.
    /// </summary>
    public class jingjishizhe : enemyclass
    {
        /// <summary>
        /// can_near_attack is false, so touching the player does no contact damage through
        /// enemy.OnTriggerStay2D.
        /// </summary>
        public jingjishizhe(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "荆棘使者";
            enemy_type = enemy_types.boss;
            attack = 12;
            attackspeed = 3;
            skillcd = 12;
            ballspeed = 20;
            duringtime = 2;
            movespeed = 20;
            maxhp = 600;
            hp = maxhp;
            element = elements.wood;
            can_near_attack = false;
            detection_range = 40;
            this_race = races.plant;
        }

        public override void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
            sector_attack(this_object, launcher_object, player, thiszengyi);
        }

        public override void to_skill(enemy this_enemy_script)
        {
            jingji_attack_skill(this_enemy_script, 4);
        }

        public override void behaviour(GameObject player, enemyzengyi this_enemyzengyi, GameObject this_gameobject, GameObject launcher_object)
        {
            if (player != null && Vector2.Distance(this_gameobject.transform.position, player.transform.position) < detection_range)
            {
                attackspeed_time += 0.02f;
                // The attack speed bonus shortens the 3 s interval: a 0.5 bonus gives 3 − 1.5 =
                // 1.5 s.
                if (attackspeed_time > attackspeed - this_enemyzengyi.attackspeed * attackspeed)
                {
                    to_attack(this_gameobject, launcher_object, player, this_enemyzengyi);
                    attackspeed_time = 0;
                }
                skillcd_time += 0.02f;
                // The skill timer ignores attack speed and fires after just over 12 s (600 steps)
                // in range; out of range both timers freeze instead of resetting.
                if (skillcd_time > skillcd)
                {
                    skillcd_time = 0;
                    to_skill(this_gameobject.GetComponent<enemy>());
                }
            }
            // Movement does not depend on range, so the boss keeps pathing when the player is far;
            // paralysis is handled earlier, in enemy.FixedUpdate.
            if (!bool_shackles)
                this_gameobject.GetComponent<enemy>().move();
        }
    }
}
