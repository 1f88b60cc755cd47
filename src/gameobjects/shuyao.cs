/*
 * Stationary boss whose close attack and ranged skill are both driven by animation events.
 * to_attack only starts the attack animation and schedules its end after 1 s; the damage comes
 * when an animation event sets can_pain_player, which behaviour turns into one armed contact hit
 * for enemy.OnTriggerStay2D. to_skill plays the long attack and throws two balls marked as skill
 * shots, and it cannot repeat until an animation event sets have_onehand again.
 */
using UnityEngine;

namespace gameobjects
{
    //万年树妖：妖荧窟的boss，不移动；手臂攻击附近的玩家，技能向两侧抛出会不断炸裂的种子
    public class shuyao : enemyclass
    {
        public bool can_pain_player;    //攻击动画打到玩家的那一刻，由动画事件设置
        public bool have_onehand = true;    //技能动画放完，手收回来了，由动画事件设置

        /// <summary>
        /// movespeed is 0 and behaviour never calls move(), so the boss always holds its place.
        /// </summary>
        public shuyao(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;
            id = _id;
            can_move_in_game = false;
            name = "万年树妖";
            enemy_type = enemy_types.boss;
            attack = 15;
            attackspeed = 4;
            skillcd = 12;
            ballspeed = 10;
            duringtime = 5;
            movespeed = 0;
            maxhp = 800;
            hp = maxhp;
            element = elements.wood;
            can_near_attack = false;
            detection_range = 40;
            this_race = races.plant;
        }

        public override void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
            creature_gameobject.GetComponent<Animator>().SetBool("attack_bool", true);
            this_object.GetComponent<enemy>().StartCoroutine(set_attack_bool_false(1f));
        }

        public override void to_skill(enemy this_enemy_script)
        {
            // Skipped while the previous throw's animation is unfinished; the cooldown timer has
            // already been reset, so a blocked skill waits another full 12 s.
            if (!have_onehand)
                return;
            have_onehand = false;
            creature_gameobject.GetComponent<Animator>().SetBool("longattack_bool", true);
            //向左右各抛出一颗，技能发射的会在launcher里炸裂
            GameObject[] balls = annular_attack(this_enemy_script.gameObject, this_enemy_script.enemy_launchergameobjects[id], GameObject.Find("player"), this_enemy_script.this_enemyzengyi, 2, 0);
            foreach (GameObject ball in balls)
            {
                // Relabelled after creation so the launcher treats these balls as skill shots.
                ball.GetComponent<launcher>().this_launcher.launcher_way = launcher_ways.skill;
            }
        }

        public override void behaviour(GameObject player, enemyzengyi this_enemyzengyi, GameObject this_gameobject, GameObject launcher_object)
        {
            if (player != null && Vector2.Distance(this_gameobject.transform.position, player.transform.position) < detection_range)
            {
                attackspeed_time += 0.02f;
                if (attackspeed_time > attackspeed - this_enemyzengyi.attackspeed * attackspeed && player != null)
                {
                    to_attack(this_gameobject, launcher_object, player, this_enemyzengyi);
                    attackspeed_time = 0;
                }
                skillcd_time += 0.02f;
                if (skillcd_time > skillcd && player != null)
                {
                    skillcd_time = 0;
                    to_skill(this_gameobject.GetComponent<enemy>());
                }
            }
            //动画打到玩家的那一刻变成近战攻击，set_attack_bool_false会把它关掉
            if (can_pain_player)
            {
                // Clearing the event flag keeps one swing from arming the hit again after it
                // lands.
                can_pain_player = false;
                can_near_attack = true;
            }
        }
    }
}
