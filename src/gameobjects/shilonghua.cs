/*
 * Defines an elite plant that fires aimed shots through ordinary_attack with 17 attack and 4
 * poison, but only engages within 25 units. Both timers advance 0.02 per call only in range, so a
 * player stepping out pauses them. to_skill is empty, so the skill timer only resets itself.
 */
using Pathfinding;
using UnityEngine;
using UnityEngine.UI;

namespace gameobjects{
    /// <summary>
    /// Elite plant. It has can_move_in_game false, heavier shots (17 damage, 4 poison) and a
    /// range of 25.
    /// </summary>
    public class shilonghua : enemyclass
    {
        public shilonghua(int _id, GameObject enemy_gameobjects) {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = false;
            name = "噬龙花";
            enemy_type = enemy_types.elite;
            attack = 17;
            // 3.2 units at 0.02 per call is about 160 in-range calls between shots without a speed
            // bonus.
            attackspeed = 3.2f;
            ballspeed = 20;
            duringtime = 2;
            movespeed = 20;
            maxhp = 70;
            hp = maxhp;
            poison = 4;
            can_near_attack = false;
            detection_range = 25;
            element = elements.wood;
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
                // A speed bonus b shrinks the wait to 3.2 × (1 − b); for b = 0.5 that is 1.6,
                // about 80 calls.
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
            // move is called here even though can_move_in_game is false; how that flag is honoured
            // is up to enemy.move.
            if (!bool_shackles)
                this_gameobject.GetComponent<enemy>().move();

        }
    }
}
