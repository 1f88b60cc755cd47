/*
 * Defines a fire boss that fires a three-shot fan through sector_attack and summons through
 * herd_summon. Its behaviour advances both the attack timer and the skill timer only while the
 * player is within 40 units, then moves unless shackled. With skillcd 15, the skill fires after
 * about 750 in-range calls. herd_summon picks its summons from the id passed to the constructor,
 * so summoning only happens for ids 2, 4 or 12. huohuliwang_removehp_buff is a separate per-call
 * damage tick.
 */
using Pathfinding;
using UnityEngine;

namespace gameobjects
{
    //火狐狸王是会释放召唤技能的类
    public class huohuli_wang : enemyclass
    {
        /// <summary>
        /// Counts calls to huohuliwang_removehp_buff; every 50th call takes 0.5 hp from the player.
        /// </summary>
        public int huohuliwang_removehp_buff_time;
        public huohuli_wang(int _id, GameObject enemy_gameobjects)
        {
            creature_gameobject = enemy_gameobjects;

            id = _id;
            can_move_in_game = true;//能在游戏场景中移动

            name = "火狐狸王";
            enemy_type = enemy_types.boss;
            attack = 15;
            attackspeed = 4;
            // Replaces the 100 set by the base constructor, which runs first.
            skillcd = 15;
            ballspeed = 20;
            duringtime = 2;
            movespeed = 20;
            maxhp = 300;
            hp = maxhp;
            element = elements.fire;

            can_near_attack = false;
            detection_range = 40f;

            this_race = races.beast;//种族：动物
        }


        public override void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
            sector_attack(this_object, launcher_object, player, thiszengyi);
        }

        public override void to_skill(enemy this_enemy_script)
        {
            herd_summon(this_enemy_script);            
        }
        //造成血量降低BUFF
        public void huohuliwang_removehp_buff()
        {
            this.huohuliwang_removehp_buff_time++;
            // For example, calls 50, 100 and 150 deal damage, while the 49 calls in between only
            // count.
            if(huohuliwang_removehp_buff_time%50 == 0 && GameObject.Find("player").GetComponent<player_s>() != null)
            {
                player_s this_player = GameObject.Find("player").GetComponent<player_s>();
                launcher.pain_UI(this_player.gameObject, 0.5f, elements.fire);//在玩家身上显示数字
                // hp is lowered directly, with no lower bound applied here.
                this_player.this_player.hp -= 0.5f;
            }
        }

        public override void behaviour(GameObject player, enemyzengyi this_enemyzengyi, GameObject this_gameobject, GameObject launcher_object)
        {
            if (player != null)
            {
                if (Vector2.Distance(this_gameobject.transform.position, player.transform.position) < detection_range)
                {
                    attackspeed_time += 0.02f;
                    skillcd_time += 0.02f;

                    if (attackspeed_time > (attackspeed - this_enemyzengyi.attackspeed * attackspeed) && player != null)
                    {
                        #region 往玩家的方向发射子弹
                        to_attack(this_gameobject, launcher_object, player, this_enemyzengyi);
                        attackspeed_time = 0;
                        #endregion
                    }

                    // The timer is reset before summoning, so a summon that throws still restarts
                    // the cooldown.
                    if (skillcd_time > skillcd && player != null)
                    {
                        #region 根据技能CD判断是不是要释放技能召唤怪
                        skillcd_time = 0;
                        to_skill(this_gameobject.GetComponent<enemy>());
                        #endregion
                    }
                }
            }

            if (!bool_shackles)
            {
                this_gameobject.GetComponent<enemy>().move();
            }
        }
    }
}
