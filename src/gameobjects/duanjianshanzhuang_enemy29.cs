/*
 * Sets the stats of a duanjianshanzhuang enemy in the constructor. Everything else is inherited
 * unchanged from enemyclass.
 */
using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// Broken-sword villa (duanjianshanzhuang) arena enemy. It fires aimed shots and never uses a skill.
    /// </summary>
    public class duanjianshanzhuang_enemy29 : enemyclass
    {
        public duanjianshanzhuang_enemy29(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "duanjianshanzhuang_enemy29";
            enemy_type = enemy_types.ordinary;
            attack = 8;
            attackspeed = 4;
            // The ballspeed of 30 is faster than the 20 that enemies 28, 30 and 31 use, while the
            // duringtime of 1 is half of theirs.
            ballspeed = 30;
            duringtime = 1;
            movespeed = 20;
            maxhp = 40;
            // hp copies maxhp, so 40, which is already set on the line above. Keep this order if
            // the stats are edited.
            hp = maxhp;
            element = elements.physical;
            can_near_attack = false;
            detection_range = 30;
            this_race = races.beast;
        }
    }
}
