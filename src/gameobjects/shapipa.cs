using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// 砂砒, a wasteland (huangye) arena enemy. Its shots home on the player and break into fragments
    /// after 4.9 s (launcher's id-36 rules), so they live 5 s; it never uses a skill.
    /// </summary>
    public class shapipa : enemyclass
    {
        public shapipa(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "砂砒";
            enemy_type = enemy_types.ordinary;
            attack = 8;
            attackspeed = 5;
            ballspeed = 10;
            duringtime = 5;
            movespeed = 20;
            maxhp = 30;
            hp = maxhp;
            element = elements.wood;
            can_near_attack = false;
            detection_range = 25;
            this_race = races.plant;
        }
    }
}
