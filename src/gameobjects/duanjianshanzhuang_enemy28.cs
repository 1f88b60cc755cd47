/*
 * Sets the stats of one of the four enemies in dungeon_scene's duanjianshanzhuang list (30, 31,
 * 28, 29). Each ordinary room of that area draws two enemies from the list at random, and the same
 * enemy can be drawn twice.
 */
using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// Broken-sword villa (duanjianshanzhuang) arena enemy. It fires aimed shots and never uses a skill.
    /// </summary>
    public class duanjianshanzhuang_enemy28 : enemyclass
    {
        public duanjianshanzhuang_enemy28(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;
            // The id is the caller's argument, not a value fixed by the class name.
            id = _id;
            can_move_in_game = true;
            name = "duanjianshanzhuang_enemy28";
            enemy_type = enemy_types.ordinary;
            attack = 6;
            attackspeed = 3;
            ballspeed = 20;
            duringtime = 2;
            movespeed = 25;
            maxhp = 30;
            hp = maxhp;
            element = elements.physical;
            can_near_attack = false;
            detection_range = 25;
            this_race = races.beast;
        }
    }
}
