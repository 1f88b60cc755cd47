/*
 * Sets the stats of a duanjianshanzhuang enemy whose constructor fills only the enemyclass fields.
 */
using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// Broken-sword villa (duanjianshanzhuang) arena enemy. It fires aimed shots and never uses a skill.
    /// </summary>
    public class duanjianshanzhuang_enemy31 : enemyclass
    {
        public duanjianshanzhuang_enemy31(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "duanjianshanzhuang_enemy31";
            enemy_type = enemy_types.ordinary;
            // An attack of 10 and a maxhp of 45 are the highest of the four enemies in this area.
            // Its attackspeed of 4 matches enemy 29's.
            attack = 10;
            attackspeed = 4;
            ballspeed = 20;
            duringtime = 2;
            movespeed = 20;
            maxhp = 45;
            hp = maxhp;
            element = elements.physical;
            can_near_attack = false;
            detection_range = 25;
            this_race = races.beast;
        }
    }
}
