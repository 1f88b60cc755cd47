using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// Volcano (huoshan) arena enemy. Its shots home on the player (launcher's id-24 rule, follow_target);
    /// it never uses a skill.
    /// </summary>
    public class huoshan_enemy24 : enemyclass
    {
        public huoshan_enemy24(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "huoshan_enemy24";
            enemy_type = enemy_types.ordinary;
            attack = 6;
            attackspeed = 4;
            ballspeed = 15;
            duringtime = 3;
            movespeed = 20;
            maxhp = 25;
            hp = maxhp;
            element = elements.fire;
            can_near_attack = false;
            detection_range = 25;
            this_race = races.beast;
        }
    }
}
