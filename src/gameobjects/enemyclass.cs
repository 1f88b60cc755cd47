/*
 * Holds the shared stats and status-effect flags of an enemy, and turns them into projectiles and
 * skills. A per-tick behaviour call adds 0.02 to an attack timer while the player is within
 * detection_range. Once the timer passes the buff-scaled interval, it calls the virtual to_attack,
 * which by default fires ordinary_attack. Subclasses override to_attack, to_skill and behaviour to
 * pick one of the shot patterns (annular, sector, ordinary, burst) or a skill. Each shot helper
 * instantiates a prefab, aims it, and copies attack, speed, id, duration, extra attack, element
 * and the true status flags into its launcher data. The IEnumerator helpers only run when started
 * with StartCoroutine on a MonoBehaviour.
 */
using System.Collections;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

namespace gameobjects
{
    /// <summary>
    /// id, attackspeed_time, skillcd_time, bool_shackles, creature_gameobject, hp, name and
    /// movespeed are not declared in this class, so they come from the creature base class; the
    /// shot helpers stamp id onto every launcher.
    /// </summary>
    public abstract class enemyclass : creature
    {
        public enemy_types enemy_type;              //敌人种类（普通怪物、字母大王、普通BOSS、终极boss）

        //以下为基础设置
        public float attack;                        //攻击值
        /// <summary>
        /// This is an interval, not a rate: behaviour fires once the timer exceeds attackspeed * (1
        /// - buff), so a larger value means slower attacks.
        /// </summary>
        public float attackspeed;                   //攻击速度
        /// <summary>
        /// Only subclasses compare this against skillcd_time. A subclass constructor runs after
        /// this base constructor, so a value it sets replaces the 100 below.
        /// </summary>
        public float skillcd;                       //技能cd
        public float ballspeed;                     //攻击的球的速度
        /// <summary>
        /// Copied to each launcher as-is; unlike attack and ballspeed, it is not scaled by the
        /// buff.
        /// </summary>
        public float duringtime;                    //球的存活时间

        public float crit_probability;                  //暴击率
        public float crit = 2f;                         //暴击时造成伤害的倍率

        public elements element;

        /// <summary>
        /// Compared with a strict less-than against the centre-to-centre distance, so a player
        /// exactly at this range is out of range.
        /// </summary>
        public float detection_range;                   //检测范围
        /// <summary>
        /// Set true by yezhu.to_attack and reset to false by set_attack_bool_false.
        /// </summary>
        public bool can_near_attack;                    //能否近战攻击

        public bool can_move_in_game;                   //能否在游戏场景中移动

        /// <summary>
        /// Amount added to the buff's poison when a shot is built. Most helpers skip poison
        /// entirely when this is 0, whatever the buff holds.
        /// </summary>
        public int poison;
        /// <summary>
        /// These flags are only ever copied onto launchers as true. A false flag leaves whatever
        /// value the launcher prefab already carries.
        /// </summary>
        public bool unstrong;
        public bool burn;
        public bool slow;
        public bool palsy;
        public bool shackles;
        public bool parasitic;
        public bool bleed;

        public enemyclass()
        {
            skillcd = 100;//刚开局技能不会立刻释放，给玩家适应时间
        }
        public virtual void to_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)      //攻击方式，默认是普通攻击
        {
            ordinary_attack(this_object, launcher_object, player, thiszengyi);
        }

        //没有技能的敌人的行为：玩家在范围内时按攻速攻击，没被束缚就移动
        public virtual void behaviour(GameObject player, enemyzengyi this_enemyzengyi, GameObject this_gameobject, GameObject launcher_object)
        {
            // The timer only advances while the player exists and is in range. Out of range, it
            // keeps its value instead of resetting.
            if (player != null && Vector2.Distance(this_gameobject.transform.position, player.transform.position) < detection_range)
            {
                // Time is counted in calls, not in real seconds. With attackspeed 4 and no buff,
                // the threshold is 4, so it fires after about 200 calls.
                attackspeed_time += 0.02f;
                // Threshold = attackspeed * (1 - buff). For example, attackspeed 4 with a buff of
                // 0.25 gives 3. A buff of 1 or more makes the threshold zero or negative, so it
                // fires on every call.
                if (attackspeed_time > attackspeed - this_enemyzengyi.attackspeed * attackspeed)
                {
                    to_attack(this_gameobject, launcher_object, player, this_enemyzengyi);
                    attackspeed_time = 0;
                }
            }
            // Movement runs whether or not the player is in range; only bool_shackles stops it.
            if (!bool_shackles)
                this_gameobject.GetComponent<enemy>().move();
        }

        /// <summary>
        /// The base behaviour never calls this; only overriding behaviours invoke it.
        /// </summary>
        public virtual void to_skill(enemy this_enemy_script)      //默认没有技能
        {
        }

        /// <summary>
        /// 环状攻击
        /// </summary>
        /// <param name="this_object">发射者游戏对象</param>
        /// <param name="launcher_object">发射物游戏对象</param>
        /// <param name="player">玩家</param>
        /// <param name="thiszengyi">自身增益</param>
        /// <param name="attack_times">攻击个数</param>
        /// <param name="deviation">攻击点与列表第一个攻击物的夹角</param>
        public GameObject[] annular_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi, int attack_times, float deviation)
        {
            // One slot per shot is returned to the caller. An attack_times of 0 yields an empty
            // array and spawns nothing.
            GameObject[] launcher_instances = new GameObject[attack_times];
            for (int i = 0; i < attack_times; i++)
            {
                GameObject launcher_instance = null;

                if (id == 14)//如果是化妖，生成化妖的不同种攻击物件
                {
                    // For id 14 the prefab is taken by index from the caster's own
                    // huayao_attack_launchers, so that list must hold at least attack_times
                    // entries.
                    launcher_instance = Instantiate(this_object.GetComponentInParent<enemy>().huayao_attack_launchers[i], this_object.transform.position, Quaternion.identity);
                }
                else//否则根据传进来的攻击物件生成
                {
                    launcher_instance = Instantiate(launcher_object, this_object.transform.position, Quaternion.identity);
                }

                launcher launcher_script = launcher_instance.GetComponent<launcher>();

                //设置攻击的方向
                if (id != 14)//如果不是化妖，采用计算传进来的deviation后获得
                {
                    // i * 360 / attack_times is integer division, done before the float deviation
                    // is added. For example, 7 shots give steps of 51 degrees, not 51.43, so the
                    // ring is slightly uneven. For 4 shots with deviation 45, the angles are 45,
                    // 135, 225 and 315. For id 14 no angle is set here, so each prefab keeps its
                    // own rotation and direction.
                    launcher_instance.transform.eulerAngles = new Vector3(0, 0, i * 360 / attack_times + deviation);
                    // The sprite rotation and the travel direction use the same degrees, so the
                    // projectile faces the way it moves.
                    launcher_script.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), i * 360 / attack_times + deviation);
                }                                  

                //设置攻击力,攻击加成，速度，和属性
                launcher_script.this_launcher.attacker = this_object.gameObject;
                // attack * (1 + buff). For example, attack 15 with buff 0.2 gives 18. ballspeed
                // below is scaled the same way.
                launcher_script.this_launcher.attack = attack + thiszengyi.attack * attack;
                launcher_script.this_launcher.speed = ballspeed + thiszengyi.ballspeed * ballspeed;
                launcher_script.this_launcher.id = id;
                launcher_script.this_launcher.duringtime = duringtime;
                // Read from the enemy component found on this_object or one of its parents, so the
                // caster must have one.
                launcher_script.this_launcher.this_extra_attack = this_object.gameObject.GetComponentInParent<enemy>().this_extra_attack;
                launcher_script.this_launcher.launcherform = launcher_form.enemy;

                // Each shot takes its material from the sprite of the scene object named "player".
                // That object must exist and carry player_s, or this line throws.
                launcher_instance.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;

                // Poison carried by the buff alone is dropped here, because the test looks only at
                // the base value.
                if (poison != 0)
                {
                    launcher_script.this_launcher.poison = poison + thiszengyi.poison;
                }
                if (burn)
                {
                    launcher_script.this_launcher.burn = true;
                }
                if (slow)
                {
                    launcher_script.this_launcher.slow = true;
                }
                if (unstrong)
                {
                    launcher_script.this_launcher.unstrong = true;
                }
                if (palsy)
                {
                    launcher_script.this_launcher.palsy = true;
                }
                if (shackles)
                {
                    launcher_script.this_launcher.shackles = true;
                }
                if (parasitic)
                {
                    launcher_script.this_launcher.parasitic = true;
                }
                if (bleed)
                {
                    launcher_script.this_launcher.bleed = true;
                }
                launcher_script.this_launcher.element = element;

                //设置化妖每颗攻击的独特墙壁穿墙特性
                if (id == 14)
                {
                    // Only indexes 0 to 3 get a tag. Any further shots from a larger attack_times
                    // keep the prefab's default tag.
                    switch (i)
                    {
                        case 0:
                            launcher_script.this_launcher.this_launcher_my_tag = launcher_my_tag.huayao_1;break;
                        case 1:
                            launcher_script.this_launcher.this_launcher_my_tag = launcher_my_tag.huayao_2; break;
                        case 2:
                            launcher_script.this_launcher.this_launcher_my_tag = launcher_my_tag.huayao_3; break;
                        case 3:
                            launcher_script.this_launcher.this_launcher_my_tag = launcher_my_tag.huayao_4; break;
                    }
                }

                launcher_instances[i] = launcher_instance;
            }

            return launcher_instances;
        }

        /// <summary>
        /// 扇形攻击
        /// </summary>
        /// <param name="this_object">发射物游戏对象</param>
        /// <param name="launcher_object">发射物预制体</param>
        /// <param name="player">玩家</param>
        /// <param name="thiszengyi">自身增益</param>
        public void sector_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
            // Always three shots: one aimed at the player, plus one 20 degrees to each side.
            for (int i = 0; i < 3; i++)
            {
                GameObject launcher_instance = Instantiate(launcher_object, this_object.transform.position, Quaternion.identity);
                launcher launcher_script = launcher_instance.GetComponent<launcher>();

                // player must be non-null, since its transform is read for every shot.
                Vector2 vector2_player = player.transform.position;
                float angle;
                // Vector2.Angle is unsigned (0 to 180). Negating it when the player is lower gives
                // a signed angle from -180 to 180. For example, a player straight below gives 90,
                // which becomes -90, pointing down.
                if (vector2_player.y >= launcher_instance.transform.position.y)
                {
                    angle = Vector2.Angle(new Vector2(vector2_player.x - launcher_instance.transform.position.x, vector2_player.y - launcher_instance.transform.position.y), Vector2.right);
                }
                else
                {
                    angle = Vector2.Angle(new Vector2(vector2_player.x - launcher_instance.transform.position.x, vector2_player.y - launcher_instance.transform.position.y), Vector2.right);
                    angle = -angle;
                }

                if (i == 0)
                {
                    // The same offset goes to the sprite rotation and the travel vector, keeping
                    // them aligned.
                    launcher_instance.transform.eulerAngles = new Vector3(0, 0, angle - 20.0f);
                    launcher_script.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), angle - 20.0f);
                }
                if (i == 1)
                {
                    launcher_instance.transform.eulerAngles = new Vector3(0, 0, angle);
                    launcher_script.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), angle);
                }
                if (i == 2)
                {
                    launcher_instance.transform.eulerAngles = new Vector3(0, 0, angle + 20.0f);
                    launcher_script.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), angle + 20.0f);
                }

                launcher_script.this_launcher.attacker = this_object.gameObject;
                launcher_script.this_launcher.attack = attack + thiszengyi.attack * attack;
                launcher_script.this_launcher.speed = ballspeed + thiszengyi.ballspeed * ballspeed;
                launcher_script.this_launcher.this_extra_attack = this_object.gameObject.GetComponentInParent<enemy>().this_extra_attack;
                launcher_script.this_launcher.id = id;
                launcher_script.this_launcher.duringtime = duringtime;
                launcher_script.this_launcher.launcherform = launcher_form.enemy;

                launcher_instance.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;

                // As in annular_attack, buff poison only applies when the base poison is nonzero.
                if (poison != 0)
                {
                    launcher_script.this_launcher.poison = poison + thiszengyi.poison;
                }
                if (burn)
                {
                    launcher_script.this_launcher.burn = true;
                }
                if (slow)
                {
                    launcher_script.this_launcher.slow = true;
                }
                if (unstrong)
                {
                    launcher_script.this_launcher.unstrong = true;
                }
                if (palsy)
                {
                    launcher_script.this_launcher.palsy = true;
                }
                if (shackles)
                {
                    launcher_script.this_launcher.shackles = true;
                }
                if (parasitic)
                {
                    launcher_script.this_launcher.parasitic = true;
                }
                if (bleed)
                {
                    launcher_script.this_launcher.bleed = true;
                }
                launcher_script.this_launcher.element = element;
            }
        }

        /// <summary>
        /// 普通攻击
        /// </summary>
        /// <param name="this_object">发射者物体</param>
        /// <param name="launcher_object">发射物</param>
        /// <param name="player">玩家</param>
        /// <param name="thiszengyi">发射者增益</param>
        public void ordinary_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi)
        {
            GameObject launcher_instance = Instantiate(launcher_object, this_object.transform.position, Quaternion.identity);
            launcher launcher_script = launcher_instance.GetComponent<launcher>();

            // The check reads the id of the enemy component's own enemy data, not this object's
            // id. When it is 34, no aim is set, so the shot keeps the prefab's rotation and
            // direction.
            if (this_object.gameObject.GetComponentInParent<enemy>().this_enemy.id != 34)//如果不是蛇怪
            {
                Vector2 vector2_player = new Vector2(player.transform.position.x, player.transform.position.y);
                float angle;
                if (vector2_player.y >= launcher_instance.transform.position.y)//角度计算需要判断角度的正负是由玩家的y轴和物体的y轴高低决定的
                {
                    angle = Vector2.Angle(new Vector2(vector2_player.x - launcher_instance.transform.position.x, vector2_player.y - launcher_instance.transform.position.y), Vector2.right);
                }
                else
                {
                    angle = Vector2.Angle(new Vector2(vector2_player.x - launcher_instance.transform.position.x, vector2_player.y - launcher_instance.transform.position.y), Vector2.right);
                    angle = -angle;
                }
                launcher_instance.transform.eulerAngles = new Vector3(0, 0, angle);
                launcher_script.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), angle);
            }

            launcher_script.this_launcher.attacker = this_object.gameObject;
            launcher_script.this_launcher.attack = attack + thiszengyi.attack * attack;
            launcher_script.this_launcher.speed = ballspeed + thiszengyi.ballspeed * ballspeed;
            launcher_script.this_launcher.id = id;
            launcher_script.this_launcher.this_extra_attack = this_object.gameObject.GetComponentInParent<enemy>().this_extra_attack;
            launcher_script.this_launcher.duringtime = duringtime;
            launcher_script.this_launcher.launcherform = launcher_form.enemy;

            launcher_instance.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;

            if (poison != 0)
            {
                launcher_script.this_launcher.poison = poison + thiszengyi.poison;
            }
            if (burn)
            {
                launcher_script.this_launcher.burn = true;
            }
            if (slow)
            {
                launcher_script.this_launcher.slow = true;
            }
            if (unstrong)
            {
                launcher_script.this_launcher.unstrong = true;
            }
            if (palsy)
            {
                launcher_script.this_launcher.palsy = true;
            }
            if (shackles)
            {
                launcher_script.this_launcher.shackles = true;
            }
            if (parasitic)
            {
                launcher_script.this_launcher.parasitic = true;
            }
            if (bleed)
            {
                launcher_script.this_launcher.bleed = true;
            }
            launcher_script.this_launcher.element = element;

            // Applied after the buffed attack is set, so the doubling includes the buff. For
            // example, attack 5 with buff 0.2 gives 6, then 12. The shot also takes on the
            // caster's current scale.
            if (id == 13 || id == 10)
            {
                launcher_instance.transform.localScale = creature_gameobject.transform.localScale;
                launcher_script.this_launcher.attack *= 2;
            }

        }


        public void ordinary_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi, Vector3 attack_off)
        {
            // The shot spawns at the caster plus attack_off, and the aim below is measured from
            // that offset point, not from the caster.
            GameObject launcher_instance = Instantiate(launcher_object, this_object.transform.position + attack_off, Quaternion.identity);
            launcher launcher_script = launcher_instance.GetComponent<launcher>();

            Vector2 vector2_player = new Vector2(player.transform.position.x, player.transform.position.y);
            float angle;
            if (vector2_player.y >= launcher_instance.transform.position.y)//角度计算需要判断角度的正负是由玩家的y轴和物体的y轴高低决定的
            {
                angle = Vector2.Angle(new Vector2(vector2_player.x - launcher_instance.transform.position.x, vector2_player.y - launcher_instance.transform.position.y), Vector2.right);
            }
            else
            {
                angle = Vector2.Angle(new Vector2(vector2_player.x - launcher_instance.transform.position.x, vector2_player.y - launcher_instance.transform.position.y), Vector2.right);
                angle = -angle;
            }

            // For id 19 the aim is snapped to horizontal: 180 when the player is left of the spawn
            // point, otherwise 0. A player directly above or below is therefore shot at sideways.
            if (id == 19)//如果是兰妖蛙
            {
                if (vector2_player.x < launcher_instance.transform.position.x)
                {
                    angle = 180;
                }
                else
                {
                    angle = 0;
                }
            }
            launcher_instance.transform.eulerAngles = new Vector3(0, 0, angle);
            launcher_script.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), angle);

            launcher_script.this_launcher.attacker = this_object.gameObject;
            launcher_script.this_launcher.attack = attack + thiszengyi.attack * attack;
            launcher_script.this_launcher.speed = ballspeed + thiszengyi.ballspeed * ballspeed;
            launcher_script.this_launcher.id = id;
            launcher_script.this_launcher.this_extra_attack = this_object.gameObject.GetComponentInParent<enemy>().this_extra_attack;
            launcher_script.this_launcher.duringtime = duringtime;
            launcher_script.this_launcher.launcherform = launcher_form.enemy;

            launcher_instance.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;

            if (poison != 0)
            {
                launcher_script.this_launcher.poison = poison + thiszengyi.poison;
            }
            if (burn)
            {
                launcher_script.this_launcher.burn = true;
            }
            if (slow)
            {
                launcher_script.this_launcher.slow = true;
            }
            if (unstrong)
            {
                launcher_script.this_launcher.unstrong = true;
            }
            if (palsy)
            {
                launcher_script.this_launcher.palsy = true;
            }
            if (shackles)
            {
                launcher_script.this_launcher.shackles = true;
            }
            if (parasitic)
            {
                launcher_script.this_launcher.parasitic = true;
            }
            if (bleed)
            {
                launcher_script.this_launcher.bleed = true;
            }
            launcher_script.this_launcher.element = element;

            // Unlike the overload above, only id 13 gets the scale copy and double damage here; id
            // 10 does not.
            if (id == 13)
            {
                launcher_instance.transform.localScale = creature_gameobject.transform.localScale;
                launcher_script.this_launcher.attack *= 2;
            }

        }

        /// <summary>
        /// player_position is a value captured by the caller, not a live reference, and the spawn
        /// point follows this_object each shot. The coroutine has to be started with StartCoroutine
        /// on a MonoBehaviour.
        /// </summary>
        public IEnumerator continues_attack(int attack_times, Vector2 player_position, float attack_seconds, enemyzengyi thiszengyi, GameObject launcher_object, GameObject this_object)
        {
            Vector2 direction = new Vector2();
            for (int i = 0; i < attack_times; i++)
            {
                GameObject launcher_instance = Instantiate(launcher_object, this_object.transform.position, Quaternion.identity);
                launcher launcher_script = launcher_instance.GetComponent<launcher>();

                if (i == 0)
                {   //为了不让玩家绕着敌人跑，立马死亡，这里方向只在开始几个bullect生成时才获取玩家的方向
                    direction = new Vector2(player_position.x - launcher_instance.transform.position.x, player_position.y - launcher_instance.transform.position.y);
                }
                // The sign is taken from the fixed direction too, so every shot of the burst
                // keeps the first shot's line even if the enemy crosses the player's height.
                float angle = Vector2.Angle(direction, Vector2.right);
                // A zero direction vector, when the player position equals the spawn point, gives
                // an angle of 0, so the burst fires to the right.
                if (direction.y < 0)
                {
                    angle = -angle;
                }
                launcher_instance.transform.eulerAngles = new Vector3(0, 0, angle);
                launcher_script.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), angle);


                launcher_script.this_launcher.attacker = this_object.gameObject;
                launcher_script.this_launcher.attack = attack + thiszengyi.attack * attack;
                launcher_script.this_launcher.speed = ballspeed + thiszengyi.ballspeed * ballspeed;
                launcher_script.this_launcher.id = id;
                launcher_script.this_launcher.this_extra_attack = this_object.gameObject.GetComponentInParent<enemy>().this_extra_attack;
                launcher_script.this_launcher.duringtime = duringtime;
                launcher_script.this_launcher.launcherform = launcher_form.enemy;

                launcher_instance.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;

                // Rolled separately for every shot, so each shot in a burst has its own 20%
                // chance.
                if (id == 9 && Random.Range(0.0f, 1.0f) < 0.2)//造成2秒冰冻
                {
                    launcher_script.this_launcher.shackles = true;
                }
                // Unlike the other helpers, this tests the sum, so buff poison alone is enough to
                // poison the shot.
                if (poison + thiszengyi.poison != 0)
                {
                    launcher_script.this_launcher.poison = poison + thiszengyi.poison;
                }
                if (burn)
                {
                    launcher_script.this_launcher.burn = true;
                }
                if (slow)
                {
                    launcher_script.this_launcher.slow = true;
                }
                if (unstrong)
                {
                    launcher_script.this_launcher.unstrong = true;
                }
                if (palsy)
                {
                    launcher_script.this_launcher.palsy = true;
                }
                if (shackles)
                {
                    launcher_script.this_launcher.shackles = true;
                }
                if (parasitic)
                {
                    launcher_script.this_launcher.parasitic = true;
                }
                if (bleed)
                {
                    launcher_script.this_launcher.bleed = true;
                }
                launcher_script.this_launcher.element = element;

                // The wait follows every shot, including the last, so the coroutine ends
                // attack_seconds after the final shot.
                yield return new WaitForSeconds(attack_seconds);//休息一段时间
            }
        }

        /// <summary>
        /// Must be started as a coroutine. It also clears can_near_attack, which yezhu's charge
        /// sets.
        /// </summary>
        public IEnumerator set_attack_bool_false(float wait_time)
        {
            yield return new WaitForSeconds(wait_time);

            //改变攻击的动画状态
            creature_gameobject.GetComponent<Animator>().SetBool("attack_bool", false);
            can_near_attack = false;

            if (id == 14)//是化妖
            {
                creature_gameobject.GetComponentInParent<enemy>().huayao_attack_bool = false;
            }
        }

        /// <summary>
        /// 过一段时间后攻击
        /// </summary>
        /// <param name="wait_time">需要等待的时间</param>
        public IEnumerator later_attack(GameObject this_object, GameObject launcher_object, GameObject player, enemyzengyi thiszengyi, float wait_time)
        {
            // to_attack is virtual, so the delayed shot uses the subclass's own attack pattern.
            yield return new WaitForSeconds(wait_time);


            //先执行攻击准备
            to_attack(this_object, launcher_object, player, thiszengyi);

            // The cast requires the enemy data of the parent enemy to be a lvyaowa. Any other type
            // for id 19 would throw InvalidCastException.
            if (id == 19)//如果是兰妖蛙，给予其准备攻击的标志位
                ((lvyaowa)creature_gameobject.GetComponentInParent<enemy>().this_enemy).is_attack = false;
        }


        /// <summary>
        /// 技能:“集群”：召唤同类
        /// </summary>
        public void herd_summon(enemy this_enemy_script)
        {
            //创建数组存储集群化的对象
            int summon_num = 0;
            // Any id other than 2, 4 or 12 leaves summon_num at 0, so nothing is spawned.
            int summon_id = 0;
            switch (id)
            {
                case 2://火狐狸王集群
                    summon_id = 1;//火狐狸
                    summon_num = 1;//火狐狸数量
                    break;
                case 4://野猪王集群
                    summon_id = 3;//野猪
                    summon_num = 2;//野猪数量
                    break;
                case 12://火山蜥蜴集群
                    summon_id = 11;//火山蜥蜴
                    summon_num = 2;
                    break;
            }

            //从出生点列表中获取可用的出生点,删除list中的出生点
            GameObject[] enemy_creat_point_array = GameObject.FindGameObjectsWithTag("enemy_summon_point");
            List<GameObject> enemy_creat_point_list = new List<GameObject>();

            for (int i = 0; i < enemy_creat_point_array.Length; i++)
            {
                enemy_creat_point_list.Add(enemy_creat_point_array[i]);
            }

            //随机放置怪物
            for (int i = 0; i < summon_num; i++)
            {
                // Random.Range with ints excludes the upper bound. Each used point is removed
                // below, so summons never share a point, but there must be at least summon_num
                // tagged points.
                int random_creat_point = Random.Range(0, enemy_creat_point_list.Count);

                GameObject _enemy = Instantiate(GameObject.Find("player").GetComponent<player_s>().enemy_perfab, enemy_creat_point_list[random_creat_point].transform.position, Quaternion.identity);
                // Set after Instantiate, so Unity has already run Awake on the new enemy; Start,
                // which runs later, sees the id and the summon flag.
                _enemy.GetComponent<enemy>().id = summon_id;
                _enemy.GetComponent<enemy>().is_summon = true;//是一个召唤怪

                enemy_creat_point_list.RemoveAt(random_creat_point);//删除已使用过的出生点
            }
        }


        /// <summary>
        /// 怪物技能：野性召唤
        /// </summary>
        public void wild_call()
        {
            // Applies to every object tagged "Enemy" at the time of the call, each through its
            // parent enemy component's buff_list.
            GameObject[] enemy_list = GameObject.FindGameObjectsWithTag("Enemy");
            foreach(GameObject enemy_gameobject in enemy_list)
            {
                buff.add_buff(enemy_gameobject.GetComponentInParent<enemy>().this_enemy.buff_list, buff_type.wild_call);               
            }          
        }

        /// <summary>
        /// 植物回血技能：陌生之光
        /// </summary>
        public void sprite_power_recover(int recovery_num)
        {
            // Every object tagged "Enemy" is healed by the same fixed amount.
            GameObject[] enemy_list = GameObject.FindGameObjectsWithTag("Enemy");
            foreach (GameObject enemy_gameobject in enemy_list)
            {
                // Heals with no cap at maxhp. The popup shows the amount healed.
                enemy_gameobject.GetComponentInParent<enemy>().this_enemy.hp += recovery_num;
                launcher.pain_UI(enemy_gameobject.GetComponentInParent<enemy>().gameObject, recovery_num*-1, elements.wood);//在怪物上显示数字                
            }
        }

        /// <summary>
        /// 精锢fBOSS的转场攻击
        /// </summary>
        public void jingji_attack_skill(enemy enemy_script, int attack_time)
        {
            // Positions are spaced 5 units apart along the boss's x-axis, with a gap at the
            // centre. For attack_time 4 (half = 2) the offsets are +10, +5, -5 and -10. For an odd
            // count such as 5 (half still 2) they are +10, +5, -5, -10 and -15.
            GameObject attack_object = enemy_script.jingji_skill_attack_gameobject;
            for (int i = 0; i < attack_time; i++)
            {
                Vector2 attack_object_position = Vector2.zero;
                if(i < attack_time / 2)
                {                 
                    attack_object_position = new Vector2(enemy_script.gameObject.transform.position.x + (attack_time/2 - i)* 5, enemy_script.gameObject.transform.position.y);
                }
                else
                {
                    attack_object_position = new Vector2(enemy_script.gameObject.transform.position.x - (i - (attack_time / 2 - 1))*5, enemy_script.gameObject.transform.position.y);
                }

                GameObject _attack_object = Instantiate(attack_object, attack_object_position, Quaternion.identity);
                _attack_object.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;
                // creat_id lets each spawned skill object know its index, 0 to attack_time - 1.
                _attack_object.GetComponent<skill_object>().id = 15;//对应预制体类型
                _attack_object.GetComponent<skill_object>().creat_id = i;//记录是第几个生成的
                // Assigning transform.parent keeps the world position already given, and
                // afterwards the objects move with the boss.
                _attack_object.transform.parent = enemy_script.gameObject.transform;//设置为精锢f的子物体
            }
        }
    }
}
