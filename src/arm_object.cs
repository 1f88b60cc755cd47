/*
 * Defines a weapon asset and the static routines that turn one attack into spawned projectiles.
 * Each ranged routine clones the weapon's launcher prefab at the given spawn point and aims it. On
 * Android the aim comes from the joystick, on Windows from the mouse. The routine then copies
 * damage, speed, crit, buff flags and element onto the clone's launcher component, scaled by the
 * armzengyi bonus. State is shared through scene objects found by name ("arm", "player"): the
 * ranged routines spend the arm component's fire_attack_num to turn shots to fire, and the bow
 * keeps its charge time and aim on this asset between calls. The crossbow fires its burst over
 * time from a coroutine run on the arm component.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using gameobjects;

/// <summary>
/// Each asset made from this menu entry is one weapon definition whose fields the attack routines
/// below read.
/// </summary>
[CreateAssetMenu(fileName ="新武器",menuName ="自定义/新武器")]
public class arm_object : ScriptableObject//定义武器对象
{
    [Header("基础属性")]
    public GameObject arm_gameobject;
    /// <summary>
    /// Prefab cloned for every projectile; it needs a launcher component and a SpriteRenderer, and
    /// bow_attack also recolours its first two children.
    /// </summary>
    public GameObject launcher_gameobject;
    /// <summary>
    /// Handed on to the projectile only by bow_attack.
    /// </summary>
    public GameObject launcher_effect;
    public Sprite image;
    [TextArea]
    public String infomation;
    public int id;
    public String arm_name;
    public ranks rank;
    public arm_types arm_type;
    public small_arm_types small_arm_type;
    /// <summary>
    /// Base damage before the armzengyi scaling applied by every ranged routine.
    /// </summary>
    public float attack;
    public float attackspeed;
    /// <summary>
    /// Base projectile speed, scaled the same way as attack.
    /// </summary>
    public float ballspeed;
    public float duringtime;
    /// <summary>
    /// Ammo taken from the arm's now_launcher_count per magic stone shot, tripled when the player's
    /// arm_left4 skill is on.
    /// </summary>
    public int launcher_remove_count = 1;
    public float launcher_recovery_speed = 2;
    public elements element;
    public arm_object[] next_arms;
    [TextArea]
    public String update_text;

    /// <summary>
    /// 武刃武器变量
    /// </summary>
    [Header("武刃武器变量")]
    public float fast_sword_attack_combo1 = 0.6f;
    public float fast_sword_attack_combo2 = 0.5f;
    public float fast_sword_attack_combo3 = 0.7f;
    /// <summary>
    /// 弓武器变量
    /// </summary>
    [Header("弓武器变量")]
    public float storage_power_time;
    /// <summary>
    /// Last aim seen while charging; the arrow flies along it after release, when the stick itself
    /// reads zero.
    /// </summary>
    public Vector2 last_handle_direction;
    /// <summary>
    /// 灵石武器变量
    /// </summary>
    [Header("灵石武器变量")]
    public float launcher_count;
    /// <summary>
    /// 音效
    /// </summary>
    [Header("音效")]
    public AudioClip attack_audio_clip;
    /// <summary>
    /// buff属性
    /// </summary>
    [Header("buff属性")]
    public int poison = 0;
    public bool unstrong = false;
    public bool burn = false;
    public bool slow = false;
    public bool palsy = false;
    public bool shackles = false;
    public bool parasitic = false;
    public bool bleed = false;

    /// <summary>
    /// Fires attack_times projectiles at once along one aim, spaced 0.64 units apart across the aim
    /// line to form a parallel volley. An odd total puts shot 1 on the line and alternates later
    /// shots above and below; an even total shifts everything by half a step so no shot sits on the
    /// line. For 3 shots the offsets are 0, -0.64, +0.64; for 2 they are +0.32, -0.32.
    /// </summary>
    public static void magic_plant_attack(arm_object this_armobject, GameObject launcher_create_point, armzengyi this_zengyi, Joystick handle, float crit, float crit_probability, int attack_times)
    {
        // times runs from 1 to attack_times inclusive, so a count of 0 or less fires nothing.
        for (int times = 1; times < attack_times + 1; times++)
        {
            // The clip comes from the arm component's current weapon rather than this_armobject,
            // and it is restarted once per shot.
            GameObject.Find("arm").GetComponent<AudioSource>().clip = GameObject.Find("arm").GetComponent<arm>().this_armobject.attack_audio_clip;
            GameObject.Find("arm").GetComponent<AudioSource>().Play();
            GameObject launcher_object;
            launcher launcher_script;      
            // Parity of the whole volley, not of this shot, picks the layout.
            if (attack_times % 2 == 1)
            {
                launcher_object = UnityEngine.Object.Instantiate(this_armobject.launcher_gameobject, launcher_create_point.transform.position, Quaternion.identity);
                launcher_script = launcher_object.GetComponent<launcher>();
                float angle = get_arm_launcher_angle_platform( handle);
                launcher_object.transform.eulerAngles = new Vector3(0, 0, angle);
                launcher_script.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), angle);
                if (times % 2 == 1)
                {
                    // (times - 1) / 2 is integer division before the multiply, so shots 1 and 3
                    // get steps 0 and 1, giving offsets 0 and 0.64.
                    launcher_object.transform.Translate(0, (times - 1) / 2 * 0.64f, 0, Space.Self);
                }
                else
                {
                    // Even shots go below the line: shot 2 at -0.64, shot 4 at -1.28.
                    launcher_object.transform.Translate(0, -(times / 2 * 0.64f), 0, Space.Self);
                }
            }
            else
            {
                launcher_object = UnityEngine.Object.Instantiate(this_armobject.launcher_gameobject, launcher_create_point.transform.position, Quaternion.identity);
                launcher_script = launcher_object.GetComponent<launcher>();
                // Aims as the odd branch does: the joystick on Android, the mouse on Windows.
                float angle = get_arm_launcher_angle_platform(handle);
                launcher_object.transform.eulerAngles = new Vector3(0, 0, angle);
                launcher_script.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), angle);
                if (times % 2 == 1)
                {
                    // With an even count, shot 1 sits half a step (0.32) above the line. Later odd
                    // shots add 0.64 per pair. For example, shot 3 gets 2/2*0.64+0.32 = 0.96, so
                    // it lands 0.64 beyond shot 1.
                    launcher_object.transform.Translate(0, (times - 1) / 2 * 0.64f + 0.32f, 0, Space.Self);
                }
                else
                {
                    // Even shots mirror the odd ones below the line: shot 2 at -0.32, shot 4 at
                    // -0.96.
                    launcher_object.transform.Translate(0, -((times - 2) / 2 * 0.64f + 0.32f), 0, Space.Self);
                }
            }
            launcher_script.this_launcher.attacker = GameObject.Find("player");
            // Damage and speed are the base value times one plus the bonus fraction: attack 10
            // with a zengyi attack of 0.2 gives 10 + 0.2*10 = 12.
            launcher_script.this_launcher.attack = this_armobject.attack + this_zengyi.attack * this_armobject.attack;
            launcher_script.this_launcher.speed = this_armobject.ballspeed + this_zengyi.ballspeed * this_armobject.ballspeed;
            launcher_script.this_launcher.id = this_armobject.id;
            launcher_script.this_launcher.get_blood = this_zengyi.get_blood;
            launcher_script.this_launcher.this_extra_attack = GameObject.Find("player").GetComponent<player_s>().this_extra_attack;
            launcher_script.this_launcher.duringtime = this_armobject.duringtime;
            launcher_script.this_launcher.launcherform = launcher_form.player;
            launcher_script.this_launcher.crit = crit;
            launcher_script.this_launcher.crit_probability = crit_probability;
            // Gives the projectile the same material as the player's sprite.
            launcher_object.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;

            // Poison is written only when weapon and bonus levels sum to nonzero; otherwise the
            // prefab's own value stays.
            if (this_armobject.poison + this_zengyi.poison != 0)
            {
                launcher_script.this_launcher.poison = this_armobject.poison + this_zengyi.poison;
            }
            // Each flag is only ever set to true, so a false weapon flag leaves whatever the
            // prefab holds.
            if (this_armobject.burn)
            {
                launcher_script.this_launcher.burn = true;
            }
            if (this_armobject.slow)
            {
                launcher_script.this_launcher.slow = true;
            }
            if (this_armobject.unstrong)
            {
                launcher_script.this_launcher.unstrong = true;
            }
            if (this_armobject.palsy)
            {
                launcher_script.this_launcher.palsy = true;
            }
            if (this_armobject.shackles)
            {
                launcher_script.this_launcher.shackles = true;
            }
            if (this_armobject.parasitic)
            {
                launcher_script.this_launcher.parasitic = true;
            }
            if (this_armobject.bleed)
            {
                launcher_script.this_launcher.bleed = true;
            }

            launcher_script.this_launcher.element = this_armobject.element;
            // While the arm holds fire charges, a non-fire shot becomes fire and spends one
            // charge; shots already fire keep it. With 1 charge and a 3-shot volley, only the
            // first shot turns to fire.
            if (GameObject.Find("arm").GetComponent<arm>().fire_attack_num > 0)
            {
                if (launcher_script.this_launcher.element != elements.fire)
                {
                    launcher_script.this_launcher.element = elements.fire;
                    GameObject.Find("arm").GetComponent<arm>().fire_attack_num -= 1;
                }
            }
        }
    }

    /// <summary>
    /// 弩攻击设置
    /// </summary>
    /// <param name="this_armobject"></param>
    /// <param name="this_zengyi"></param>
    /// <param name="handle"></param>
    public static void crossbow_attack(arm_object this_armobject, GameObject launcher_create_point, armzengyi this_zengyi, Joystick handle, float crit, float crit_probability, int continue_attack_time,GameObject arm_,player_s play_s_script)
    {
        // If the arm's shenji_extra_attacktimes_probability is p > 0, a roll below p adds one shot
        // to the burst, so p = 0.1 adds a shot about one time in ten.
        if(GameObject.Find("arm").GetComponent<arm>().shenji_extra_attacktimes_probability>0)
        {
            if (UnityEngine.Random.Range(0f, 1f) < GameObject.Find("arm").GetComponent<arm>().shenji_extra_attacktimes_probability)
            {
                continue_attack_time++;
            }
        }
        // The coroutine runs on arm_'s arm component, so it ends if that object is deactivated or
        // destroyed. Shots come 0.35/3, about 0.117 s, apart.
        arm_.GetComponent<arm>().StartCoroutine(continues_attack(continue_attack_time, handle, 0.35f / 3, this_armobject, launcher_create_point,this_zengyi,handle,crit,crit_probability, play_s_script));
    }
    /// <summary>
    /// Fires one crossbow bolt per loop and waits attack_seconds after each, the last included. The
    /// aim is read only on the first shot, so every bolt of a burst flies the same way even if the
    /// stick moves.
    /// </summary>
    static IEnumerator continues_attack(int attack_times,Joystick handler,float attack_seconds, arm_object this_armobject, GameObject launcher_create_point, armzengyi this_zengyi, Joystick handle, float crit, float crit_probability, player_s play_s_script)
    {
        float angle = 0;
        for(int shot=0;shot<attack_times;shot++)
        {
            GameObject.Find("arm").GetComponent<AudioSource>().clip = GameObject.Find("arm").GetComponent<arm>().this_armobject.attack_audio_clip;
            GameObject.Find("arm").GetComponent<AudioSource>().Play();
            GameObject launcher_object = UnityEngine.Object.Instantiate(this_armobject.launcher_gameobject, launcher_create_point.transform.position, Quaternion.identity);
            launcher launcher_script = launcher_object.GetComponent<launcher>();               

            if (shot==0)
            {
                angle = get_arm_launcher_angle_platform(handle);                
            }
            launcher_object.transform.eulerAngles = new Vector3(0, 0, angle);
            launcher_script.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), angle);

            launcher_script.this_launcher.attacker = GameObject.Find("player");
            launcher_script.this_launcher.attack = this_armobject.attack + this_zengyi.attack * this_armobject.attack;
            launcher_script.this_launcher.speed = this_armobject.ballspeed + this_zengyi.ballspeed * this_armobject.ballspeed;
            launcher_script.this_launcher.id = this_armobject.id;
            launcher_script.this_launcher.this_extra_attack = GameObject.Find("player").GetComponent<player_s>().this_extra_attack;
            launcher_script.this_launcher.get_blood = this_zengyi.get_blood;
            launcher_script.this_launcher.duringtime = this_armobject.duringtime;
            launcher_script.this_launcher.launcherform = launcher_form.player;
            launcher_script.this_launcher.crit = crit;
            launcher_script.this_launcher.crit_probability = crit_probability;

            launcher_object.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;

            // Player id 3 with arm_right4 raises each bolt's element_buff_probability by 0.1 above
            // the prefab value.
            if (play_s_script.id == 3 && play_s_script.gameObject.GetComponent<skill>().arm_right4)
            {
                launcher_script.this_launcher.element_buff_probability += 0.1f;
            }
            // With arm_right5 each bolt gains gang_air / 10 damage, cast to int so the fraction
            // drops, then spends 5 gang_air. At 47 the bolt gets +4 and leaves 42, the next gets
            // +4 and leaves 37.
            if (play_s_script.id == 3 && play_s_script.gameObject.GetComponent<skill>().arm_right5)
            {
                launcher_script.this_launcher.attack += (int)(play_s_script.this_player.gang_air / 10);
                play_s_script.this_player.gang_air -= 5;
            }

            if (this_armobject.poison + this_zengyi.poison != 0)
            {
                launcher_script.this_launcher.poison = this_armobject.poison + this_zengyi.poison;
            }
            if (this_armobject.burn)
            {
                launcher_script.this_launcher.burn = true;
            }
            if (this_armobject.slow)
            {
                launcher_script.this_launcher.slow = true;
            }
            if (this_armobject.unstrong)
            {
                launcher_script.this_launcher.unstrong = true;
            }
            if (this_armobject.palsy)
            {
                launcher_script.this_launcher.palsy = true;
            }
            if (this_armobject.shackles)
            {
                launcher_script.this_launcher.shackles = true;
            }
            if (this_armobject.parasitic)
            {
                launcher_script.this_launcher.parasitic = true;
            }
            if (this_armobject.bleed)
            {
                launcher_script.this_launcher.bleed = true;
            }

            launcher_script.this_launcher.element = this_armobject.element;
            if (GameObject.Find("arm").GetComponent<arm>().fire_attack_num > 0)
            {
                if (launcher_script.this_launcher.element != elements.fire)
                {
                    launcher_script.this_launcher.element = elements.fire;
                    GameObject.Find("arm").GetComponent<arm>().fire_attack_num -= 1;
                }
            }
            yield return new WaitForSeconds(attack_seconds);
        }
        
    }
    /// <summary>
    /// 弓攻击设置
    /// </summary>
    /// <param name="this_armobject">武器对象</param>
    /// <param name="this_zengyi">武器增益</param>
    /// <param name="handle">传入搇杆</param>
    public static void bow_attack(arm_object this_armobject,GameObject launcher_create_point, armzengyi this_zengyi, Joystick handle,float crit,float crit_probability, float storage_attack)
    {
        // Meant to be called repeatedly. Each call while the stick is tilted (Android) or the left
        // mouse button is held (Windows) adds 0.02 to the charge and records the aim. A call made
        // while the input is released fires one arrow whose power depends on the charge, then
        // resets the charge and the arm's attackspeed_time. On any other platform nothing charges
        // or fires.
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            if (Mathf.Abs(handle.Vertical)+Mathf.Abs(handle.Horizontal)>0)
            {
                this_armobject.storage_power_time += 0.02f;
                this_armobject.last_handle_direction = handle.Direction;
            }
        }
        else if (UnityEngine.Application.platform == RuntimePlatform.WindowsEditor || UnityEngine.Application.platform == RuntimePlatform.WindowsPlayer)
        {
            if (Input.GetMouseButton(0))
            {
                this_armobject.storage_power_time += 0.02f;
                // On Windows the aim is the world-space vector from the arm to the mouse.
                this_armobject.last_handle_direction = (Vector2)(Camera.main.ScreenToWorldPoint(Input.mousePosition) - GameObject.Find("arm").transform.position);
            }
        }
        bool if_attack = false;
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            // On Android the stick counts as released when its axis magnitudes sum below 0.01.
            if (Mathf.Abs(handle.Vertical) + Mathf.Abs(handle.Horizontal) < 0.01)
            {
                if_attack = true;
            }
        }
        else if (UnityEngine.Application.platform == RuntimePlatform.WindowsEditor || UnityEngine.Application.platform == RuntimePlatform.WindowsPlayer)
        {
            if (!Input.GetMouseButton(0))
            {
                if_attack = true;
            }
        }

        if (if_attack)
        {
            GameObject.Find("arm").GetComponent<AudioSource>().clip = GameObject.Find("arm").GetComponent<arm>().this_armobject.attack_audio_clip;
            GameObject.Find("arm").GetComponent<AudioSource>().Play();
            GameObject launcher_object = UnityEngine.Object.Instantiate(this_armobject.launcher_gameobject, launcher_create_point.transform.position, Quaternion.identity);
            launcher launcher_script = launcher_object.GetComponent<launcher>();
            launcher_object.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;
            // The first two children are recoloured too, so the prefab needs at least two children
            // with SpriteRenderers.
            launcher_object.transform.GetChild(0).GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;
            launcher_object.transform.GetChild(1).GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;
            float angle = get_arm_launcher_angle(this_armobject.last_handle_direction);
            // The player's reverse toggle turns the arrow to fire the opposite way.
            if (GameObject.Find("player").GetComponent<player_s>().reverse_bow_toggle.isOn)
            {
                angle += 180;
            }
            launcher_object.transform.eulerAngles = new Vector3(0, 0, angle);
            launcher_script.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), angle);
            launcher_script.this_launcher.attacker = GameObject.Find("player");
            // Charge tiers, highest first: over 1.25 multiplies damage by 1 + 3*storage_attack,
            // over 1 by 1 + 2*storage_attack, over 0.75 by 1 + storage_attack, over 0.5 by 1, over
            // 0.25 by 0.5, below 0.25 by 0.25. Speed uses the same factor (0.9 and 0.8 in the two
            // lowest tiers) times 1.5. Example: base damage 12, storage_attack 0.1, 66 charging
            // calls give 1.32, so damage is 12*1.3 = 15.6.
            if (this_armobject.storage_power_time > 1.25f)
            {
                launcher_script.this_launcher.attack = (this_armobject.attack + this_zengyi.attack * this_armobject.attack) * (1f + 3f * storage_attack);
                launcher_script.this_launcher.speed = (this_armobject.ballspeed + this_zengyi.ballspeed * this_armobject.ballspeed) * (1f + 3f * storage_attack) * 1.5f;
            }
            else if (this_armobject.storage_power_time > 1f)
            {
                launcher_script.this_launcher.attack = (this_armobject.attack + this_zengyi.attack * this_armobject.attack) * (1f + 2f * storage_attack);
                launcher_script.this_launcher.speed = (this_armobject.ballspeed + this_zengyi.ballspeed * this_armobject.ballspeed) * (1f + 2f * storage_attack) * 1.5f;
            }
            else if (this_armobject.storage_power_time > 0.75f)
            {
                launcher_script.this_launcher.attack = (this_armobject.attack + this_zengyi.attack * this_armobject.attack) * (1f + storage_attack);
                launcher_script.this_launcher.speed = (this_armobject.ballspeed + this_zengyi.ballspeed * this_armobject.ballspeed) * (1f + storage_attack) * 1.5f;
            }
            else if (this_armobject.storage_power_time > 0.5f)
            {
                launcher_script.this_launcher.attack = this_armobject.attack + this_zengyi.attack * this_armobject.attack;
                launcher_script.this_launcher.speed = (this_armobject.ballspeed + this_zengyi.ballspeed * this_armobject.ballspeed)*1f*1.5f;
            }
            else if (this_armobject.storage_power_time > 0.25f)
            {
                launcher_script.this_launcher.attack = (this_armobject.attack + this_zengyi.attack * this_armobject.attack)*0.5f;
                launcher_script.this_launcher.speed = (this_armobject.ballspeed + this_zengyi.ballspeed * this_armobject.ballspeed) * 0.9f * 1.5f;
            }
            else if (this_armobject.storage_power_time < 0.25f)
            {
                launcher_script.this_launcher.attack = (this_armobject.attack + this_zengyi.attack * this_armobject.attack) * 0.25f;
                launcher_script.this_launcher.speed = (this_armobject.ballspeed + this_zengyi.ballspeed * this_armobject.ballspeed) * 0.8f * 1.5f;
            }
            launcher_script.this_launcher.launcher_effect = this_armobject.launcher_effect;
            launcher_script.this_launcher.id = this_armobject.id;
            // The weapon with id 4 shoots arrows that pass through walls.
            if (this_armobject.id == 4)
            {
                launcher_script.this_launcher.is_through_wall = true;
            }
            launcher_script.this_launcher.get_blood = this_zengyi.get_blood;
            launcher_script.this_launcher.duringtime = this_armobject.duringtime;
            launcher_script.this_launcher.launcherform = launcher_form.player;
            launcher_script.this_launcher.crit = crit;
            launcher_script.this_launcher.this_extra_attack = GameObject.Find("player").GetComponent<player_s>().this_extra_attack;
            launcher_script.this_launcher.crit_probability = crit_probability;
           
            if (this_armobject.poison + this_zengyi.poison != 0)
            {
                launcher_script.this_launcher.poison = this_armobject.poison + this_zengyi.poison;
            }
            // With the arm's fengu_player_right5, a weapon poison under 2 is raised to 2 plus the
            // bonus poison, overriding the sum set just above.
            if (GameObject.Find("arm").GetComponent<arm>().fengu_player_right5 && this_armobject.poison < 2)
            {
                launcher_script.this_launcher.poison = 2 + this_zengyi.poison;
            }
            if (this_armobject.burn)
            {
                launcher_script.this_launcher.burn = true;
            }
            if (this_armobject.slow)
            {
                launcher_script.this_launcher.slow = true;
            }
            if (this_armobject.unstrong)
            {
                launcher_script.this_launcher.unstrong = true;
            }
            if (this_armobject.palsy)
            {
                launcher_script.this_launcher.palsy = true;
            }
            if (this_armobject.shackles)
            {
                launcher_script.this_launcher.shackles = true;
            }
            if (this_armobject.parasitic)
            {
                launcher_script.this_launcher.parasitic = true;
            }
            if (this_armobject.bleed)
            {
                launcher_script.this_launcher.bleed = true;
            }

            launcher_script.this_launcher.element = this_armobject.element;
            if (GameObject.Find("arm").GetComponent<arm>().fire_attack_num > 0)
            {
                if (launcher_script.this_launcher.element != elements.fire)
                {
                    launcher_script.this_launcher.element = elements.fire;
                    GameObject.Find("arm").GetComponent<arm>().fire_attack_num -= 1;
                }
            }
            // The player's skill_bool forces fire after the charge check, so a fire charge may
            // already have been spent on this arrow.
            if(GameObject.Find("player").GetComponent<skill>().skill_bool)
            {
                launcher_script.this_launcher.element = elements.fire;
            }
            GameObject.Find("arm").GetComponent<arm>().attackspeed_time = 0;
            this_armobject.storage_power_time = 0;
 
        }
    }

    /// <summary>
    /// 斧攻击设置
    /// </summary>
    /// <param name="axe_animation">斧模型的动画</param>
    public static void axe_attack(UnityEngine.Animator axe_animation)
    {
        // Only plays the sound and sets the animator's attack bool; no damage is dealt here, and
        // this routine never sets the bool back to false.
        GameObject.Find("arm").GetComponent<AudioSource>().clip = GameObject.Find("arm").GetComponent<arm>().this_armobject.attack_audio_clip;
        GameObject.Find("arm").GetComponent<AudioSource>().Play();
        axe_animation.SetBool("attack", true);
    }

    /// <summary>
    /// Fires a single stone, spending launcher_remove_count from this_arm.now_launcher_count. With
    /// arm_left4 on, it spends three times that count and the stone deals double damage.
    /// </summary>
    public static void magic_stone_attack(arm_object this_armobject, GameObject launcher_create_point, armzengyi this_zengyi, Joystick handle, float crit, float crit_probability,arm this_arm)
    {
        if (GameObject.Find("player").GetComponent<skill>().arm_left4)
        {
            this_arm.now_launcher_count -= this_armobject.launcher_remove_count*3;
        }
        else
        {
            this_arm.now_launcher_count -= this_armobject.launcher_remove_count;
        }
        GameObject launcher_object = UnityEngine.Object.Instantiate(this_armobject.launcher_gameobject, launcher_create_point.transform.position, Quaternion.identity);
        launcher launcher_script = launcher_object.GetComponent<launcher>();
        float angle = get_arm_launcher_angle_platform(handle);        
        launcher_object.transform.eulerAngles = new Vector3(0, 0, angle);
        launcher_script.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), angle);
        launcher_object.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;
        launcher_script.this_launcher.attacker = GameObject.Find("player");
        launcher_script.this_launcher.attack = this_armobject.attack + this_zengyi.attack * this_armobject.attack;
        if (GameObject.Find("player").GetComponent<skill>().arm_left4)
        {
            launcher_script.this_launcher.attack = launcher_script.this_launcher.attack * 2;
        }
        launcher_script.this_launcher.speed = this_armobject.ballspeed + this_zengyi.ballspeed * this_armobject.ballspeed;
        launcher_script.this_launcher.id = this_armobject.id;
        // Weapons with id 74 or 75 count each shot in the arm's special_arm_attack_time.
        if (this_armobject.id == 74 || this_armobject.id == 75)
        {
            this_arm.special_arm_attack_time += 1;
        }
        launcher_script.this_launcher.get_blood = this_zengyi.get_blood;
        launcher_script.this_launcher.duringtime = this_armobject.duringtime;
        launcher_script.this_launcher.launcherform = launcher_form.player;
        launcher_script.this_launcher.crit = crit;
        launcher_script.this_launcher.this_extra_attack = GameObject.Find("player").GetComponent<player_s>().this_extra_attack;
        launcher_script.this_launcher.crit_probability = crit_probability;
        if (this_armobject.poison + this_zengyi.poison != 0)
        {
            launcher_script.this_launcher.poison = this_armobject.poison + this_zengyi.poison;
        }
        if (this_armobject.burn)
        {
            launcher_script.this_launcher.burn = true;
        }
        if (this_armobject.slow)
        {
            launcher_script.this_launcher.slow = true;
        }
        if (this_armobject.unstrong)
        {
            launcher_script.this_launcher.unstrong = true;
        }
        if (this_armobject.palsy)
        {
            launcher_script.this_launcher.palsy = true;
        }
        if (this_armobject.shackles)
        {
            launcher_script.this_launcher.shackles = true;
        }
        if (this_armobject.parasitic)
        {
            launcher_script.this_launcher.parasitic = true;
        }
        if (this_armobject.bleed)
        {
            launcher_script.this_launcher.bleed = true;
        }

        launcher_script.this_launcher.element = this_armobject.element;
        // is_yang and is_yin are one-shot flags this stone consumes: yang doubles damage again,
        // yin adds paralysis, and either draws the stone at double scale. With arm_left4 and yang
        // together, damage is four times the scaled base.
        if (this_arm.is_yang)
        {
            this_arm.is_yang = false;
            launcher_script.this_launcher.attack *= 2;
            launcher_script.gameObject.transform.localScale = new Vector3(2, 2, 2);
        }
        if (this_arm.is_yin)
        {
            this_arm.is_yin = false;
            launcher_script.this_launcher.palsy = true;
            launcher_script.gameObject.transform.localScale = new Vector3(2, 2, 2);
        }
        // Same fire-charge rule as the other routines, read from this_arm rather than a lookup by
        // name.
        if (this_arm.fire_attack_num > 0)
        {
            if (launcher_script.this_launcher.element!=elements.fire)
            {
                launcher_script.this_launcher.element = elements.fire;
                this_arm.fire_attack_num -= 1;
            }
        }
    }

    /// <summary>
    /// Returns the aim as a signed angle in degrees from +x, in the range -180 to 180.
    /// Vector2.Angle gives only 0 to 180, so the sign is taken from y: a downward aim (0, -1) gives
    /// 90, flipped to -90. Any platform other than Android and Windows leaves the angle at 0.
    /// </summary>
    public static float get_arm_launcher_angle_platform(Joystick handle)
    {
        float angle = 0;
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            angle = Vector2.Angle(handle.Direction, Vector2.right);
            if (handle.Direction.y < 0)
            {
                angle = -angle;
            }
        }
        else if (UnityEngine.Application.platform == RuntimePlatform.WindowsEditor || UnityEngine.Application.platform == RuntimePlatform.WindowsPlayer)
        {
            angle = Vector2.Angle((Vector2)(Camera.main.ScreenToWorldPoint(Input.mousePosition) - GameObject.Find("arm").transform.position), Vector2.right);
            if ((Camera.main.ScreenToWorldPoint(Input.mousePosition) - GameObject.Find("arm").transform.position).y < 0)
            {
                angle = -angle;
            }
        }
        return angle;
    }

    /// <summary>
    /// Same signed-angle rule as above, for a stored direction instead of live input.
    /// </summary>
    public static float get_arm_launcher_angle(Vector2 dir)
    {
        float angle = Vector2.Angle(dir, Vector2.right);
        if (dir.y < 0)
        {
            angle = -angle;
        }
        return angle;
    }
}
