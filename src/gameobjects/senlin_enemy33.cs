/*
 * Sets the stats of a senlin enemy through its constructor. All behaviour is inherited from
 * enemyclass.
 */
using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// Forest (senlin) arena enemy. It fires aimed shots and never uses a skill.
    /// </summary>
    public class senlin_enemy33 : enemyclass
    {
        public senlin_enemy33(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "senlin_enemy33";
            enemy_type = enemy_types.ordinary;
            attack = 6;
            attackspeed = 4;
            ballspeed = 20;
            duringtime = 2;
            movespeed = 25;
            // A maxhp of 30 is the only stat that differs from huangye_enemy37, which has 25. hp
            // copies it on the next line.
            maxhp = 30;
            hp = maxhp;
            element = elements.wood;
            can_near_attack = false;
            detection_range = 20;
            this_race = races.plant;
        }
    }
}
