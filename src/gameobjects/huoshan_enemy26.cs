using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// Volcano (huoshan) arena enemy. Its shot (雪花雹砸) is made where it falls, on the player, and
    /// stays there (launcher's id-26 rule); it never uses a skill.
    /// </summary>
    public class huoshan_enemy26 : enemyclass
    {
        public huoshan_enemy26(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "huoshan_enemy26";
            enemy_type = enemy_types.ordinary;
            attack = 5;
            attackspeed = 5;
            ballspeed = 20;
            duringtime = 1;
            movespeed = 20;
            maxhp = 30;
            hp = maxhp;
            element = elements.fire;
            can_near_attack = false;
            detection_range = 20;
            this_race = races.beast;
        }

        public override void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
            ordinary_attack(this_object, launcher_object, player, thiszengyi, player.transform.position - this_object.transform.position);
        }
    }
}
