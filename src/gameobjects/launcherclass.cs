/*
 * Turns a projectile hit into damage and side effects. A launcherclass carries one missile's stats
 * and status flags. pain takes the Collider2D that was hit and, by launcherform, damages a
 * Player-tagged target for enemy missiles or an Enemy- or bazi-tagged target for player missiles.
 * Along the way it applies crit, shield multipliers, character skill bonuses, reflection,
 * lifesteal and buffs, and returns the damage dealt or a negative value. extra_pain is a static
 * second pass for per-element bonus damage from an extra_attack. make_enemy_dead runs from pain
 * when a player hit leaves an enemy at zero hp or below. Skill and stat state is read from scene
 * objects named player and arm.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;
using UnityEngine.SceneManagement;

namespace gameobjects
{
    /// <summary>
    /// One instance per fired missile. pain writes its adjustments back into the attack and poison
    /// fields, so after a hit they hold the modified values and a second call on the same instance
    /// starts from them.
    /// </summary>
    public class launcherclass
    {
        /// <summary>
        /// For enemy missiles this must be an object with an enemy component whenever the hit
        /// player has attack_to_attacker above zero, since reflected damage is taken from its hp.
        /// </summary>
        public GameObject attacker;  //飛彈的攻擊者
        public GameObject launcher_effect;  //飛彈連結的粒子特效
        public float speed;  //速度
        /// <summary>
        /// Checked in pain: 8 or 9 gives a 20% shackles roll on enemy missiles, 31 and 32 raise
        /// damage against ordinary enemies, and 78 spawns a bomb on a player crit.
        /// </summary>
        public int id;  //魔法ID用於獲取下棋中的數字圖示
        /// <summary>
        /// Base damage of the hit; pain overwrites it with the gang_air, crit, shield and
        /// skill-adjusted value that it returns.
        /// </summary>
        public float attack;  //攻擊傷害
        /// <summary>
        /// Multiplier applied to attack on a crit, e.g. 2 turns 30 into 60.
        /// </summary>
        public float crit;  //暴擊
        /// <summary>
        /// Compared against UnityEngine.Random.Range(0f, 1f); 0 skips the roll entirely, while 0.25
        /// crits about one hit in four.
        /// </summary>
        public float crit_probability;  //暴擊機率
        public float duringtime;  //存在的時間
        public float get_blood;  //對敵人造成攻擊後，讓我方回血
        /// <summary>
        /// Chooses which branch pain and extra_pain take; a value other than enemy or player makes
        /// pain return -500 and deal nothing.
        /// </summary>
        public launcher_form launcherform;  //是玩家發射還是敵人發射
        /// <summary>
        /// make_enemy_dead picks character 5's kill rewards by this value, summon or ordinary.
        /// </summary>
        public launcher_ways launcher_way;  //是AI發射還是扇形發射還是隨機發射 還是和玩家的移動方向一致發射
        /// <summary>
        /// Physical missiles hit gang_air first on characters 3 and 5; the element also selects
        /// which shield entries apply and which element buff is rolled.
        /// </summary>
        public elements element;  //魔法飛彈屬性
        public float element_buff_probability = 0.2f;  //攻擊成功後，每一項元素buff的判定機率
        public launcher_my_tag this_launcher_my_tag;  //這個子彈的標記
        public bool is_derivative;  //這個飛彈是否是衍生類型的？
        public extra_attack this_extra_attack;  //額外的各屬性傷害
        public bool is_through_wall;  //是否不會因為碰撞牆壁而爆炸
        public Vector2 direction;  //方向 玩家的方向 是可以傳遞的
        public bool can_attack = true;
        /// <summary>
        /// Count of poison stacks; each unit adds one poison buff on hit, so 3 means three add_buff
        /// calls.
        /// </summary>
        public int poison = 0;  //中毒的毒藥個數
        /// <summary>
        /// Each flag set here and below adds one buff of its type to the target on every hit that
        /// reaches the buff stage.
        /// </summary>
        public bool unstrong = false;  //減弱
        public bool burn = false;  //灼傷
        public bool slow = false;  //減速
        public bool palsy = false;  //麻痺
        public bool shackles = false;  //束縛
        public bool parasitic = false;  //寄生
        public bool bleed = false;  //出血

        /// <summary>
        /// Static, so one list is shared by every launcherclass, and a change made through any
        /// instance is seen by all.
        /// </summary>
        public static List<string> no_collision_tag_list = new List<string>()
        {
            "grass", "blacksmith", "item", "gully", "water", "pack_up", "money","halo","arm_ob"
        };

        //玩家攻擊力是屬於玩家的
        public float pain(Collider2D collision)  //對敵人造成攻擊
        {
            //這個敵人不會被攻擊，沒收傷害
            if (launcherform == launcher_form.enemy)  //敵人發射的
            {
                // Enemy missiles only damage objects tagged Player. pain returns 0 if the target
                // is invincible, -500 when gang_air absorbs the whole hit, and otherwise the final
                // damage taken from hp.
                if (collision.gameObject.CompareTag("Player"))
                {
                    //如果被攻擊目標無敵了，那就不要掉血了沒收傷害
                    if (collision.gameObject.GetComponentInParent<player_s>().this_player.invincible) return 0;  //直接退出函數 傷害為0

                    // Zero or negative damage leaves no_hurt_time as it was.
                    if (attack > 0)
                    {
                        collision.gameObject.GetComponentInParent<player_s>().this_player.no_hurt_time = 0;  //立刻感受到傷害了
                    }

                    //對特定ID人物傷害處理
                    if (collision.gameObject.GetComponentInParent<player_s>().this_player.id == 3 || collision.gameObject.GetComponentInParent<player_s>().this_player.id == 5)
                    {
                        // gang_air acts as a pool in front of hp for characters 3 and 5, and only
                        // against physical missiles; other elements skip it.
                        if (element == elements.physical)
                        {
                            // Damage to the pool is divided by 1 + gang_air_remove_attack:
                            // gang_air 10, attack 30 and reduction 0.5 give 30 / 1.5 = 20, so
                            // gang_air becomes -10.
                            collision.gameObject.GetComponentInParent<player_s>().this_player.gang_air -= attack / (1 + collision.gameObject
                                .GetComponentInParent<player_s>().this_zengyi.gang_air_remove_attack);
                            //如果攻擊小於0說明還在剛氣的保護下無byd(不掉血)
                            if (collision.gameObject.GetComponentInParent<player_s>().this_player.gang_air >= 0)
                            {
                                // Exits before crit, shields, reflection and buffs, so a fully
                                // absorbed hit applies none of them.
                                return -500;  //直接傳遞個負數即可
                            }
                            else
                            {
                                // Continuing the example, the overflow of 10 becomes the damage
                                // carried on, already in the reduced scale, and the pool is set
                                // back to 0.
                                attack = -collision.gameObject.GetComponentInParent<player_s>().this_player.gang_air;
                                collision.gameObject.GetComponentInParent<player_s>().this_player.gang_air = 0;
                            }
                        }
                    }

                    //暴擊
                    if (crit_probability != 0)
                    {
                        // The crit roll comes after gang_air, so only the overflow can be
                        // multiplied.
                        if (UnityEngine.Random.Range(0f, 1f) < crit_probability)
                        {
                            // Written back into the field, so the crit stays on this instance.
                            attack *= crit;
                        }
                    }

                    // Shield multipliers act on the post-crit value: 60 against a 0.7 entry for
                    // the element becomes 42.
                    attack = shield.shield_removeattack(collision.gameObject.GetComponentInParent<player_s>().this_player.shield_list
                        , attack, element, launcher_form.enemy);  //護盾減傷
                    // hp is not clamped here and can go below zero.
                    collision.gameObject.GetComponentInParent<player_s>().this_player.hp -= attack;  //受傷
                    // Every hit that gets this far adds another tianshu_book_buff while the flag
                    // is set.
                    if (collision.gameObject.GetComponentInParent<player_s>().tianshu_book_bool)  //掉血了
                    {
                        buff.add_buff(collision.gameObject.GetComponentInParent<player_s>().this_player.buff_list, buff_type.tianshu_book_buff);  //受到反噬，天書恢復速度降為原來的0.8
                    }

                    //反噬攻擊
                    if (collision.gameObject.GetComponentInParent<player_s>().this_player.attack_to_attacker > 0f)
                    {
                        // Reflection is a flat amount from the hit player's stat, not a share of
                        // the damage, and is shown as a physical popup on the attacker.
                        attacker.GetComponent<enemy>().this_enemy.hp -= collision.gameObject.GetComponentInParent<player_s>().this_player.attack_to_attacker;
                        launcher.pain_UI(attacker, collision.gameObject.GetComponentInParent<player_s>().this_player.attack_to_attacker, elements.physical);
                    }

                    //變色的must，每個飛彈都會進行這個判斷， 就這個要檢查物理無敵 因為有時間限制 過了時間就結束了
                    if (!collision.gameObject.GetComponentInParent<player_s>().this_player.is_blink_bool)
                        collision.gameObject.GetComponentInParent<player_s>().this_player.is_blink_bool = true;

                    //技能 如果玩家獲得到了飛彈技能的加成
                    if (GameObject.Find("player").GetComponent<player_s>().id == 3 || GameObject.Find("player").GetComponent<player_s>().id == 5)
                    {
                        // The bonus is read from and added to the scene object named player, not
                        // the collider hit; the character check above reads player_s.id directly
                        // rather than this_player.id.
                        if (GameObject.Find("player").GetComponent<skill>().player_right3 && attack > 0)
                        {
                            // Adds 2 for each hit whose damage is still positive after shields.
                            GameObject.Find("player").GetComponent<player_s>().this_player.gang_air += 2;  //成功命中後加2剛氣，原本是+1
                        }
                    }

                    //暫時 增加束縛狀態,這個已經在其他地方實現過了 重複
                    if ((id == 8 || id == 9) && UnityEngine.Random.Range(0f, 1f) < 0.2f) shackles = true;

                    // All status effects from enemy missiles are gated by this skill flag on the
                    // named player; poison also needs poison_enable and a nonzero poison count.
                    if (GameObject.Find("player").GetComponent<skill>().debuff_enable)
                    {
                        //中毒狀態
                        if (GameObject.Find("player").GetComponent<skill>().poison_enable && poison != 0)
                        {
                            //增加中毒判定
                            //效果是扣血，扣血的效果會隨時間增長
                            //狀態結束後，會依次減少中毒狀態
                            //扣血的總量
                            for (int i = 0; i < poison; i++)
                            {
                                //傳遞進去害怕被修改
                                buff.add_buff(collision.gameObject.GetComponentInParent<player_s>().this_player.buff_list, buff_type.poison);  //每個不同的毒都會增加一個狀態
                            }
                        }
                        // Each flag adds one buff per hit; flags and poison stack independently.
                        if (burn) buff.add_buff(collision.gameObject.GetComponentInParent<player_s>().this_player.buff_list, buff_type.burn);
                        if (palsy) buff.add_buff(collision.gameObject.GetComponentInParent<player_s>().this_player.buff_list, buff_type.palsy);
                        if (unstrong) buff.add_buff(collision.gameObject.GetComponentInParent<player_s>().this_player.buff_list, buff_type.unstrong);
                        if (slow) buff.add_buff(collision.gameObject.GetComponentInParent<player_s>().this_player.buff_list, buff_type.slow);
                        if (shackles) buff.add_buff(collision.gameObject.GetComponentInParent<player_s>().this_player.buff_list, buff_type.shackles);
                        if (parasitic) buff.add_buff(collision.gameObject.GetComponentInParent<player_s>().this_player.buff_list, buff_type.parasitic);
                        if (bleed) buff.add_buff(collision.gameObject.GetComponentInParent<player_s>().this_player.buff_list, buff_type.bleed);

                        //通過魔法飛彈的元素判定增加buff效果判定
                        my_create_function.element_buff_detection(collision.gameObject, attack, element, 0.2f);
                    }

                    //從myTag處轉移過來的（木遁技能）
                    if (GameObject.Find("player").GetComponent<skill>().player_left4) //是一個技能實現條件
                    {
                        // Heals the hit player by 1% of missing hp after the damage: maxhp 200 and
                        // hp 150 give +0.5.
                        if (GameObject.Find("player").GetComponent<player_s>().this_player.id == 1 ||
                            GameObject.Find("player").GetComponent<player_s>().this_player.id == 4 ||
                            GameObject.Find("player").GetComponent<player_s>().this_player.id == 6)
                        {
                            //每次擊中敵人後都會回復100分之一的損失的生命
                            collision.gameObject.GetComponentInParent<player_s>().this_player.hp += (
                                collision.gameObject.GetComponentInParent<player_s>().this_player.maxhp - collision.gameObject.GetComponentInParent<player_s>().this_player.hp) / 100;  //傷口回復
                        }
                    }

                    // Returns the damage after gang_air, crit and shields, which is also the
                    // amount subtracted from hp.
                    return attack;
                }
            }
            else
            if (launcherform == launcher_form.player)  //玩家發射的
            {
                // Player missiles damage Enemy-tagged objects here and bazi-tagged ones in the
                // next branch; other tags fall through to -500.
                if (collision.gameObject.CompareTag("Enemy"))
                {
                    // The hit sound plays before the invincibility test, so it sounds even when
                    // the hit is voided.
                    datatransf_script.effect_audio_play(GameObject.Find("player").GetComponent<player_s>().deattack_clip);

                    // Returns before any modifier, leaving attack unchanged.
                    if (collision.gameObject.GetComponentInParent<enemy>().this_enemy.invincible) return 0;

                    // Bonuses against ordinary enemies by missile id: 31 gives ×1.1, 32 gives
                    // ×1.2.
                    if (id == 31 && collision.gameObject.GetComponentInParent<enemy>().this_enemy.enemy_type == enemy_types.ordinary)
                    {
                        attack *= 1.1f;
                    }

                    if (id == 32 && collision.gameObject.GetComponentInParent<enemy>().this_enemy.enemy_type == enemy_types.ordinary)
                    {
                        attack *=
                            1.2f;
                    }

                    //暴擊
                    if (crit_probability != 0)
                    {
                        if (crit_probability != 0) if (UnityEngine.Random.Range(0f, 1f) < crit_probability)
                        {
                            // Crit runs after the id 31 and 32 bonuses, so crit 2 on an ordinary
                            // enemy with id 32 gives 2.4 times the base.
                            attack *= crit;

                            // Only a critting missile with id 78 spawns the arm's bomb prefab at
                            // the enemy's position, tagged through its water component and
                            // destroyed after 0.45 seconds.
                            if (id == 78)
                            {
                                GameObject baoyan_bomb = UnityEngine.Object.Instantiate(GameObject.Find("arm").GetComponent<arm>().baoyan_attack_bomb_perfab, collision.gameObject.transform.position, Quaternion.identity);
                                baoyan_bomb.GetComponent<water>().this_special_map_tag = special_map_tag.baoyan_attack_bomb;
                                UnityEngine.Object.Destroy(baoyan_bomb, 0.45f);
                            }
                        }
                    }
                    // Unlike the enemy path, the shield is applied before the skill multipliers
                    // below, so those scale the shielded value.
                    attack = shield.shield_removeattack(collision.gameObject.GetComponentInParent<enemy>().this_enemy.shield_list, attack, element, launcher_form.player);  //護盾減傷

                    //遊戲安排的只能玩家來判定
                    //各種纏繞附著穿透加成
                    if (GameObject.Find("player").GetComponent<skill>().arm_right3 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 1)
                    {
                        // For character 1 with arm_right3 the hit is halved; the same condition
                        // doubles poison further down.
                        attack = 0.5f * attack;
                    }

                    // These multipliers chain: an ordinary enemy with both arm_left2 and
                    // arm_right4 active takes 1.1 × 1.15 = 1.265 times the shielded damage.
                    if (collision.gameObject.GetComponentInParent<enemy>().this_enemy.enemy_type == enemy_types.ordinary && GameObject.Find("player")
                            .GetComponent<skill>().arm_left2 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 1)
                        attack = 1.1f * attack;  //追加傷害

                    // Elite enemies get ×1.2 instead, under arm_left3.
                    if (collision.gameObject.GetComponentInParent<enemy>().this_enemy.enemy_type == enemy_types.elite && GameObject.Find("player")
                            .GetComponent<skill>().arm_left3 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 1)
                        attack = 1.2f * attack;  //追加傷害

                    if (collision.gameObject.GetComponentInParent<enemy>().this_enemy.enemy_type == enemy_types.ordinary && GameObject.Find("player")
                            .GetComponent<skill>().arm_right4 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 1)
                        attack = 1.15f * attack;  //追加傷害

                    // Scales with elites killed: kill_elite_num 4 gives (4 × 0.05 + 1) = 1.2
                    // times.
                    if (GameObject.Find("player").GetComponent<player_s>().kill_elite_num != 0 && GameObject.Find("player")
                            .GetComponent<skill>().arm_left5 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 1)
                        attack = (GameObject.Find("player").GetComponent<player_s>().kill_elite_num * 0.05f + 1) * attack;  //追加傷害

                    //鐮刀攻擊
                    if (collision.gameObject.GetComponentInParent<enemy>().this_enemy.enemy_type == enemy_types.ordinary && GameObject.Find("player")
                            .GetComponent<skill>().arm_right2 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 3)
                        attack = 1.1f * attack;  //追加傷害

                    // Character 3 with arm_right3 gains one gang_air per Enemy hit, however much
                    // damage was dealt.
                    if (GameObject.Find("player").GetComponent<skill>().arm_right3 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 3)
                        GameObject.Find("player").GetComponent<player_s>().this_player.gang_air += 1;  //每次擊中都充能+1
                    // hp is reduced by the same value that the method returns.
                    collision.gameObject.GetComponentInParent<enemy>().this_enemy.hp -= attack;  //受傷
                                                                                                 //在敵方角色受傷後立即做判定
                    if (collision.gameObject.GetComponentInParent<enemy>().this_enemy.hp <= 0)
                    {
                        // The death check runs right after the subtraction and before reflection
                        // and buffs; it fires on any hit that leaves hp at zero or below.
                        make_enemy_dead();
                    }

                    //被攻擊反噬
                    if (collision.gameObject.GetComponentInParent<enemy>().this_enemy.attack_to_attacker > 0f)
                    {
                        // Reflection costs the named player a flat amount and shows a physical
                        // popup on that player.
                        GameObject.Find("player").GetComponent<player_s>().this_player.hp -= collision.gameObject.GetComponentInParent<enemy>()
                            .this_enemy.attack_to_attacker;
                        launcher.pain_UI(GameObject.Find("player"),
                            collision.gameObject.GetComponentInParent<enemy>().this_enemy.attack_to_attacker, elements.physical);
                    }

                    // Lifesteal uses the final damage times the arm's get_blood: attack 40 with
                    // get_blood 0.1 heals 4.
                    GameObject.Find("player").GetComponent<player_s>().this_player.hp += attack * GameObject.Find("arm")
                        .GetComponent<arm>().this_zengyi.get_blood;  //攻擊敵人取得生命


                    //狀態 有判定效果增加的都要檢查狀態是否已經全部清除
                    if (poison != 0)
                    {
                        // Both doublings can apply and are written back into the field: 3 becomes
                        // 6 and then 12, and a later call starts from 12.
                        if (GameObject.Find("player").GetComponent<skill>().arm_left4 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 1)
                            poison *= 2; //凋零創劍技能效果 將這個被控制目標體內的毒藥數量累計置2倍

                        if (GameObject.Find("player").GetComponent<skill>().arm_right3 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 1)
                            poison *= 2; //元素技能效果 將這個毒藥蓄積數值*2(15cd)

                        // One poison buff per remaining unit.
                        for (int i = 0; i < poison; i++)
                        {
                            //傳遞進去害怕被修改
                            buff.add_buff(collision.gameObject.GetComponentInParent<enemy>().this_enemy.buff_list, buff_type.poison);  //每個不同的毒都會增加一個狀態
                        }
                    }

                    //狀態
                    if (burn) buff.add_buff(collision.gameObject.GetComponentInParent<enemy>().this_enemy.buff_list, buff_type.burn);
                    if (palsy) buff.add_buff(collision.gameObject.GetComponentInParent<enemy>().this_enemy.buff_list, buff_type.palsy);
                    if (unstrong) buff.add_buff(collision.gameObject.GetComponentInParent<enemy>().this_enemy.buff_list, buff_type.unstrong);
                    if (slow) buff.add_buff(collision.gameObject.GetComponentInParent<enemy>().this_enemy.buff_list, buff_type.slow);
                    if (shackles) buff.add_buff(collision.gameObject.GetComponentInParent<enemy>().this_enemy.buff_list, buff_type.shackles);
                    if (parasitic) buff.add_buff(collision.gameObject.GetComponentInParent<enemy>().this_enemy.buff_list, buff_type.parasitic);
                    if (bleed) buff.add_buff(collision.gameObject.GetComponentInParent<enemy>().this_enemy.buff_list, buff_type.bleed);

                    // Character 2 replaces the default element roll: wood missiles with arm_right3
                    // roll at 0.4, and a flower small arm with arm_right4 adds a thunder roll at
                    // 0.2. When neither holds, character 2 gets no element roll.
                    if (GameObject.Find("player").GetComponent<player_s>().this_player.id == 2) //將人物ID判斷放在這裡是合理的
                    {
                        // Rolls at 0.4 instead of the usual 0.2.
                        if (element == elements.wood && GameObject.Find("player").GetComponent<skill>().arm_right3)
                        {
                            //擊中目標後的木遁判定
                            my_create_function.element_buff_detection(collision.gameObject, attack, element, 0.4f); //通過魔法飛彈的元素判定增加buff效果判定
                        }

                        if (GameObject.Find("arm").GetComponent<arm>().this_armobject.small_arm_type == small_arm_types.flower && GameObject.Find("player").GetComponent<skill>().arm_right4)
                        {
                            // Rolls thunder whatever the missile's own element.
                            my_create_function.element_buff_detection(collision.gameObject, attack, elements.thunder, 0.2f); //通過魔法飛彈的元素判定增加buff效果判定
                        }
                    }
                    else
                    {
                        //通過魔法飛彈的元素判定增加buff效果判定
                        my_create_function.element_buff_detection(collision.gameObject, attack, element, 0.2f);
                    }

                    //變色
                    if (!collision.gameObject.GetComponentInParent<enemy>().this_enemy.is_blink_bool) collision.gameObject.GetComponentInParent<enemy>().this_enemy.is_blink_bool = true;

                    //棘刺是反彈傷害
                    if (collision.gameObject.GetComponentInParent<enemy>().this_enemy.id == 35)
                    {
                        //6%機率反彈15~30傷害
                        collision.gameObject.GetComponentInParent<enemy>().ciji_deattack_double_attack();
                    }

                    // Returns the shielded, skill-adjusted damage taken from the enemy's hp.
                    return attack;
                }
                else
                if (collision.CompareTag("bazi"))
                {
                    //針對輪胎怪的特殊攻擊形式（缺乏優化的設計）

                    if (id == 31 && collision.gameObject.GetComponentInParent<enemy>().this_enemy.enemy_type == enemy_types.ordinary)
                    {
                        // The ordinary-enemy bonus here reads an enemy component from the
                        // collider's parents, while the damage goes to the bazi component, so with
                        // id 31 or 32 the object needs both.
                        attack *= 1.1f;
                    }

                    if (id == 32 && collision.gameObject.GetComponentInParent<enemy>().this_enemy.enemy_type == enemy_types.ordinary)
                    {
                        attack *=
                            1.2f;
                    }

                    //暴擊
                    if (crit_probability != 0)
                    {
                        // Crit works as for Enemy hits, but without the id 78 bomb.
                        if (crit_probability != 0) if (UnityEngine.Random.Range(0f, 1f) < crit_probability)
                        {
                            attack *= crit;
                        }
                    }

                    //遊戲安排的只能玩家來判定
                    //各種纏繞附著穿透加成
                    if (GameObject.Find("player").GetComponent<skill>().arm_right3 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 1)
                    {
                        // This path has no invincibility test, shield, lifesteal, buffs or death
                        // check.
                        attack = 0.5f * attack;
                    }

                    // Same elite-kill scaling as on Enemy hits.
                    if (GameObject.Find("player").GetComponent<player_s>().kill_elite_num != 0 && GameObject.Find("player")
                            .GetComponent<skill>().arm_left5 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 1)
                        attack = (GameObject.Find("player").GetComponent<player_s>().kill_elite_num * 0.05f + 1) * attack;  //追加傷害

                    //鐮刀攻擊
                    if (GameObject.Find("player").GetComponent<skill>().arm_right3 && GameObject.Find("player").GetComponent<player_s>().this_player.id == 3)
                        GameObject.Find("player").GetComponent<player_s>().this_player.gang_air += 1;  //每次擊中都充能+1

                    // Damage goes to the bazi component's hp.
                    collision.gameObject.GetComponentInParent<bazi>().this_bazi.hp -= attack;  //受傷

                    return attack;
                }
            }

            // Reached when the tag or launcherform does not match. This is the same -500 as a
            // fully absorbed hit, so a negative return means no hp was taken.
            return -500;
        }

        //會單獨的進行一個傷害的造成
        public static void extra_pain(GameObject gameObject, extra_attack this_extra_attack, launcher_form this_launcherform)  //對敵人或玩家造成攻擊
        {
            // A null extra_attack deals nothing. Otherwise the six element values are copied,
            // shielded, subtracted and shown one by one, in the fixed order physical, fire, water,
            // ice, thunder, wood.
            if (this_extra_attack == null) return;  //不需要額外攻擊就直接return不運行了

            // pain_UI_index indexes extra_pain_UI_position. With all six elements positive it reaches 5, so
            // the target needs at least six positions.
            int pain_UI_index = 0;
            // A fresh copy, so gang_air and shield reductions overwrite the copy and not the
            // caller's extra_attack. The loop copies one element per pass, and real_attack stays
            // 0.
            extra_attack Default_extra_attack = new extra_attack();

            //轉換一次
            for (int i = 0; i < 6; i++)
            {
                switch (i)
                {
                    case 0: Default_extra_attack.physical_attack = this_extra_attack.physical_attack; break;
                    case 1: Default_extra_attack.ice_attack = this_extra_attack.ice_attack; break;
                    case 2: Default_extra_attack.water_attack = this_extra_attack.water_attack; break;
                    case 3: Default_extra_attack.fire_attack = this_extra_attack.fire_attack; break;
                    case 4: Default_extra_attack.thunder_attack = this_extra_attack.thunder_attack; break;
                    case 5: Default_extra_attack.wood_attack = this_extra_attack.wood_attack; break;
                }
            }

            // With all six at zero nothing happens, not even the no_hurt_time reset.
            if (Default_extra_attack.ice_attack == 0 && Default_extra_attack.wood_attack == 0 && Default_extra_attack.fire_attack ==
                    0 && Default_extra_attack.water_attack == 0 && Default_extra_attack.physical_attack == 0 && Default_extra_attack.thunder_attack == 0) return;  //六項附屬傷害為0 直接return

            // Set true and never changed afterwards, so a non-invincible Player always gets the
            // reset below.
            bool is_extra_pain = true;  //是否至少有一次附屬傷害，如果有的話就需要進行攻擊者的判定

            if (this_launcherform == launcher_form.enemy)  //敵人發射的
            {
                // Enemy-fired bonus damage only affects Player-tagged objects.
                if (gameObject.CompareTag("Player"))
                {
                    //如果被攻擊目標無敵了，那就不要掉血了沒收傷害
                    if (gameObject.GetComponentInParent<player_s>().this_player.invincible) return;  //直接退出函數 傷害為0

                    if (is_extra_pain)
                    {
                        gameObject.GetComponentInParent<player_s>().this_player.no_hurt_time = 0;  //立刻感受到傷害了
                    }

                    //對特定ID人物傷害處理 物攻最先生算 有剛氣
                    if (gameObject.GetComponentInParent<player_s>().this_player.id == 3 || gameObject.GetComponentInParent<player_s>().this_player.id == 5)
                    {
                        // Only the physical part passes through gang_air, and only for characters
                        // 3 and 5.
                        if (Default_extra_attack.physical_attack > 0)
                        {
                            // If gang_air stays at or above zero, the physical hit is fully
                            // absorbed, as in pain(); only the overflow below zero is applied.
                            gameObject.GetComponentInParent<player_s>().this_player.gang_air -= Default_extra_attack.physical_attack / (1 + gameObject.GetComponentInParent<player_s>().this_zengyi.gang_air_remove_attack);
                            //如果攻擊小於0說明還在剛氣的保護下無byd(不掉血)
                            if (gameObject.GetComponentInParent<player_s>().this_player.gang_air < 0)
                            {
                                // Physical 12, gang_air 5 and reduction 0.2 give 12 / 1.2 = 10,
                                // which leaves gang_air at -5, so 5 physical damage goes on and
                                // the pool resets to 0.
                                Default_extra_attack.physical_attack = -gameObject.GetComponentInParent<player_s>().this_player.gang_air;
                                gameObject.GetComponentInParent<player_s>().this_player.gang_air = 0;
                            }
                            else
                            {
                                Default_extra_attack.physical_attack = 0;
                            }
                        }
                    }

                    // Each element is skipped unless it is above zero, so a fully absorbed
                    // physical part shows no popup.
                    if (Default_extra_attack.physical_attack > 0) //護盾減傷
                    {
                        //只有正數才可以進行護盾減傷的判定（護盾減傷處理過）
                        Default_extra_attack.physical_attack = shield.shield_removeattack(gameObject.GetComponentInParent<player_s>().this_player.shield_list,
                        Default_extra_attack.physical_attack, elements.physical, launcher_form.enemy);  //護盾減傷

                        gameObject.GetComponentInParent<player_s>().this_player.hp -= Default_extra_attack.physical_attack;  //受傷
                        // pain_UI_index advances only for elements actually applied, so popups pack from
                        // slot 0.
                        launcher.pain_UI(gameObject.GetComponentInParent<player_s>().extra_pain_UI_position[pain_UI_index], Default_extra_attack.physical_attack, elements.physical);
                        // With only fire and ice above zero, fire shows at slot 0 and ice at slot
                        // 1.
                        pain_UI_index += 1;
                    }
                    if (Default_extra_attack.fire_attack > 0)
                    {
                        Default_extra_attack.fire_attack = shield.shield_removeattack(gameObject.GetComponentInParent<player_s>().this_player.shield_list,
                        Default_extra_attack.fire_attack, elements.fire, launcher_form.enemy);  //護盾減傷

                        gameObject.GetComponentInParent<player_s>().this_player.hp -= Default_extra_attack.fire_attack;  //受傷
                        launcher.pain_UI(gameObject.GetComponentInParent<player_s>().extra_pain_UI_position[pain_UI_index], Default_extra_attack.fire_attack, elements.fire);
                        pain_UI_index += 1;
                        // Fire, water, ice and thunder each roll their element buff at 0.2 using
                        // the shielded amount.
                        my_create_function.element_buff_detection(gameObject, Default_extra_attack.fire_attack, elements.fire, 0.2f);
                    }
                    if (Default_extra_attack.water_attack > 0)
                    {
                        Default_extra_attack.water_attack = shield.shield_removeattack(gameObject.GetComponentInParent<player_s>().this_player.shield_list,
                        Default_extra_attack.water_attack, elements.water, launcher_form.enemy);  //護盾減傷

                        gameObject.GetComponentInParent<player_s>().this_player.hp -= Default_extra_attack.water_attack;  //受傷
                        launcher.pain_UI(gameObject.GetComponentInParent<player_s>().extra_pain_UI_position[pain_UI_index], Default_extra_attack.water_attack, elements.water);
                        pain_UI_index += 1;
                        my_create_function.element_buff_detection(gameObject, Default_extra_attack.water_attack, elements.water, 0.2f);
                    }
                    if (Default_extra_attack.ice_attack > 0)
                    {
                        Default_extra_attack.ice_attack = shield.shield_removeattack(gameObject.GetComponentInParent<player_s>().this_player.shield_list,
                        Default_extra_attack.ice_attack, elements.ice, launcher_form.enemy);  //護盾減傷

                        gameObject.GetComponentInParent<player_s>().this_player.hp -= Default_extra_attack.ice_attack;  //受傷
                        launcher.pain_UI(gameObject.GetComponentInParent<player_s>().extra_pain_UI_position[pain_UI_index], Default_extra_attack.ice_attack, elements.ice);
                        pain_UI_index += 1;
                        my_create_function.element_buff_detection(gameObject, Default_extra_attack.ice_attack, elements.ice, 0.2f);
                    }
                    if (Default_extra_attack.thunder_attack > 0)
                    {
                        Default_extra_attack.thunder_attack = shield.shield_removeattack(gameObject.GetComponentInParent<player_s>().this_player.shield_list,
                        Default_extra_attack.thunder_attack, elements.thunder, launcher_form.enemy);  //護盾減傷

                        gameObject.GetComponentInParent<player_s>().this_player.hp -= Default_extra_attack.thunder_attack;  //受傷
                        launcher.pain_UI(gameObject.GetComponentInParent<player_s>().extra_pain_UI_position[pain_UI_index], Default_extra_attack.thunder_attack, elements.thunder);
                        pain_UI_index += 1;
                        my_create_function.element_buff_detection(gameObject, Default_extra_attack.thunder_attack, elements.thunder, 0.2f);
                    }
                    // The later wood roll tests the shielded value, so a shield that drops wood to
                    // zero or below also skips that roll.
                    if (Default_extra_attack.wood_attack > 0)
                    {
                        Default_extra_attack.wood_attack = shield.shield_removeattack(gameObject.GetComponentInParent<player_s>().this_player.shield_list,
                        Default_extra_attack.wood_attack, elements.wood, launcher_form.enemy);  //護盾減傷

                        gameObject.GetComponentInParent<player_s>().this_player.hp -= Default_extra_attack.wood_attack;  //受傷
                        launcher.pain_UI(gameObject.GetComponentInParent<player_s>().extra_pain_UI_position[pain_UI_index], Default_extra_attack.wood_attack, elements.wood);
                        // Wood gets no roll here; its roll follows, gated by the named player's
                        // debuff_enable and poison_enable.
                        pain_UI_index += 1;
                    }

                    //狀態 有判定效果增加的都要檢查狀態是否已經全部清除
                    if (GameObject.Find("player").GetComponent<skill>().debuff_enable && GameObject.Find("player").GetComponent<skill>().poison_enable && Default_extra_attack.wood_attack > 0)
                    {
                        //增加中毒判定
                        //效果是扣血，扣血的效果會隨時間增長
                        //狀態結束後，會依次減少中毒狀態
                        //扣血的總量
                        my_create_function.element_buff_detection(gameObject, Default_extra_attack.wood_attack, elements.wood, 0.2f); //通過魔法飛彈的元素判定增加buff效果判定
                    }
                }
            }
            else
            if (this_launcherform == launcher_form.player)
            {
                // Player-fired bonus damage skips gang_air; each element is shielded against the
                // enemy's list and shown in the enemy's popup slots.
                if (gameObject.CompareTag("Enemy"))
                {
                    // Returns before any element is applied.
                    if (gameObject.GetComponentInParent<enemy>().this_enemy.invincible) return;  //如果被攻擊目標無敵了，那就不要掉血了沒收傷害

                    // Same element order as the enemy-fired path, so popup slots fill the same
                    // way.
                    if (Default_extra_attack.physical_attack > 0)
                    {
                        Default_extra_attack.physical_attack = shield.shield_removeattack(gameObject.GetComponentInParent<enemy>().this_enemy.shield_list,
                        Default_extra_attack.physical_attack, elements.physical, launcher_form.player);  //護盾減傷

                        gameObject.GetComponentInParent<enemy>().this_enemy.hp -= Default_extra_attack.physical_attack;  //受傷
                        launcher.pain_UI(gameObject.GetComponentInParent<enemy>().extra_pain_UI_position[pain_UI_index], Default_extra_attack.physical_attack, elements.physical);
                        pain_UI_index += 1;
                    }
                    if (Default_extra_attack.fire_attack > 0)
                    {
                        Default_extra_attack.fire_attack = shield.shield_removeattack(gameObject.GetComponentInParent<enemy>().this_enemy.shield_list,
                        Default_extra_attack.fire_attack, elements.fire, launcher_form.player);  //護盾減傷

                        gameObject.GetComponentInParent<enemy>().this_enemy.hp -= Default_extra_attack.fire_attack;  //受傷
                        launcher.pain_UI(gameObject.GetComponentInParent<enemy>().extra_pain_UI_position[pain_UI_index], Default_extra_attack.fire_attack, elements.fire);
                        pain_UI_index += 1;
                        my_create_function.element_buff_detection(gameObject, Default_extra_attack.fire_attack, elements.fire, 0.2f);
                    }
                    if (Default_extra_attack.water_attack > 0)
                    {
                        Default_extra_attack.water_attack = shield.shield_removeattack(gameObject.GetComponentInParent<enemy>().this_enemy.shield_list,
                        Default_extra_attack.water_attack, elements.water, launcher_form.player);  //護盾減傷

                        gameObject.GetComponentInParent<enemy>().this_enemy.hp -= Default_extra_attack.water_attack;  //受傷
                        launcher.pain_UI(gameObject.GetComponentInParent<enemy>().extra_pain_UI_position[pain_UI_index], Default_extra_attack.water_attack, elements.water);
                        pain_UI_index += 1;
                        my_create_function.element_buff_detection(gameObject, Default_extra_attack.water_attack, elements.water, 0.2f);
                    }
                    if (Default_extra_attack.ice_attack > 0)
                    {
                        Default_extra_attack.ice_attack = shield.shield_removeattack(gameObject.GetComponentInParent<enemy>().this_enemy.shield_list,
                        Default_extra_attack.ice_attack, elements.ice, launcher_form.player);  //護盾減傷

                        gameObject.GetComponentInParent<enemy>().this_enemy.hp -= Default_extra_attack.ice_attack;  //受傷
                        launcher.pain_UI(gameObject.GetComponentInParent<enemy>().extra_pain_UI_position[pain_UI_index], Default_extra_attack.ice_attack, elements.ice);
                        pain_UI_index += 1;
                        my_create_function.element_buff_detection(gameObject, Default_extra_attack.ice_attack, elements.ice, 0.2f);
                    }
                    if (Default_extra_attack.thunder_attack > 0)
                    {
                        Default_extra_attack.thunder_attack = shield.shield_removeattack(gameObject.GetComponentInParent<enemy>().this_enemy.shield_list,
                        Default_extra_attack.thunder_attack, elements.thunder, launcher_form.player);  //護盾減傷

                        gameObject.GetComponentInParent<enemy>().this_enemy.hp -= Default_extra_attack.thunder_attack;  //受傷
                        launcher.pain_UI(gameObject.GetComponentInParent<enemy>().extra_pain_UI_position[pain_UI_index], Default_extra_attack.thunder_attack, elements.thunder);
                        pain_UI_index += 1;
                        my_create_function.element_buff_detection(gameObject, Default_extra_attack.thunder_attack, elements.thunder, 0.2f);
                    }
                    if (Default_extra_attack.wood_attack > 0)
                    {
                        Default_extra_attack.wood_attack = shield.shield_removeattack(gameObject.GetComponentInParent<enemy>().this_enemy.shield_list,
                        Default_extra_attack.wood_attack, elements.wood, launcher_form.player);  //護盾減傷

                        gameObject.GetComponentInParent<enemy>().this_enemy.hp -= Default_extra_attack.wood_attack;  //受傷
                        launcher.pain_UI(gameObject.GetComponentInParent<enemy>().extra_pain_UI_position[pain_UI_index], Default_extra_attack.wood_attack, elements.wood);
                        pain_UI_index += 1;
                    }

                    //狀態
                    if (Default_extra_attack.wood_attack > 0)
                    {
                        // Unlike the enemy-fired path, the wood roll here has no skill gate. A
                        // bazi-tagged target takes no bonus damage at all.
                        my_create_function.element_buff_detection(gameObject, Default_extra_attack.wood_attack, elements.wood, 0.2f);
                    }
                }
                else
                if (gameObject.CompareTag("bazi"))
                {
                    //輪胎沒有護盾和冰冷的體質判定效果
                }
            }
        }


        /// <summary>
        /// Kill rewards for character 5, chosen by how this missile was launched. The three checks
        /// are independent, so a summon kill with both skill_left3 and skill_right3 grants 5 shots
        /// and 5 hp.
        /// </summary>
        public void make_enemy_dead()  //在完成敵方角色受傷血量判定之後，根據這個敵方角色是否有死亡來進行判定
        {
            // Looked up once per call; the arm object is looked up separately inside each reward.
            GameObject player = GameObject.Find("player");

            // Summon kills by character 5 with skill_left3 add 5 to the arm's now_launcher_count.
            if (player.GetComponent<skill>().skill_left3 && player.GetComponent<player_s>().this_player.id == 5 && launcher_way == launcher_ways.summon)
            {
                GameObject.Find("arm").GetComponent<arm>().now_launcher_count += 5; //殺死召喚生物連射增加5
            }
            if (player.GetComponent<skill>().skill_right3 && player.GetComponent<player_s>().this_player.id == 5 && launcher_way == launcher_ways.summon)
            {
                player.GetComponent<player_s>().this_player.hp += 5; //殺死召喚生物回血
            }
            // Ordinary launches with arm_right2 also add 5 to the arm's now_launcher_count.
            if (player.GetComponent<skill>().arm_right2 && player.GetComponent<player_s>().this_player.id == 5 && launcher_way == launcher_ways.ordinary)
            {
                GameObject.Find("arm").GetComponent<arm>().now_launcher_count += 5; //噴射技能殺死怪物增加5發子彈
            }
        }

    }
}
