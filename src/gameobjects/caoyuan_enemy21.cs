/*
 * Sets the stats of an enemy from dungeon_scene's caoyuan list (17, 19, 20, 21). Its attack comes
 * from enemyclass, because this class overrides nothing.
 */
using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// Grassland (caoyuan) arena enemy. It fires aimed shots and never uses a skill.
    /// </summary>
    public class caoyuan_enemy21 : enemyclass
    {
        public caoyuan_enemy21(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "caoyuan_enemy21";
            enemy_type = enemy_types.ordinary;
            attack = 8;
            attackspeed = 3.2f;
            ballspeed = 20;
            duringtime = 2;
            movespeed = 20;
            maxhp = 30;
            // This must come after the maxhp line, so the enemy starts at full health (30 of 30).
            // If the two lines were swapped, hp would copy whatever maxhp held before.
            hp = maxhp;
            element = elements.wood;
            can_near_attack = false;
            detection_range = 20;
            this_race = races.plant;
        }
    }
}
