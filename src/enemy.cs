/*
 * Drives one enemy object each physics step: Start builds the enemyclass that matches id over the
 * first child as body, and FixedUpdate then checks death, ticks buffs, spawns missing status
 * icons, applies the hit flash and hands control to that enemyclass's behaviour. Movement runs in
 * two phases: FixedUpdate zeroes the pathfinder speed, behaviour may raise it again through
 * move(), and the rigidbody finally takes the pathfinder's desired velocity. Death, contact
 * damage, knockback and thorn reflection all use scene objects found by name (player, arm,
 * map_manager). The enemyclass also runs its coroutines on this component.
 */
using UnityEngine;
using Pathfinding;
using gameobjects;

/// <summary>
/// 每个敌人身上的脚本，按id生成对应的enemyclass，敌人类的协程都跑在这上面
/// </summary>
public class enemy : MonoBehaviour
{
    /// <summary>
    /// Set in Start from id; only ids that have a case there get an instance, so id must be one of
    /// them before the first FixedUpdate.
    /// </summary>
    public enemyclass this_enemy;
    public int id;
    public bool is_summon;                  //是否是召唤出来的
    /// <summary>
    /// Per-enemy bonus ratios: contact damage adds attack × this attack, and move() scales speed by
    /// (1 + this movespeed).
    /// </summary>
    public enemyzengyi this_enemyzengyi = new enemyzengyi();
    public extra_attack this_extra_attack = new extra_attack();
    //状态图标的标志位，1-7见buff.cs
    public bool[] buffs_bool = new bool[8];
    public GameObject buff_gameobject;      //状态图标（this_enemybuff）
    [Header("攻击物")]
    public bool huayao_attack_bool;
    public GameObject[] huayao_attack_launchers;
    /// <summary>
    /// Indexed by id, not by position: an enemy with id 41 reads element 41, so the array must hold
    /// at least id + 1 entries.
    /// </summary>
    public GameObject[] enemy_launchergameobjects;
    public GameObject[] ordinary_launcher_red;
    public GameObject[] ordinary_launcher_yellow;
    public GameObject jingji_skill_attack_gameobject;
    public GameObject biger_red_ball;
    [Header("其他")]
    public GameObject[] extra_pain_UI_position;
    public GameObject money_gameobject;
    /// <summary>
    /// Cleared in FixedUpdate once the arm's boomerang blade object reports it is no longer flying.
    /// </summary>
    public bool deboomerang_blade_attack;
    public bool is_jiancimeigui_addattack;
    //长大后的大小
    public float x;
    public float y;


    //按id生成敌人，身体是第一个子物体
    void Start()
    {
        // The body child is what flashes and flips; the root carries AIPath, Rigidbody2D and the
        // trigger collider.
        GameObject body = transform.GetChild(0).gameObject;
        switch (id)
        {
            case 1: this_enemy = new huohuli(id, body); break;
            case 2: this_enemy = new huohuli_wang(id, body); break;
            case 3: this_enemy = new yezhu(id, body); break;
            case 4: this_enemy = new yezhu_wang(id, body); break;
            case 5: this_enemy = new huodou(id, body); break;
            case 6: this_enemy = new bianyidehuohuli(id, body); break;
            case 8: this_enemy = new zhizhujing(id, body); break;
            case 9: this_enemy = new zhizhushouling(id, body); break;
            case 10: this_enemy = new bianyidelangduhuayao(id, body); break;
            case 11: this_enemy = new dijilangyao(id, body); break;
            case 12: this_enemy = new bailangwang(id, body); break;
            case 13: this_enemy = new langduhuayao(id, body); break;
            case 14: this_enemy = new huayao(id, body); break;
            case 15: this_enemy = new jingjishizhe(id, body); break;
            case 17: this_enemy = new shujing(id, body); break;
            case 18: this_enemy = new huoshan_enemy18(id, body); break;
            case 19: this_enemy = new lvyaowa(id, body); break;
            case 20: this_enemy = new shilonghua(id, body); break;
            case 21: this_enemy = new caoyuan_enemy21(id, body); break;
            case 23: this_enemy = new huoshan_enemy23(id, body); break;
            case 24: this_enemy = new huoshan_enemy24(id, body); break;
            case 25: this_enemy = new huoshan_enemy25(id, body); break;
            case 26: this_enemy = new huoshan_enemy26(id, body); break;
            case 27: this_enemy = new huoshan_enemy27(id, body); break;
            case 28: this_enemy = new duanjianshanzhuang_enemy28(id, body); break;
            case 29: this_enemy = new duanjianshanzhuang_enemy29(id, body); break;
            case 30: this_enemy = new duanjianshanzhuang_enemy30(id, body); break;
            case 31: this_enemy = new duanjianshanzhuang_enemy31(id, body); break;
            case 32: this_enemy = new senlin_enemy32(id, body); break;
            case 33: this_enemy = new senlin_enemy33(id, body); break;
            case 34: this_enemy = new zhaohunlinghua(id, body); break;
            case 35: this_enemy = new huangye_enemy35(id, body); break;
            case 36: this_enemy = new shapipa(id, body); break;
            case 37: this_enemy = new huangye_enemy37(id, body); break;
            case 41: this_enemy = new shuyao(id, body); break;
        }
    }

    void FixedUpdate()
    {
        // Checked before anything else so a dead enemy neither acts nor takes another buff tick;
        // the return matters because Destroy in dead() only takes effect at the end of the frame.
        if (this_enemy.hp <= 0)
        {
            dead();
            return;
        }
        buff.run_buff(this_enemy, gameObject);
        //身上的状态还没有图标时在敌人下生成一个，槽位同玩家
        for (int i = 1; i < 8; i++)
        {
            // Example: i = 1 maps to buff_type 0 (poison) and i = 7 to 6 (parasitic); later buff
            // types get no icon here.
            if (!buffs_bool[i] && buff.exist_buff(this_enemy.buff_list, (buff_type)(i - 1)))
            {
                buffs_bool[i] = true;
                // Parented to the enemy so the icon follows it and is destroyed with it.
                Instantiate(buff_gameobject, transform).GetComponent<this_enemybuff>().bufftype = (buff_type)(i - 1);
            }
        }
        //受伤变红一下
        this_enemy.creature_gameobject.GetComponent<SpriteRenderer>().color = this_enemy.is_blink_bool ? Color.red : Color.white;
        // Cleared every step, so the red tint lasts only one step unless another hit sets the flag
        // again.
        this_enemy.is_blink_bool = false;
        //旋刃回到手上后才能再被它打到
        if (deboomerang_blade_attack && !GameObject.Find("arm").GetComponent<arm>().this_arm_create_object.GetComponent<boomerang_blade_object>().boomerang_blade_is_fly)
        {
            deboomerang_blade_attack = false;
        }
        // Only huohuli_wang gets this extra per-step call, and it runs before that enemy's
        // behaviour.
        if (this_enemy is huohuli_wang)
        {
            ((huohuli_wang)this_enemy).huohuliwang_removehp_buff();
        }
        //寻路按这一步设的速度走，没设就停下；麻痹时什么都不做
        AIPath path = GetComponent<AIPath>();
        path.maxSpeed = 0;
        if (!this_enemy.bool_palsy)
        {
            // The player is looked up by name every step, and the launcher prefab is picked by
            // this enemy's id.
            this_enemy.behaviour(GameObject.Find("player"), this_enemyzengyi, gameObject, enemy_launchergameobjects[id]);
        }
        // The rigidbody follows the pathfinder's desired velocity, which respects whatever
        // maxSpeed this step left.
        GetComponent<Rigidbody2D>().velocity = path.desiredVelocity;
        Transform body = this_enemy.creature_gameobject.transform;
        // Re-applies the size every step while keeping the facing sign: scale.x of −1 with x = 2
        // becomes −2.
        body.localScale = new Vector3(body.localScale.x < 0 ? -x : x, y, 1);
    }


    //死亡：记击杀，掉钱，幻术妖境里减少这一波的敌人数
    void dead()
    {
        player_s player = GameObject.Find("player").GetComponent<player_s>();
        // Trap enemies match no case and add to no kill counter, but still give the rewards below.
        switch (this_enemy.enemy_type)
        {
            case enemy_types.ordinary: player.kill_ordinary_num += 1; break;
            case enemy_types.elite: player.kill_elite_num += 1; break;
            case enemy_types.boss: player.kill_boss_num += 1; break;
        }
        // Every kill, whatever its type, adds kill power and heals the player by kill_recovery.
        player.kill_power += 1;
        player.this_player.hp += player.this_player.kill_recovery;
        GameObject.Find("arm").GetComponent<arm>().kill_add_launcher_count_recovery_enemy_num += 1;
        Instantiate(money_gameobject, transform.position, Quaternion.identity);
        GameObject map = GameObject.Find("map_manager");
        // Summons, and maps without a huanshuyaojing_map_manager, leave the wave count untouched.
        if (!is_summon && map != null && map.GetComponent<huanshuyaojing_map_manager>() != null)
        {
            map.GetComponent<huanshuyaojing_map_manager>().enemy_dead_wave_enemy_num();
        }
        Destroy(gameObject);
    }

    //近战攻击：能近战时碰到玩家造成一次伤害
    void OnTriggerStay2D(Collider2D collision)
    {
        // The null check covers contacts before Start has run; can_near_attack is a one-shot flag
        // cleared here and armed again elsewhere, for example by shuyao when its swing lands.
        if (this_enemy != null && this_enemy.can_near_attack && collision.CompareTag("Player"))
        {
            this_enemy.can_near_attack = false;
            launcherclass near_attack = new launcherclass();
            near_attack.attacker = gameObject;
            near_attack.id = id;
            // Example: attack 12 with a zengyi attack of 0.5 gives 12 + 12 × 0.5 = 18.
            near_attack.attack = this_enemy.attack + this_enemyzengyi.attack * this_enemy.attack;
            near_attack.element = this_enemy.element;
            near_attack.launcherform = launcher_form.enemy;
            float pain = near_attack.pain(collision);
            // Only a result above −1 is shown as a damage number.
            if (pain > -1f)
            {
                launcher.pain_UI(collision.gameObject, pain, this_enemy.element);
            }
        }
    }

    //移动：这一步按寻路的方向走，减速时慢一半，野性召唤时快一半，面向走的方向
    public void move()
    {
        AIPath path = GetComponent<AIPath>();
        // Example: movespeed 25 with no bonus gives 0.17 × 25 = 4.25; slowed it is 2.125, and with
        // wild_call as well 3.1875.
        path.maxSpeed = 0.17f * this_enemy.movespeed * (1 + this_enemyzengyi.movespeed);
        if (buff.exist_buff(this_enemy.buff_list, buff_type.slow))
        {
            path.maxSpeed *= 0.5f;
        }
        if (buff.exist_buff(this_enemy.buff_list, buff_type.wild_call))
        {
            path.maxSpeed *= 1.5f;
        }
        Transform body = this_enemy.creature_gameobject.transform;
        // When the desired x is 0 the current facing is kept.
        if (path.desiredVelocity.x != 0)
        {
            body.localScale = new Vector3(path.desiredVelocity.x < 0 ? -x : x, y, 1);
        }
    }

    //被武器击退：从玩家那边往外推，弓推得远一些，武器的击退加成按比例加
    public void repel(arm_types arm_type)
    {
        // Example: a bow hit with a repel bonus of 0.5 moves the enemy 0.5 × 1.5 = 0.75 units away
        // from the player.
        float distance = arm_type == arm_types.bow ? 0.5f : 0.2f;
        // If the enemy sits exactly on the player, the direction normalizes to zero and there is
        // no push.
        Vector2 way = (transform.position - GameObject.Find("player").transform.position).normalized;
        transform.position += (Vector3)(way * distance * (1 + GameObject.Find("arm").GetComponent<arm>().this_zengyi.repel));
    }

    //棘刺反弹伤害：6%机率对玩家反弹15~30点伤害
    public void ciji_deattack_double_attack()
    {
        if (Random.Range(0f, 1f) < 0.06f)
        {
            player_s player = GameObject.Find("player").GetComponent<player_s>();
            // The integer overload of Random.Range excludes its max, so damage is a whole number
            // from 15 to 30.
            float attack = Random.Range(15, 31);
            // Subtracts from hp directly instead of going through launcherclass.pain.
            player.this_player.hp -= attack;
            launcher.pain_UI(player.gameObject, attack, elements.physical);
        }
    }
}
