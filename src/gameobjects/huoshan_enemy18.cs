/*
 * Sets the stats of an enemy from dungeon_scene's huoshan list (18, 23, 24, 25, 26, 27). With six
 * ids, each random pick in a room, Random.Range(0, 6), has a 1 in 6 chance of choosing this enemy.
 */
using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// Volcano (huoshan) arena enemy. It fires aimed shots and never uses a skill.
    /// </summary>
    public class huoshan_enemy18 : enemyclass
    {
        public huoshan_enemy18(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "huoshan_enemy18";
            enemy_type = enemy_types.ordinary;
            attack = 6;
            attackspeed = 4;
            ballspeed = 20;
            duringtime = 2;
            movespeed = 20;
            maxhp = 25;
            // This depends on maxhp being set first, so the enemy starts at 25 of 25.
            hp = maxhp;
            element = elements.fire;
            can_near_attack = false;
            detection_range = 20;
            this_race = races.beast;
        }
    }
}
