/*
 * Sets the stats of the duanjianshanzhuang enemy with the lowest health in that list. It has no
 * attack or skill code of its own.
 */
using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// Broken-sword villa (duanjianshanzhuang) arena enemy. It fires aimed shots and never uses a skill.
    /// </summary>
    public class duanjianshanzhuang_enemy30 : enemyclass
    {
        public duanjianshanzhuang_enemy30(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "duanjianshanzhuang_enemy30";
            enemy_type = enemy_types.ordinary;
            attack = 5;
            attackspeed = 2.8f;
            ballspeed = 20;
            duringtime = 2;
            // A movespeed of 28 paired with a maxhp of 25 makes this the quickest and frailest of
            // its area. Enemy 31 is the opposite, at 20 and 45.
            movespeed = 28;
            maxhp = 25;
            hp = maxhp;
            element = elements.physical;
            can_near_attack = false;
            detection_range = 20;
            this_race = races.beast;
        }
    }
}
