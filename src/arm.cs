/*
 * Drives the player's equipped weapon every physics tick. Start picks a weapon definition, spawns
 * its object under this transform, and wires up its fire point, animator and UI. Each FixedUpdate
 * then reads input and runs the branch for the current weapon type. Input comes from the right
 * joystick on Android and from the left mouse button in the Windows editor or player. All timers
 * advance by a fixed 0.02 per tick. Damage and cooldowns come from this_armobject's base values
 * scaled by the bonuses in this_zengyi, and removing an accessory subtracts its bonus again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class arm : MonoBehaviour
{
    /// <summary>
    /// Bonus values used as fractions of the weapon's base stats. For example, attack becomes base
    /// + bonus * base, so a base of 10 with an attack bonus of 0.2 gives 12.
    /// </summary>
    public gameobjects.armzengyi this_zengyi = new gameobjects.armzengyi();
    public arm_object this_armobject;//武器的属性
    /// <summary>
    /// Catalog of weapon definitions. Start indexes into it only when no weapon was assigned
    /// beforehand.
    /// </summary>
    public arm_object[] armobjects;
    public float crit = 2;//暴击倍数
    public float crit_probability;
    public int now_accessory;
    public int now_click_accessory;
    /// <summary>
    /// Accessory ids for the two slots. remove_arm_accessory_in_update resets a slot to 0 after
    /// taking back its bonus.
    /// </summary>
    public int accessory1;
    public int accessory2;
    public float attackspeed_time;//攻击速度的计时器
    public player_s play_s_script;
    public GameObject launcher_create_point;
    public GameObject this_arm_create_object;//当前武器的实际对象

    [Header("弓武器参数")]
    public int bow_attack_bool;
    public int continue_attack_time = 3;
    public float storage_attack = 0.5f;//蓄力武器会特殊加成
    public AudioClip bow_storage_clip;

    [Header("灵石武器参数")]
    public float now_launcher_count;
    /// <summary>
    /// Cleared when a shot is attempted with no charge left. That arms a one-time penalty in
    /// magic_stone_UI_recovery.
    /// </summary>
    public bool magic_stone_launcher_recovery;
    public bool magic_start_attack;
    /// <summary>
    /// Every 20 counted here raises the stone's recovery speed bonus by 1 (see FixedUpdate).
    /// </summary>
    public int kill_add_launcher_count_recovery_enemy_num;
    public Slider magic_stone_launcher_slider;
    public Text magic_stone_launcher_text;

    [Header("旋刃武器参数")]
    public bool boomerang_blade_is_skill;
    /// <summary>
    /// The last non-zero throw direction. A throw with zero input does not overwrite it.
    /// </summary>
    public float direct_x;
    public float direct_y;

    [Header("武刃武器参数")]
    public int combo;
    public bool can_add_combo = true;
    /// <summary>
    /// Counts idle time while a combo is open. Passing 0.5 drops the combo back to 0.
    /// </summary>
    private float combo_reset_timer;
    public AudioClip fastsword_ex_clip;

    [Header("特殊参数")]
    public GameObject baoyan_attack_bomb_perfab;
    public GameObject pili_thunder;

    [Header("特殊属性")]
    public int fire_attack_num;
    public float shenji_extra_attacktimes_probability;
    public int fengu_axe_attacktimes_about_skill;
    /// <summary>
    /// Counter for the two special weapons handled in special_attack_run. Every 10 counted sets
    /// is_yin or is_yang.
    /// </summary>
    public int special_arm_attack_time;
    public bool is_yang;
    public bool is_yin;
    public int badaozhan_timer;//记录甩刀skill3计时器，用于判断动画更换

    public Animator arm_animator;
    public bool fengu_player_right5;
    public bool wanhua_arm_left1;
    /// <summary>
    /// Guards the skill bonus in deskill_ so it is applied only once, even though deskill_ runs
    /// every tick.
    /// </summary>
    public int wanhua_arm_left1_num;
    public bool wanhua_arm_right1;
    public int wanhua_arm_right1_num;

    // Start is called before the first frame update
    void Start()
    {
        // Zeroes the special counters before the weapon is set up.
        special_start();
        // The first-weapon choice stored on the data_transf object decides the weapon, and each
        // type maps to a fixed slot in armobjects. A type with no branch here leaves
        // this_armobject unset.
        if (this_armobject == null)
        {
            bow_attack_bool = 0;
            if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm == gameobjects.arm_types.bow)
            {
                this_armobject = armobjects[1];
            }
            if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm == gameobjects.arm_types.magic_plant)
            {
                this_armobject = armobjects[12];
            }
            if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm == gameobjects.arm_types.shenji_crossbow)
            {
                this_armobject = armobjects[29];
            }
            if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm == gameobjects.arm_types.axe)
            {
                this_armobject = armobjects[36];
            }
            if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm == gameobjects.arm_types.magic_stone)
            {
                this_armobject = armobjects[65];
            }
            if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm == gameobjects.arm_types.boomerang_blade)
            {
                this_armobject = armobjects[50];
            }
            if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm == gameobjects.arm_types.fast_sword)
            {
                this_armobject = armobjects[0];
            }
        }
        // Bow-type players get the charge slider found two children below the Player object. It
        // stays hidden until the bow starts charging.
        if (GameObject.Find("player").GetComponent<player_s>().this_player.player_type == gameobjects.player_types.bow)
        {
            play_s_script.bow_slider = GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).transform.GetChild(0).GetComponent<Slider>();
            play_s_script.bow_slider.gameObject.SetActive(false);
        }
        // The spawned weapon's first child becomes the projectile spawn point below and the
        // helpline origin. The weapon prefab therefore needs at least one child.
        this_arm_create_object = Instantiate(this_armobject.arm_gameobject, transform.position, Quaternion.identity, transform);
        GetComponentInParent<player_s>().this_player.creature_gameobject.GetComponent<player>().fast_sword_sprite_re = this_arm_create_object.GetComponent<SpriteRenderer>();

        launcher_create_point = this_arm_create_object.transform.GetChild(0).gameObject;
        if (this_arm_create_object.GetComponent<Animator>() != null)
        {
            arm_animator = this_arm_create_object.GetComponent<Animator>();
        }
        GameObject.FindGameObjectWithTag("helpline").GetComponent<help_line>().launcher_create_transform = this_arm_create_object.transform.GetChild(0);
        // Capacity is base plus bonus, but the charge starts at base capacity only. For example,
        // base 10 with bonus 2 gives a slider max of 12 and a value of 10. The attack clip is set
        // to loop so it can play for a whole burst and stop on release.
        if (this_armobject.arm_type == gameobjects.arm_types.magic_stone)
        {
            magic_stone_launcher_slider.gameObject.SetActive(true);
            magic_stone_launcher_slider.maxValue = this_armobject.launcher_count + this_zengyi.launcher_count;
            magic_stone_launcher_slider.value = this_armobject.launcher_count;
            magic_stone_launcher_text.text = this_armobject.launcher_count.ToString();
            now_launcher_count = this_armobject.launcher_count;
            magic_stone_launcher_recovery = true;
            magic_start_attack = false;
            GameObject.Find("arm").GetComponent<AudioSource>().clip = GameObject.Find("arm").GetComponent<arm>().this_armobject.attack_audio_clip;
            GameObject.Find("arm").GetComponent<AudioSource>().loop = true;

        }
        ///进行初次武器检定，如果武器满足条件则进行提示
        first_arm_play_tip();
        if (this_armobject.arm_type == gameobjects.arm_types.boomerang_blade)
        {
            play_s_script.update_boomerang_blade_button.SetActive(true);
        }

        if (this_armobject.arm_type == gameobjects.arm_types.fast_sword)
        {
            transform.localPosition = new Vector3(0f, 0f, 0f);
        }
    }

    void FixedUpdate()
    {
        // Paralysis blocks only input-driven attacks. Skill bonuses, stone recovery and the
        // counters below still update.
        if (!play_s_script.this_player.bool_palsy)
        {
            more_platform_input_change();
        }
        deskill_();
        magic_stone_UI_recovery();
        special_attack_run();
        // Subtracting rather than zeroing keeps any surplus: 23 becomes 3 and adds one recovery
        // step. Only one step is granted per tick.
        if (kill_add_launcher_count_recovery_enemy_num >= 20)
        {
            kill_add_launcher_count_recovery_enemy_num -= 20;
            this_zengyi.launcher_recovery_speed += 1;
        }

        // The idle timer runs only while a combo is open and the next hit is allowed. At 0.02 per
        // tick, about 26 idle ticks reset the combo.
        if (combo > 0 && can_add_combo)
        {
            combo_reset_timer += 0.02f;
            if (combo_reset_timer>0.5f)
            {
                combo = 0;
                combo_reset_timer = 0f;
            }
        }

    }



    //更多的多平台武器攻击判定
    void more_platform_input_change()
    {
        ///灵犀逻辑
        if (play_s_script.is_use_no_point_prop)
        {
            // Advances the prop's shared cooldown timer. The fill shows the remaining fraction:
            // with attack_speed 2 and 0.5 elapsed, the fill is 1 - 0.25 = 0.75, and it reads 0
            // once the time has passed.
            no_point_prop.attack_speed_time += 0.02f;
            if (play_s_script.now_no_point_prop.attack_speed < no_point_prop.attack_speed_time)
            {
                GameObject.Find("player").GetComponent<player_s>().no_point_prop_cd_image.fillAmount = 0;
            }
            else
            {
                GameObject.Find("player").GetComponent<player_s>().no_point_prop_cd_image.fillAmount = 1 - no_point_prop.attack_speed_time / play_s_script.now_no_point_prop.attack_speed;
            }
            // The prop is used on every tick the input is held, with a joystick deflection over
            // 0.01 on Android or the left button on Windows. Normal weapon attacks are skipped
            // while a prop is in use.
            if (Application.platform == RuntimePlatform.Android)
            {
                if (play_s_script.right_handle.enabled)
                {
                    if ((Mathf.Abs(play_s_script.right_handle.Vertical) + Mathf.Abs(play_s_script.right_handle.Horizontal)) > 0.01f)
                    {
                        play_s_script.now_no_point_prop.use_no_point_prop();
                    }
                }
            }
            else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
            {
                if (Input.GetMouseButton(0))
                {
                    play_s_script.now_no_point_prop.use_no_point_prop();
                }
            }
        }else
        {
            attack();
        }
    }

    private void special_start()
    {
        fire_attack_num = 0;
        shenji_extra_attacktimes_probability = 0;
    }

    //武器的攻击逻辑
    private void attack()
    {
        //下面是判断攻击触发状态的
        bool close_attack_bool = false;
        // is_can_attack_bool means there is input at all, close_attack_bool means fire, and
        // stop_attack_bool means aim only. Only the Android inner ring sets stop_attack_bool.
        bool stop_attack_bool = false;
        bool is_can_attack_bool = false;
        if (Application.platform == RuntimePlatform.Android)
        {
            // Presence uses |x|+|y|, but firing needs a vector length over 0.5. For example, (0.3,
            // 0.3) sums to 0.6, yet its length is about 0.42, so it only aims.
            if ((Mathf.Abs(play_s_script.right_handle.Vertical) + Mathf.Abs(play_s_script.right_handle.Horizontal)) < 0.01f)
            {
                is_can_attack_bool = false;
            }
            else
            {
                is_can_attack_bool = true;
                Vector2 this_way = new Vector2(play_s_script.right_handle.Horizontal, play_s_script.right_handle.Vertical);
                if (this_way.magnitude > 0.5f)
                {
                    close_attack_bool = true;
                }
                else
                {
                    stop_attack_bool = true;
                }
            }
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            if (Input.GetMouseButton(0))
            {
                close_attack_bool = true;
                is_can_attack_bool = true;
            }
            else
            {
                is_can_attack_bool = false;
            }
        }

        // Cooldown timer shared by every weapon branch. The animator is sped up by the same
        // attack-speed bonus.
        attackspeed_time += 0.02f;
        if (arm_animator != null)
        {
            arm_animator.speed = 1 + this_zengyi.attackspeed;
        }


        //下面是武器的攻击逻辑
        //窘迫旋刃的攻击逻辑
        if (this_armobject.arm_type == gameobjects.arm_types.boomerang_blade)
        {
            // The cooldown threshold is base * (1 - bonus). For example, a base of 1 with a bonus
            // of 0.2 gives 0.8, which is 40 ticks.
            if (attackspeed_time > (this_armobject.attackspeed - this_zengyi.attackspeed * this_armobject.attackspeed))
            {
                float attack_direct_x = 0;
                float attack_direct_y = 0;
                if (Application.platform == RuntimePlatform.Android)
                {
                    attack_direct_x = play_s_script.right_handle.Horizontal;
                    attack_direct_y = play_s_script.right_handle.Vertical;
                }
                if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
                {
                    // On Windows the direction is the raw, unnormalized vector from the weapon to
                    // the mouse's world point.
                    Vector2 way = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
                    attack_direct_x = way.x;
                    attack_direct_y = way.y;
                }

                if (Input.GetMouseButton(0) && close_attack_bool)
                {
                    // The timer resets even when the blade is still in flight, so the next attempt
                    // waits a full cooldown again.
                    attackspeed_time = 0;

                    bool can_attack = !this_arm_create_object.GetComponent<boomerang_blade_object>().boomerang_blade_is_fly;////判断旋刃投掷物是否能够再次发出攻击

                    if (can_attack)
                    {
                        // With the arm_left5 skill, each throw costs 5% of current hp.
                        if (play_s_script.GetComponent<skill>().arm_left5)
                        {
                            play_s_script.this_player.hp -= play_s_script.this_player.hp * 0.05f;
                        }
                        this_arm_create_object.GetComponent<boomerang_blade_object>().boomerang_blade_is_fly = true;
                        this_arm_create_object.GetComponent<boomerang_blade_object>().fly_direction = new Vector2(attack_direct_x, attack_direct_y);
                        this_arm_create_object.GetComponent<boomerang_blade_object>().attack = this_armobject.attack + this_zengyi.attack * this_armobject.attack;
                        this_arm_create_object.GetComponent<boomerang_blade_object>().duringtime = this_armobject.duringtime;
                        this_arm_create_object.GetComponent<boomerang_blade_object>().through_enemy = this_zengyi.through_num;
                        if (attack_direct_x != 0 || attack_direct_y != 0)
                        {
                            direct_x = attack_direct_x;
                            direct_y = attack_direct_y;
                        }
                        // With the skill active, a new blade instance is thrown alongside. The new
                        // blade is offset 1.6 above and the original 1.6 below, and both are
                        // detached so they fly in world space.
                        if (boomerang_blade_is_skill)
                        {
                            GameObject ex_boomerang_blade_go = Instantiate(this_armobject.arm_gameobject, transform.position, Quaternion.identity, transform);

                            ex_boomerang_blade_go.GetComponent<boomerang_blade_object>().boomerang_blade_is_fly = true;
                            ex_boomerang_blade_go.GetComponent<boomerang_blade_object>().fly_direction = new Vector2(attack_direct_x, attack_direct_y);
                            ex_boomerang_blade_go.GetComponent<boomerang_blade_object>().is_derivative = true;
                            ex_boomerang_blade_go.GetComponent<boomerang_blade_object>().attack = this_armobject.attack + this_zengyi.attack * this_armobject.attack;
                            ex_boomerang_blade_go.GetComponent<boomerang_blade_object>().duringtime = this_armobject.duringtime;
                            ex_boomerang_blade_go.GetComponent<boomerang_blade_object>().through_enemy = this_zengyi.through_num;

                            ex_boomerang_blade_go.transform.localPosition = new Vector3(0, 1.6f, 0);
                            ex_boomerang_blade_go.transform.parent = null;
                            this_arm_create_object.transform.localPosition = new Vector3(0, -1.6f, 0);
                        }
                        this_arm_create_object.transform.parent = null;
                    }
                }

            }
        }





        //灵石武器的逻辑
        if (this_armobject.arm_type == gameobjects.arm_types.magic_stone)
        {
            // Unlike the other cooldown weapons, the stone uses its base attackspeed with no bonus
            // reduction.
            if (play_s_script.right_handle.enabled && close_attack_bool)
            {
                if (attackspeed_time > (this_armobject.attackspeed))
                {
                    // was_attacking makes the looping sound start only on the first shot of a
                    // burst.
                    bool was_attacking = magic_start_attack;
                    magic_start_attack = true;
                    if (now_launcher_count > 0)
                    {
                        if (!was_attacking)
                        {
                            GameObject.Find("arm").GetComponent<AudioSource>().Play();
                        }
                        arm_object.magic_stone_attack(this_armobject, launcher_create_point, this_zengyi, play_s_script.right_handle, crit, crit_probability, gameObject.GetComponent<arm>());
                        attackspeed_time = 0;
                    }
                    else
                    {
                        magic_stone_launcher_recovery = false;
                    }

                }
            }
            else if (stop_attack_bool || !is_can_attack_bool)
            {
                magic_start_attack = false;
                GameObject.Find("arm").GetComponent<AudioSource>().Stop();
            }
        }

        ///武刃武器的攻击逻辑
        if (is_can_attack_bool)
        {
            if (this_armobject.arm_type == gameobjects.arm_types.fast_sword)
            {
                // One hit is queued per press. can_add_combo is cleared here and set true again
                // when the swing's clip ends (player.fast_sword_attack_end). After the fourth hit
                // the combo wraps to 0.
                if(can_add_combo && (!play_s_script.GetComponent<skill>().skill_bool))
                {
                    can_add_combo = false;
                    combo += 1;
                    // Hits 1 and 2 play the weapon's attack clip, and hits 3 and 4 play
                    // fastsword_ex_clip. The same combo step is sent to the weapon's animator and
                    // the player's animator.
                    if(combo==1 || combo == 2)
                    {
                        GetComponent<AudioSource>().clip = GetComponent<arm>().this_armobject.attack_audio_clip;
                    }else
                    {
                        GetComponent<AudioSource>().clip = fastsword_ex_clip;
                    }
                    GetComponent<AudioSource>().Play();
                    this_arm_create_object.GetComponent<Animator>().speed = 1 + this_zengyi.attackspeed;
                    this_arm_create_object.GetComponent<Animator>().SetInteger("combo", combo);
                    this_arm_create_object.GetComponent<Animator>().SetTrigger("attack");
                    //修改所有武刃的连击
                    GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<Animator>().SetInteger("combo", combo);
                    GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<Animator>().SetTrigger("attack");
                    if (combo > 3)
                    {
                        combo = 0;
                        combo_reset_timer = 0f;
                    }
                }

            }

            if (attackspeed_time > (this_armobject.attackspeed - this_zengyi.attackspeed * this_armobject.attackspeed) && is_can_attack_bool)
            {
                if (this_armobject.arm_type == gameobjects.arm_types.shenji_crossbow)
                {
                    // Sets the attack animation flag, and near_attack_animation_reset clears it
                    // after a delay.
                    arm_object.crossbow_attack(this_armobject, launcher_create_point, this_zengyi, play_s_script.right_handle, crit, crit_probability, continue_attack_time, gameObject, play_s_script);
                    attackspeed_time = 0;

                    arm_animator.SetBool("attack", true);
                    StartCoroutine(near_attack_animation_reset());
                }
                else if (this_armobject.arm_type == gameobjects.arm_types.magic_plant)
                {
                    // arm_left5 passes 2 instead of 1 as the last argument to magic_plant_attack.
                    if (GameObject.Find("player").GetComponent<skill>().arm_left5)
                    {
                        arm_object.magic_plant_attack(this_armobject, launcher_create_point, this_zengyi, play_s_script.right_handle, crit, crit_probability,2);
                    }
                    else
                    {
                        arm_object.magic_plant_attack(this_armobject, launcher_create_point, this_zengyi, play_s_script.right_handle, crit, crit_probability,1);
                    }
                    attackspeed_time = 0;
                }
                else if (this_armobject.arm_type == gameobjects.arm_types.bow)
                {
                    // Holding the input keeps charging: bow_attack runs on each ready tick and the
                    // slider shows storage_power_time. The charge clip is swapped in only if it is
                    // not already set, so holding does not restart it every tick.
                    bow_attack_bool = 1;
                    if (GetComponent<AudioSource>().clip != bow_storage_clip)
                    {
                        GetComponent<AudioSource>().clip = bow_storage_clip;
                        GetComponent<AudioSource>().Play();
                    }
                    GameObject.Find("player").GetComponent<player_s>().bow_slider.gameObject.SetActive(true);
                    arm_object.bow_attack(this_armobject, launcher_create_point, this_zengyi, play_s_script.right_handle, crit, crit_probability, storage_attack);

                    play_s_script.bow_slider.value = this_armobject.storage_power_time;
                    arm_animator.SetBool("is_storage_power", true);
                    arm_animator.SetFloat("storage_time", this_armobject.storage_power_time);
                }
                else if (this_armobject.arm_type == gameobjects.arm_types.axe)
                {
                    arm_object.axe_attack(arm_animator);
                    StartCoroutine(near_attack_animation_reset());
                    attackspeed_time = 0;

                    // With arm_left5, every seventh swing triggers click_skill, then the counter
                    // starts over.
                    if (GameObject.Find("player").GetComponent<skill>().arm_left5)
                    {

                        fengu_axe_attacktimes_about_skill += 1;
                        if (fengu_axe_attacktimes_about_skill == 7)
                        {
                            fengu_axe_attacktimes_about_skill = 0;
                            GameObject.Find("player").GetComponent<skill>().click_skill();
                        }
                    }
                }
            }
        }
        // The release shot waits for the cooldown. bow_attack_bool stays 1 until then, so the shot
        // fires on the first ready tick after the input stops.
        if (!is_can_attack_bool && attackspeed_time > (this_armobject.attackspeed - this_zengyi.attackspeed * this_armobject.attackspeed) && bow_attack_bool > 0)
        {
            arm_object.bow_attack(this_armobject, launcher_create_point, this_zengyi, play_s_script.right_handle, crit, crit_probability, storage_attack);
            bow_attack_bool = 0;
            arm_animator.SetBool("is_storage_power", false);
            GameObject.Find("player").GetComponent<player_s>().bow_slider.gameObject.SetActive(false);
        }

    }
    //战斧挥砍的一击（动画事件）：战斧碰到的每个敌人受一次伤
    public void axe_attack_pain()
    {
        near_attack_pain(this_arm_create_object.GetComponent<Collider2D>());
    }

    //近战武器的一击：碰到reach的每个敌人受一次伤，伤害和武器的飞弹一样算（增益、暴击、元素）
    public void near_attack_pain(Collider2D reach)
    {
        // Scans every Enemy-tagged object on each call and damages only those whose collider is
        // touching reach. Damage is built the same way as a projectile's, from base attack, bonus,
        // crit and element. A pain result of -1 or below shows no damage number.
        foreach (GameObject enemy_body in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            Collider2D enemy_collider = enemy_body.GetComponent<Collider2D>();
            if (!reach.IsTouching(enemy_collider))
            {
                continue;
            }
            gameobjects.launcherclass near_attack = new gameobjects.launcherclass();
            near_attack.attacker = GameObject.Find("player");
            near_attack.id = this_armobject.id;
            near_attack.attack = this_armobject.attack + this_zengyi.attack * this_armobject.attack;
            near_attack.crit = crit;
            near_attack.crit_probability = crit_probability;
            near_attack.element = this_armobject.element;
            near_attack.launcherform = gameobjects.launcher_form.player;
            float pain = near_attack.pain(enemy_collider);
            if (pain > -1f)
            {
                launcher.pain_UI(enemy_body, pain, near_attack.element);
            }
        }
    }

    IEnumerator near_attack_animation_reset()
    {
        // Waits 0.5 * (1 - bonus) seconds, so a bonus of 0.2 gives 0.4 s, before clearing the
        // attack flag.
        yield return new WaitForSeconds(0.5f - 0.5f * this_zengyi.attackspeed);
        arm_animator.SetBool("attack", false);
    }

    //灵石武器辅助UI回复逻辑
    void magic_stone_UI_recovery()
    {
        if (this_armobject.arm_type == gameobjects.arm_types.magic_stone)
        {
            // The UI is refreshed before the clamp below, and negative charge is shown as "0".
            magic_stone_launcher_slider.value = now_launcher_count;
            magic_stone_launcher_slider.maxValue = this_armobject.launcher_count + this_zengyi.launcher_count;
            if (now_launcher_count >= 0)
            {
                magic_stone_launcher_text.text = now_launcher_count.ToString("F0");
            }
            else
            {
                magic_stone_launcher_text.text = "0";
            }
            if (now_launcher_count > (this_armobject.launcher_count + this_zengyi.launcher_count))
            {
                now_launcher_count = (this_armobject.launcher_count + this_zengyi.launcher_count);
            }
            // Recovery needs no active burst and a joystick exactly at rest. It adds (base + bonus
            // speed) / 50 per tick, which is about that speed per second at 0.02 per tick. For
            // example, a speed of 2 adds 0.04 per tick.
            if (!magic_start_attack && (Mathf.Abs(play_s_script.right_handle.Vertical) + Mathf.Abs(play_s_script.right_handle.Horizontal)) == 0 && now_launcher_count < (this_armobject.launcher_count + this_zengyi.launcher_count))
            {
                now_launcher_count += (this_armobject.launcher_recovery_speed + this_zengyi.launcher_recovery_speed) / 50f;
                // After running dry, the first refill tick subtracts three times the speed,
                // roughly three seconds of recovery. With a speed of 2, 0.04 - 6 gives -5.96, and
                // it takes about 150 ticks to climb back to 0.
                if (!magic_stone_launcher_recovery && now_launcher_count > 0)
                {
                    now_launcher_count -= (this_armobject.launcher_recovery_speed + this_zengyi.launcher_recovery_speed) * 3;
                    magic_stone_launcher_recovery = true;
                }
            }

        }
    }
    //进行武器提示判定
    void first_arm_play_tip()
    {
        // Each tip is shown once per saved profile, after which its flag is cleared. The data is
        // saved back even when no tip was shown.
        gameobjects.player_data this_data = gameobjects.player_data.load_player_data();
        if(this_armobject.arm_type == gameobjects.arm_types.boomerang_blade && this_data.is_new_player_boomerang_blade)
        {
            this_data.is_new_player_boomerang_blade = false;
            datatransf_script.can_close_tips_plan_display("旋刃在摇杆内圈时可以调整方向而不攻击，在摇杆外圈时会直接发射出去。如果太近投掷(飞行时间不超过0.2s)会造成很低的伤害(0.5倍伤害)\n幸好这个武器不用配件就能升级，只需要积攒杀戮之力就好啦(旋刃武器使用杀戮之力进行升级，只要杀戮之心(右上角第三个)亮起就可以进行升级了)", "生前的回忆");
        }else if (this_armobject.arm_type == gameobjects.arm_types.magic_stone && this_data.is_new_player_magic_stone)
        {
            this_data.is_new_player_magic_stone = false;
            datatransf_script.can_close_tips_plan_display("灵石在内圈时可以调整方向而不攻击，在摇杆外圈时会发射灵力。好像一次性使用光灵石的灵力会导致暂时性的灵力空缺。(3s后才会开始回复灵力)", "生前的回忆");

        }
        gameobjects.player_data.save_player_data(this_data);
    }

    //特殊武器攻击逻辑
    //一些特殊武器专用的
    void special_attack_run()
    {
        ///甩刀的判定
        if (GameObject.Find("player").GetComponent<player_s>().this_player.id == 7)
        {
            if (GameObject.Find("player").GetComponent<skill>().arm_right3)
            {
                badaozhan_timer += 1;
            }
        }


        //阴阳道的加攻速
        if (this_armobject.id == 74 || this_armobject.id == 75)
        {
            if (special_arm_attack_time >= 10)
            {
                special_arm_attack_time -= 10;
                if (this_armobject.id == 74)
                {
                    is_yin = true;
                }
                else
                {
                    is_yang = true;
                }
            }
        }


    }

    ///技能与武器绑定
    public void deskill_()
    {
        //万花筒铁杖
        if (this_armobject.small_arm_type == gameobjects.small_arm_types.cane)
        {
            if (wanhua_arm_left1)
            {
                if (wanhua_arm_left1_num == 0)
                {
                    this_zengyi.attack += 0.1f;
                    wanhua_arm_left1_num += 1;
                }
            }
        }
        //万花筒花枝
        if (this_armobject.small_arm_type == gameobjects.small_arm_types.flower)
        {
            if (wanhua_arm_right1)
            {
                if (wanhua_arm_right1_num == 0)
                {
                    this_zengyi.ballspeed += 0.2f;
                    wanhua_arm_right1_num += 1;
                }
            }
        }
    }

    ///移除配饰附魔组件
    public void remove_arm_accessory_in_update(int a_index)
    {
        // A slot index of 1 means slot 1, and any other value means slot 2. Ids with no case only
        // clear the slot. Because the slot becomes 0, a second call on the same slot subtracts
        // nothing.
        int remove_accessory_id;
        if (a_index == 1)
        {
            remove_accessory_id = accessory1;
        }
        else
        {
            remove_accessory_id = accessory2;
        }
        switch (remove_accessory_id)
        {

            case 1:
                this_zengyi.ballspeed -= 0.1f;
                break;
            case 2:
                this_zengyi.poison -= 1;
                break;
            case 3:
                this_zengyi.attack -= 0.1f;
                break;
            case 4:
                this_zengyi.attackspeed -= 0.1f;
                break;
            case 6:
                crit_probability -= 0.05f;
                break;
            case 7:
                this_zengyi.get_blood -= 0.03f;
                break;
        }
        if (a_index == 1)
        {
            accessory1 = 0;
        }
        else
        {
            accessory2 = 0;
        }
    }

}
