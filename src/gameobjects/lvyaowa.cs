/*
 * Enemy that alternates between hopping and attacking in step with its Animator. When the attack
 * timer fires, behaviour sets is_attack and the attack_bool animation, then schedules coroutines
 * on the enemy script that clear the animation after 0.5 s and fire after 0.3 s. While it is not
 * attacking and not shackled it plays the walk animation, and it calls move() only during the
 * canmove window that animation events set, so its speed stays zero between hops.
 */
using UnityEngine;

namespace gameobjects
{
    //绿妖蛙：跳着移动，攻击时停下，向左或向右吐出会炸裂的花药
    public class lvyaowa : enemyclass
    {
        public bool is_attack;      //正在准备攻击，攻击完由later_attack置回false
        public bool is_move;        //正在跳，跳完由动画事件置回false
        public bool canmove;        //跳的动画中能移动的那一段，由动画事件设置

        public lvyaowa(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = true;
            name = "绿妖蛙";
            enemy_type = enemy_types.ordinary;
            attack = 8;
            attackspeed = 4;
            ballspeed = 20;
            duringtime = 1;
            movespeed = 25;
            maxhp = 40;
            hp = maxhp;
            element = elements.wood;
            can_near_attack = false;
            detection_range = 30;
            this_race = races.beast;
        }

        public override void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
            ordinary_attack(this_object, launcher_object, player, thiszengyi, Vector3.zero);
        }

        public override void to_skill(enemy this_enemy_script)
        {
        }

        public override void behaviour(GameObject player, enemyzengyi this_enemyzengyi, GameObject this_gameobject, GameObject launcher_object)
        {
            if (player != null && Vector2.Distance(this_gameobject.transform.position, player.transform.position) < detection_range)
            {
                attackspeed_time += 0.02f;
                // is_attack blocks a second attack until it is cleared; the timer keeps counting
                // meanwhile and is reset only when an attack starts.
                if (attackspeed_time > attackspeed - this_enemyzengyi.attackspeed * attackspeed && !is_attack)
                {
                    // Set before the walk check below, so walking already stops in this same step.
                    is_attack = true;
                    creature_gameobject.GetComponent<Animator>().SetBool("attack_bool", true);
                    this_gameobject.GetComponent<enemy>().StartCoroutine(set_attack_bool_false(0.5f));
                    this_gameobject.GetComponent<enemy>().StartCoroutine(later_attack(this_gameobject, launcher_object, player, this_enemyzengyi, 0.3f));
                    // Example: attackspeed 4 with no bonus gives an attack about every 4 s while
                    // the player is in range.
                    attackspeed_time = 0;
                }
            }

            //不攻击的时候就跳着走
            if (!is_attack && !bool_shackles)
            {
                is_move = true;
                creature_gameobject.GetComponent<Animator>().SetBool("walk_bool", true);
                // Without canmove, maxSpeed stays at the zero that enemy.FixedUpdate set, so the
                // frog stands still between hop frames.
                if (canmove)
                    this_gameobject.GetComponent<enemy>().move();
            }
            else
            {
                creature_gameobject.GetComponent<Animator>().SetBool("walk_bool", false);
            }
        }
    }
}
