/*
 * Drives a thrown returning blade. Each physics step moves it outward along fly_direction (or
 * toward the first enemy found, for ids 62–64) and spins it. After half its lifetime, or on a
 * contact that does not pierce, it switches to a return flight toward the player. On arrival a
 * spawned copy is destroyed, while the main blade is parented back to the arm with all per-throw
 * state cleared. While it flies, each enemy contact applies damage scaled by skill flags, crit and
 * shields, then adds launchers, buffs, lifesteal and knockback, reading weapon stats, bonuses and
 * skill flags through the arm and player components found in Start.
 */
using UnityEngine;

public class boomerang_blade_object : MonoBehaviour
{
    /// <summary>
    /// Found by object name in Start; every step and every hit reads the weapon stats
    /// (this_armobject) and bonuses (this_zengyi) through it.
    /// </summary>
    arm arm_script;
    player_s play_s_script;
    [Header("旋刃武器参数")]
    public bool boomerang_blade_is_fly;
    /// <summary>
    /// Outward flight seconds, +0.02 per step, compared with half the total lifetime; reset on
    /// catch.
    /// </summary>
    float boomerang_blade_fly_time;
    /// <summary>
    /// Return phase flag; set by the timeout or by a contact that does not pierce, and cleared on
    /// catch.
    /// </summary>
    bool boomerang_blade_back;
    /// <summary>
    /// Not normalized here; movement divides each part by |x|+|y|.
    /// </summary>
    public Vector2 fly_direction = new Vector2(0,0);
    /// <summary>
    /// Marks a copy spawned by another blade: it never spawns copies itself and is destroyed
    /// instead of being caught.
    /// </summary>
    public bool is_derivative;
    int phantom_num;
    public bool is_use_phantom = true;
    /// <summary>
    /// Seconds since the throw, advanced only in creat_phantom, so it stays 0 for blades with
    /// is_use_phantom false.
    /// </summary>
    float all_fly_time;
    public float attack;
    public float duringtime;
    int attack_enemy_num;
    /// <summary>
    /// True during roughly the first 0.2 s of a throw; such hits deal reduced damage and leave the
    /// enemy unmarked.
    /// </summary>
    bool is_near_attack;
    /// <summary>
    /// Enemies the outward blade may still pass through; each enemy hit uses one, and at 0 the next
    /// enemy hit turns it back.
    /// </summary>
    public int through_enemy;
    /// <summary>
    /// Homing target for ids 62–64, kept until that object is destroyed.
    /// </summary>
    GameObject enemy_target;
    /// <summary>
    /// Step counter for arm_right4 bursts, reset on catch.
    /// </summary>
    int boomerang_blade_about_arm_right4_times;
    // Start is called before the first frame update
    void Start()
    {
        // Looked up by name, so the scene needs objects named exactly arm and player.
        arm_script = GameObject.Find("arm").GetComponent<arm>();
        play_s_script = GameObject.Find("player").GetComponent<player_s>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        boomerang_blade_fly();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Own weapon, player and door colliders are ignored entirely.
        if (collision.CompareTag("arm_ob") || collision.CompareTag("Player")
            || collision.name.Contains("player_coll") || collision.CompareTag("pass_door") || collision.CompareTag("iron_door"))
        { return; }
        // Any tag in the shared no-collision list is also ignored.
        foreach (var item in gameobjects.launcherclass.no_collision_tag_list)
        {
            if (collision.CompareTag(item))
            { return; }
        }
        // Enemy projectiles are destroyed only while skill_right2 is active on a skill throw,
        // otherwise ignored; after a destroy the code falls through, so an outward blade then
        // turns back as on any non-enemy contact.
        if (collision.CompareTag("launcher"))
        {
            if (GameObject.Find("player").GetComponent<skill>().skill_right2  && GameObject.Find("arm").GetComponent<arm>().boomerang_blade_is_skill)
            {
                Destroy(collision.gameObject);
            }
            else
            {
                return;
            }
        }

        // Turn-back rules apply only on the outward leg, and while skill_left5 is active on a
        // skill throw the blade never turns back on contact. Example: through_enemy 2 passes two
        // enemies and returns on the third; walls and other non-enemy colliders end the outward
        // flight at once.
        if(boomerang_blade_is_fly && boomerang_blade_back == false)
        {
            if (!(play_s_script.GetComponent<skill>().skill_left5 && GameObject.Find("arm").GetComponent<arm>().boomerang_blade_is_skill))
            {
                if (collision.CompareTag("Enemy"))
                {
                    // Ids 62–64 never pierce: the first enemy ends the outward leg.
                    if (arm_script.this_armobject.id == 62 || arm_script.this_armobject.id == 63 || arm_script.this_armobject.id == 64)
                    {
                        through_enemy = 0;
                    }
                    if (through_enemy > 0)
                    {
                        through_enemy -= 1;
                    }
                    else
                    {
                        boomerang_blade_back = true;
                    }
                }
                else
                {
                    boomerang_blade_back = true;
                }
            }
        }
        // Damage applies on both legs, including the return flight.
        if (collision.CompareTag("Enemy") && boomerang_blade_is_fly)
        {
            arm_object this_armobject = arm_script.this_armobject;
            // Enemy data comes from the parent so child colliders count; the hit stops before any
            // effect when the enemy is invincible or its deboomerang_blade_attack flag is set.
            gameobjects.enemyclass this_enemy = collision.GetComponentInParent<enemy>().this_enemy;
            // Each hit starts from the blade's attack; the multipliers below apply to this hit only.
            float attack = this.attack;
            //陷阱无敌
            if (this_enemy.invincible || collision.GetComponentInParent<enemy>().deboomerang_blade_attack == true)
            { return; }
            int poison_num;

            // Example: kill_power 57 gives (57 - 7) / 10 = 5 and a 1.4x multiplier; kill_power 130
            // gives 13, capped at 10 for 1.8x.
            if (play_s_script.GetComponent<skill>().arm_right5)
            {
                int add_power = (play_s_script.kill_power - play_s_script.kill_power % 10) / 10;
                if(add_power >= 11 )
                {
                    add_power = 10;
                }
                attack *= (1 + 0.08f * add_power);
            }


            // Near hits deal half (0.6 with arm_right1) and do not set the flag; only a far hit
            // marks the enemy, so later hits on it return early while the flag stays true.
            if (is_near_attack)
            {
                if (play_s_script.GetComponent<skill>().arm_right1)
                {
                    attack *= 0.6f;
                }
                else
                {
                    attack *= 0.5f;
                }
            }
            else
            {
                collision.GetComponentInParent<enemy>().deboomerang_blade_attack = true;
            }
            // Crit applies only to physical weapons with a nonzero chance, multiplying by the
            // arm's crit value.
            if(arm_script.crit_probability != 0 && this_armobject.element == gameobjects.elements.physical && UnityEngine.Random.Range(0f,1f) < arm_script.crit_probability)
            {
                attack *= arm_script.crit;
            }
            // Shields are bypassed only when player id 4 has arm_right4.
            if (play_s_script.this_player.id != 4 || (play_s_script.this_player.id == 4 && !play_s_script.GetComponent<skill>().arm_right4))
            {
                attack = gameobjects.shield.shield_removeattack(this_enemy.shield_list, attack, this_armobject.element, gameobjects.launcher_form.player);
            }
            this_enemy.hp -= attack;
            // The on-kill effects below each run only on a skill throw, checked per skill flag.
            if (this_enemy.hp <= 0)
            {
                if (play_s_script.GetComponent<skill>().skill_right3 && GameObject.Find("arm").GetComponent<arm>().boomerang_blade_is_skill)
                {
                    play_s_script.kill_power += 1;
                }
                if (play_s_script.GetComponent<skill>().skill_right1 && GameObject.Find("arm").GetComponent<arm>().boomerang_blade_is_skill)
                {
                    // Example: time 300 and skill_time 200 leave 100, so skill_time becomes 225;
                    // with exactly 25 left it becomes 299, leaving 1; with less than 25 left
                    // nothing changes.
                    int time_left = play_s_script.GetComponent<skill>().this_skill.time - play_s_script.GetComponent<skill>().skill_time;
                    if (time_left > 25)
                    {
                        play_s_script.GetComponent<skill>().skill_time += 25;
                    }
                    else if (time_left == 25)
                    {
                        play_s_script.GetComponent<skill>().skill_time = play_s_script.GetComponent<skill>().this_skill.time - 1;
                    }
                }

                if (play_s_script.GetComponent<skill>().skill_left4 && GameObject.Find("arm").GetComponent<arm>().boomerang_blade_is_skill)
                {
                    // Eight launchers at 45 degree steps around the killed enemy, each dealing a
                    // third of the boosted weapon attack, e.g. attack 30 with a 0.5 bonus gives
                    // (30 + 15) / 3 = 15.
                    for (int j = 0; j < 8; j++)
                    {
                        GameObject this_explode = Instantiate(arm_script.this_armobject.launcher_gameobject, collision.transform.position, Quaternion.identity);

                        launcher this_explode_script = this_explode.GetComponent<launcher>();
                        this_explode.transform.eulerAngles = new Vector3(0, 0, 45 * j);

                        this_explode_script.this_launcher.direction = gameobjects.my_create_function.vector_rotate(new Vector2(1, 0), 45 * j);

                        this_explode_script.this_launcher.attacker = play_s_script.gameObject;
                        this_explode_script.this_launcher.attack = (arm_script.this_armobject.attack + arm_script.this_zengyi.attack * arm_script.this_armobject.attack) / 3f;
                        this_explode_script.this_launcher.speed = (arm_script.this_armobject.ballspeed + arm_script.this_zengyi.ballspeed * arm_script.this_armobject.ballspeed);
                        this_explode_script.this_launcher.id = arm_script.this_armobject.id;
                        this_explode_script.this_launcher.duringtime = arm_script.this_armobject.duringtime;
                        this_explode_script.this_launcher.launcherform = gameobjects.launcher_form.player;

                        this_explode.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;

                    }
                }
            }
            // Hits during this throw; reset to 0 on catch.
            attack_enemy_num += 1;
            // 爆炎技能判定
            if (this_armobject.id == 57 && attack_enemy_num == 1 && !is_near_attack)
            {
                // Weapon 57 drops a bomb only on the first hit of a throw and only for a far hit;
                // the bomb is removed after 0.45 s.
                GameObject this_bomb =  Instantiate(arm_script.baoyan_attack_bomb_perfab, collision.transform.position,Quaternion.identity);
                this_bomb.GetComponent<water>().this_special_map_tag = gameobjects.special_map_tag.baoyan_attack_bomb;
                Destroy(this_bomb, 0.45f);
            }
            // Weapon 54 changes each of six element shields by 0.3 once per enemy, guarded by that
            // enemy's flag.
            if (this_armobject.id == 54 && !collision.GetComponentInParent<enemy>().is_jiancimeigui_addattack)
            {
                collision.GetComponentInParent<enemy>().is_jiancimeigui_addattack = true;
                gameobjects.shield.change_shield(collision.GetComponentInParent<enemy>().this_enemy.shield_list, 0.3f, gameobjects.elements.fire);
                gameobjects.shield.change_shield(collision.GetComponentInParent<enemy>().this_enemy.shield_list, 0.3f, gameobjects.elements.water);
                gameobjects.shield.change_shield(collision.GetComponentInParent<enemy>().this_enemy.shield_list, 0.3f, gameobjects.elements.ice);
                gameobjects.shield.change_shield(collision.GetComponentInParent<enemy>().this_enemy.shield_list, 0.3f, gameobjects.elements.physical);
                gameobjects.shield.change_shield(collision.GetComponentInParent<enemy>().this_enemy.shield_list, 0.3f, gameobjects.elements.thunder);
                gameobjects.shield.change_shield(collision.GetComponentInParent<enemy>().this_enemy.shield_list, 0.3f, gameobjects.elements.wood);
            }
            // 产生衍生旋刃
            if (!is_derivative)
            {
                // Every enemy hit by an original 52 or 53 blade spawns two copies, one with the
                // arm's x direction flipped and one with y flipped.
                if(this_armobject.id == 52 || this_armobject.id == 53)
                {
                    for(int j = 0; j < 2; j++)
                    {
                        // Created as a child so the localPosition below places it 1.6 units above
                        // this blade, then unparented so it flies on its own.
                        GameObject derivative_arm = Instantiate(arm_script.this_armobject.arm_gameobject, transform.position, Quaternion.identity, transform);
                        derivative_arm.GetComponent<boomerang_blade_object>().boomerang_blade_is_fly = true;
                        if (j == 1)
                        {
                            derivative_arm.GetComponent<boomerang_blade_object>().fly_direction = new Vector2(-arm_script.direct_x, arm_script.direct_y);
                        }
                        else
                        {
                            derivative_arm.GetComponent<boomerang_blade_object>().fly_direction = new Vector2(arm_script.direct_x, -arm_script.direct_y);
                        }
                        derivative_arm.GetComponent<boomerang_blade_object>().is_derivative = true;
                        derivative_arm.GetComponent<boomerang_blade_object>().is_use_phantom = false;
                        if(this_armobject.id == 52)
                        {
                            derivative_arm.GetComponent<boomerang_blade_object>().attack = 5;
                        }
                        else
                        {
                            derivative_arm.GetComponent<boomerang_blade_object>().attack = 10;
                        }
                        derivative_arm.GetComponent<boomerang_blade_object>().duringtime = 10;
                        derivative_arm.transform.localPosition = new Vector3(0,1.6f,0);
                        derivative_arm.transform.parent = null;
                    }
                }
            }
            // Thorn damage from the enemy goes to the player and is shown as physical.
            if(this_enemy.attack_to_attacker > 0)
            {
                play_s_script.this_player.hp -= this_enemy.attack_to_attacker;

                launcher.pain_UI(play_s_script.gameObject, this_enemy.attack_to_attacker, gameobjects.elements.physical);
            }
            // Lifesteal uses the final damage after all multipliers and shields.
            GameObject.Find("player").GetComponent<player_s>().this_player.hp += (attack * GameObject.Find("arm").GetComponent<arm>().this_zengyi.get_blood);
            // One poison stack per point; zero or negative adds none.
            poison_num = this_armobject.poison + arm_script.this_zengyi.poison;
            if (poison_num != 0)
            {
                for (int j = 0; j < poison_num; j++)
                {
                    gameobjects.buff.add_buff(this_enemy.buff_list, gameobjects.buff_type.poison);
                }
            }
            if (this_armobject.burn == true)
            {
                gameobjects.buff.add_buff(this_enemy.buff_list, gameobjects.buff_type.burn);
            }
            if (this_armobject.palsy == true)
            {
                gameobjects.buff.add_buff(this_enemy.buff_list, gameobjects.buff_type.palsy);
            }
            if (this_armobject.unstrong == true)
            {
                gameobjects.buff.add_buff(this_enemy.buff_list, gameobjects.buff_type.unstrong);
            }
            if (this_armobject.slow == true)
            {
                gameobjects.buff.add_buff(this_enemy.buff_list, gameobjects.buff_type.slow);
            }
            if (this_armobject.shackles == true)
            {
                gameobjects.buff.add_buff(this_enemy.buff_list, gameobjects.buff_type.shackles);
            }
            if (this_armobject.parasitic == true)
            {
                gameobjects.buff.add_buff(this_enemy.buff_list, gameobjects.buff_type.parasitic);
            }
            if (this_armobject.bleed == true)
            {
                gameobjects.buff.add_buff(this_enemy.buff_list, gameobjects.buff_type.bleed);
            }
            //触发元素buff
            gameobjects.my_create_function.element_buff_detection(collision.gameObject, attack, this_armobject.element, 0.2f);

            //用来触发飘字,会根据元素进行不同的类型的飘字显示
            launcher.pain_UI(this_enemy.creature_gameobject, attack, this_armobject.element);

            // The player's extra attack is applied separately from the blade damage.
            gameobjects.launcherclass.extra_pain(this_enemy.creature_gameobject, play_s_script.this_extra_attack, gameobjects.launcher_form.player);

            //文尾boss不能弹反
            //由于tag不清问题，多设置了对怪物失控类型的判断
            if (this_enemy.can_move_in_game == true && this_enemy.id != 16 && this_enemy.enemy_type != gameobjects.enemy_types.trap)
            {
                // Knockback skips immobile enemies, enemy 16 and traps.
                collision.GetComponentInParent<enemy>().repel(gameobjects.arm_types.boomerang_blade);
            }
            if (this_enemy.is_blink_bool == false)
            {
                this_enemy.is_blink_bool = true;
            }
        }
    }
    /// <summary>
    /// Called once per physics step; the time counters here add 0.02 per call.
    /// </summary>
    void boomerang_blade_fly()
    {
        // Scale is reapplied every step from the size bonus, e.g. model_add 0.5 gives 1.5.
        transform.localScale = new Vector3(1 + arm_script.this_zengyi.model_add, 1 + arm_script.this_zengyi.model_add, 1);
        // Distance per step, e.g. ballspeed 10 with a 0.5 bonus gives 15 * 0.02 = 0.3 units.
        float speed = (arm_script.this_armobject.ballspeed + arm_script.this_zengyi.ballspeed * arm_script.this_armobject.ballspeed) * 0.02f;

        if (boomerang_blade_back)
        {
            //旋转
            transform.Rotate(0, 0, 20);

            boomerang_blade_about_arm_right4();
            if (play_s_script.GetComponent<skill>().arm_right2)
            {
                // Returns at 0.8 of speed, 1.2 with arm_right2 (0.36 units per step in the example
                // above), aiming 0.5 below the player's position.
                transform.position = Vector2.MoveTowards(transform.position, new Vector3(play_s_script.transform.position.x, play_s_script.transform.position.y - 0.5f, play_s_script.transform.position.z), speed * 0.8f * 1.5f);
            }
            else
            {
                transform.position = Vector2.MoveTowards(transform.position, new Vector3(play_s_script.transform.position.x, play_s_script.transform.position.y - 0.5f, play_s_script.transform.position.z), speed * 0.8f);
            }

            // Catch distance is measured to the player's own position, not to the aim point below
            // it.
            if (Vector2.Distance(play_s_script.transform.position, transform.position) < 0.55f)//  -0.5f是调试坐标
            {
                if (is_derivative)
                {
                    Destroy(gameObject);
                    return;
                }
                else
                {
                    // Weapon 56 burns the player when the blade is caught within 2 s of the throw.
                    if (all_fly_time < 2 && arm_script.this_armobject.id == 56)
                    {
                        gameobjects.buff.add_buff(GameObject.Find("player").GetComponent<player_s>().this_player.buff_list, gameobjects.buff_type.burn);
                    }

                    // Parent back to the arm and clear every per-throw field so the next throw
                    // starts fresh.
                    transform.parent = arm_script.transform;
                    transform.localPosition = new Vector3(0, 0, 0);
                    attack_enemy_num = 0;

                    transform.localScale = new Vector3(1, 1, 1);
                    transform.rotation = Quaternion.identity;
                    boomerang_blade_about_arm_right4_times = 0;
                    boomerang_blade_is_fly = false;
                    is_near_attack = false;
                    all_fly_time = 0;
                    boomerang_blade_back = false;
                    boomerang_blade_fly_time = 0;
                }

            }

        }
        else
        {
            float x;
            float y;
            if (boomerang_blade_is_fly == true)
            {
                x = fly_direction.x;
                y = fly_direction.y;
                boomerang_blade_about_arm_right4();
                // Ids 62–64 home on the first Enemy-tagged object found; a destroyed target
                // compares equal to null in Unity, so another one is picked on the next step.
                if (arm_script.this_armobject.id == 62 || arm_script.this_armobject.id == 63 || arm_script.this_armobject.id == 64)
                {
                    if (GameObject.FindGameObjectWithTag("Enemy") && enemy_target == null)
                    {
                        enemy_target = GameObject.FindGameObjectWithTag("Enemy");
                    }
                    if (enemy_target == null)
                    {
                        // With no enemy present it flies straight and duringtime is forced to 1.5,
                        // shortening the outward leg.
                        transform.Translate(x / (Mathf.Abs(x) + Mathf.Abs(y)) * speed, y / (Mathf.Abs(x) + Mathf.Abs(y)) * speed, 0, Space.World);
                        duringtime = 1.5f;
                    }
                    else
                    {

                        transform.position = Vector2.MoveTowards(transform.position, enemy_target.transform.position, speed * 0.8f);
                    }
                }
                else
                {
                    // Dividing by |x|+|y| makes the two parts sum to speed: direction (3,4) moves
                    // 0.3*3/7 in x and 0.3*4/7 in y.
                    transform.Translate(x / (Mathf.Abs(x) + Mathf.Abs(y)) * speed, y / (Mathf.Abs(x) + Mathf.Abs(y)) * speed, 0, Space.World);
                }

                //旋转
                transform.Rotate(0, 0, 20);

                boomerang_blade_fly_time += 0.02f;
            }
            // Example: duringtime 2 and a default bonus of 1 give a 1.5 s threshold, reached after
            // 75 outward steps.
            if (boomerang_blade_fly_time > (duringtime + arm_script.this_zengyi.duringtime_default)/2f)
            {
                boomerang_blade_back = true;
            }
        }
        // all_fly_time still holds the previous step's value here, so the first step of a throw is
        // not near and the window covers roughly the next ten steps.
        if (all_fly_time != 0 && all_fly_time < 0.2f)
        {
            is_near_attack = true;
        }
        else
        {
            is_near_attack = false;
        }
        // Phantom spawning also advances all_fly_time, so without it the throw timer stays at 0.
        if (boomerang_blade_is_fly && is_use_phantom)
        {
            creat_phantom();
        }

    }

    void creat_phantom()
    {
        all_fly_time += 0.02f;
        phantom_num += 1;
        // phantom_num is converted to float, so this is true only on multiples of 7, giving one
        // afterimage every 7 steps.
        if (phantom_num % 3.5f == 0)
        {
            object_pool.use_phantom_object(GetComponent<SpriteRenderer>().sprite, transform.position, 0.25f, transform.eulerAngles.z, 4);
        }
    }

    /// <summary>
    /// Runs on both legs; every time_num steps it fires three launchers 120 degrees apart, starting
    /// at the blade's current spin angle, each with a third of the boosted weapon attack.
    /// </summary>
    void boomerang_blade_about_arm_right4()
    {
        if (play_s_script.GetComponent<skill>().arm_right4)
        {
            boomerang_blade_about_arm_right4_times += 1;
            // Attack speed shortens the interval. Example: attackspeed 0.2 gives 25 - 5 = 20
            // steps. It is at least 1 step, so at attackspeed 1 or more the burst fires every step.
            int time_num = Mathf.Max(1, 25 - (int)(25 * arm_script.this_zengyi.attackspeed));
            if (boomerang_blade_about_arm_right4_times % time_num == 0)
            {
                float angle_z = transform.eulerAngles.z;
                for (int k = 0; k < 3; k++)
                {
                    GameObject this_explode = Instantiate(arm_script.this_armobject.launcher_gameobject, transform.position, Quaternion.identity);

                    launcher this_explode_script = this_explode.GetComponent<launcher>();
                    if(k == 0)
                    {
                        this_explode.transform.eulerAngles = new Vector3(0, 0, angle_z);
                        this_explode_script.this_launcher.direction = gameobjects.my_create_function.vector_rotate(new Vector2(1, 0), angle_z);
                    }
                    if (k == 1)
                    {
                        this_explode.transform.eulerAngles = new Vector3(0, 0, angle_z - 120);
                        this_explode_script.this_launcher.direction = gameobjects.my_create_function.vector_rotate(new Vector2(1, 0), angle_z - 120);
                    }
                    if (k == 2)
                    {
                        this_explode.transform.eulerAngles = new Vector3(0, 0, angle_z + 120);
                        this_explode_script.this_launcher.direction = gameobjects.my_create_function.vector_rotate(new Vector2(1, 0), angle_z + 120);
                    }

                    this_explode_script.this_launcher.attacker = play_s_script.gameObject;
                    this_explode_script.this_launcher.attack = (arm_script.this_armobject.attack + arm_script.this_zengyi.attack * arm_script.this_armobject.attack) / 3f;
                    this_explode_script.this_launcher.speed = (arm_script.this_armobject.ballspeed + arm_script.this_zengyi.ballspeed * arm_script.this_armobject.ballspeed);
                    this_explode_script.this_launcher.id = arm_script.this_armobject.id;
                    this_explode_script.this_launcher.duringtime = arm_script.this_armobject.duringtime;
                    this_explode_script.this_launcher.launcherform = gameobjects.launcher_form.player;

                    this_explode.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<SpriteRenderer>().material;
                }
            }
        }
    }
}
