// Combat's prefabs: the hero's weapon objects and launchers, enemies by id, enemy launchers,
// damage numbers, drops and summons, with blank art.
using UnityEngine;
using UnityEngine.UI;
using gameobjects;
using Pathfinding;
using static scene_builder;

public static class combat_prefabs
{
    /// <summary>
    /// Set only by enemies(), which attach() calls, so enemy() has a prefab to instantiate only
    /// after attach() has run.
    /// </summary>
    static GameObject enemy_prefab;

    /// <summary>The weapon and combat parts of the player object.</summary>
    public static void attach(GameObject player)
    {
        // Existing player_s and skill components are reused and only missing ones are added, so
        // the fields below land on the components the object already carries.
        player_s p = player.GetComponent<player_s>() ?? add<player_s>(player);
        skill s = player.GetComponent<skill>() ?? add<skill>(player);
        p.deattack_clip = asset<AudioClip>("受击");
        p.extra_pain_UI_position = positions(player.transform);
        // The money prefab is built once and shared: the same object is later handed to enemies(),
        // so player and enemy drops use one prefab.
        if (p.money_gameobject == null) p.money_gameobject = money();
        // UI parts go under the child "Canvas" when the player has one, otherwise straight under
        // the player object.
        Transform ui = player.transform.Find("Canvas") ?? player.transform;
        p.update_boomerang_blade_button = make("升级旋刃", ui, false);
        GameObject icon = make("状态图标");
        add<Image>(icon);
        add<this_buff>(icon);
        p.buff_gameobject = prefab(icon);

        // 武器：下标就是武器id，开局的武器按data_transf的first_arm取（arm.Start）
        GameObject g = make("arm", player.transform);
        g.transform.localPosition = new Vector3(0.3f, 0, 0);
        arm a = add<arm>(g);
        add<AudioSource>(g);
        // 战斧没有自己的动画，挥的是arm的（arm_animator）；挥到一半那一刻砍中
        a.arm_animator = add<Animator>(g);
        a.arm_animator.AddClipEvent("attack", 0.2f, "axe_attack_pain");
        a.play_s_script = p;
        a.bow_storage_clip = asset<AudioClip>("蓄力");
        a.fastsword_ex_clip = asset<AudioClip>("武刃重击");
        a.baoyan_attack_bomb_perfab = bomb();
        a.pili_thunder = prefab(make("霹雳"));
        // Slots are indexed by weapon id, 0 to 75; only seven are filled here, the rest stay null,
        // and item_ui's derived_weapons later fills free id+1 slots.
        a.armobjects = new arm_object[76];
        a.armobjects[0] = weapon(0, "武刃", arm_types.fast_sword, elements.physical, 10, 0.4f, 0, 0);
        a.armobjects[1] = weapon(1, "弓", arm_types.bow, elements.physical, 10, 0.5f, 40, 1.5f);
        a.armobjects[12] = weapon(12, "花枝", arm_types.magic_plant, elements.wood, 6, 0.4f, 30, 1.5f);
        a.armobjects[29] = weapon(29, "神机弩", arm_types.shenji_crossbow, elements.physical, 4, 1, 40, 1.5f);
        a.armobjects[36] = weapon(36, "战斧", arm_types.axe, elements.physical, 15, 0.8f, 0, 0);
        a.armobjects[50] = weapon(50, "旋刃", arm_types.boomerang_blade, elements.physical, 8, 0.5f, 30, 1);
        a.armobjects[65] = weapon(65, "灵石", arm_types.magic_stone, elements.physical, 3, 0.1f, 40, 1.5f);
        a.armobjects[65].launcher_count = 20;
        a.magic_stone_launcher_slider = add<Slider>(make("灵力条", ui, false));
        a.magic_stone_launcher_text = text("灵力数", a.magic_stone_launcher_slider.transform);

        // 技能
        s.thisplayer_s = p;
        s.debuff_enable = true;
        s.poison_enable = true;
        s.fengu_axe_skill_attack = 20;
        s.fengu_axe_skill_remove_cd = 1;
        s.wanhua_skill_attack = 10;
        s.shenji_skill_attack_multiple = 2;
        GameObject zhanfu = body("战斧技能", null, true);
        add<skill_object>(zhanfu);
        s.fengu_axe_skillobject = prefab(zhanfu);
        GameObject derivative = make("战斧余波");
        add<SpriteRenderer>(derivative);
        s.fengu_axe_derivative_skillobject = prefab(derivative);
        s.shenji_attackgameobject = shot("飞剑");
        s.summon_object = summons();
        // Bit 8 set: 1 << 8 = 256, a mask that selects layer 8 only.
        s.map_layer = 1 << 8;
        add<Button>(make("技能", ui)).onClick.AddListener(s.click_skill);

        // enemies() also stores enemy_prefab as a side effect, which is what enemy() instantiates.
        p.enemy_perfab = enemies(p.money_gameobject);
        // Both helpers look up an object named "data_transf"; pain_text() does nothing when it is
        // absent.
        pain_text();
        pet();
    }

    /// <summary>An enemy of the id at the position, as a room places it. enemy builds ids 1-6, 8-15, 17-21, 23-37, 41;
    /// bosses 2, 4 and 12 summon their herd at objects tagged enemy_summon_point (a room needs one per summon).</summary>
    public static GameObject enemy(int id, Vector3 position)
    {
        // The shared prefab is cloned with no rotation, then given its id and a name, so id 19
        // becomes "enemy19", the name that find and the commands use.
        GameObject e = Object.Instantiate(enemy_prefab, position, Quaternion.identity);
        e.GetComponent<enemy>().id = id;
        e.name = "enemy" + id;
        return e;
    }

    static GameObject prefab(GameObject g) { return Engine.Prefab(g); }

    // 一个有图、有动画和碰撞盒的物体
    static GameObject body(string name, string tag, bool trigger)
    {
        // The sprite asset is loaded under the object's own name, so each body's art key is its
        // name.
        GameObject g = make(name, null, true, tag);
        add<SpriteRenderer>(g).sprite = asset<Sprite>(name);
        add<Animator>(g);
        add<BoxCollider2D>(g).isTrigger = trigger;
        return g;
    }

    // 飞弹：弓箭命中后依次显示的两个子物体
    static GameObject shot(string name)
    {
        // Every shot is a trigger tagged "launcher" with a 0.5 x 0.5 box; the two children are
        // made with the false flag, like the other parts that start hidden.
        GameObject g = body(name, "launcher", true);
        g.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        add<Rigidbody2D>(g);
        add<launcher>(g);
        for (int i = 0; i < 2; i++) add<SpriteRenderer>(make(name + "命中" + i, g.transform, false));
        return prefab(g);
    }

    static GameObject[] positions(Transform parent)
    {
        GameObject[] a = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            a[i] = make("伤害位置" + i, parent);
            // x = 0.5·i − 1.25 spreads the six points from −1.25 (i = 0) to 1.25 (i = 5), 0.5
            // apart, all 1.5 above the parent.
            a[i].transform.localPosition = new Vector3(0.5f * i - 1.25f, 1.5f, 0);
        }
        return a;
    }

    static arm_object weapon(int id, string name, arm_types type, elements element, float attack, float attackspeed, float ballspeed, float duringtime)
    {
        // Each weapon is a fresh ScriptableObject whose art, attack sound (name + "攻击") and
        // projectile (name + "飞弹") are all keyed on its name.
        arm_object o = ScriptableObject.CreateInstance<arm_object>();
        o.name = o.arm_name = name;
        o.id = id;
        o.arm_type = type;
        o.element = element;
        o.attack = attack;
        o.attackspeed = attackspeed;
        o.ballspeed = ballspeed;
        o.duringtime = duringtime;
        o.image = asset<Sprite>(name);
        o.attack_audio_clip = asset<AudioClip>(name + "攻击");
        o.launcher_gameobject = shot(name + "飞弹");
        // 武器物体：第一个子物体是发射点
        GameObject g = body(name, "arm_ob", true);
        // body() adds components but no children, so this launch point is always the weapon
        // object's first child.
        make("发射点", g.transform).transform.localPosition = new Vector3(0.5f, 0, 0);
        // 近战武器：碰撞盒是挥砍够得着的范围
        if (type == arm_types.fast_sword || type == arm_types.axe) g.GetComponent<BoxCollider2D>().size = new Vector2(3, 3);
        if (type == arm_types.axe) Object.DestroyImmediate(g.GetComponent<Animator>());  // 挥arm的动画（见attach）
        if (type == arm_types.boomerang_blade) add<boomerang_blade_object>(g);
        o.arm_gameobject = prefab(g);
        return o;
    }

    static GameObject money()
    {
        GameObject g = body("钱", "money", true);
        // Each money drop is worth 1.
        add<this_item>(g).money_num = 1;
        return prefab(g);
    }

    // 爆炎：地图特殊区域
    static GameObject bomb()
    {
        // The area is tagged "water" and carries the water component.
        GameObject g = body("爆炎", "water", true);
        add<water>(g);
        return prefab(g);
    }

    // 敌人：根物体有刚体和寻路，第一个子物体是带"Enemy"标签的身体；飞弹按敌人id排
    static GameObject enemies(GameObject money_gameobject)
    {
        GameObject g = make("enemy");
        add<Rigidbody2D>(g);
        add<AIPath>(g);
        enemy e = add<enemy>(g);
        GameObject b = body("enemy_body", "Enemy", true);
        b.transform.SetParent(g.transform, false);
        add<enemy_childobject>(b);
        // 预制体给所有id共用，动画事件（enemy_childobject）只在这个id的敌人身上调：绿妖蛙跳的动画里能移动的一段；万年树妖的手打到的那一刻、技能放完
        Animator body_animator = b.GetComponent<Animator>();
        // One shared prefab serves every id, so each event carries a check on the parent enemy's
        // id; only id 19 uses the walk events and only id 41 the attack and skill events.
        body_animator.AddClipEvent("walk_bool", 0.2f, "lvyaowa_move_start", o => o.GetComponentInParent<enemy>().id == 19);
        body_animator.AddClipEvent("walk_bool", 0.6f, "lvyaowa_move_reset", o => o.GetComponentInParent<enemy>().id == 19);
        body_animator.AddClipEvent("attack_bool", 0.5f, "shuyao_attack_set", o => o.GetComponentInParent<enemy>().id == 41);
        body_animator.AddClipEvent("longattack_bool", 1.5f, "shuyao_skill_end", o => o.GetComponentInParent<enemy>().id == 41);
        // x and y both start at 1.
        e.x = e.y = 1;
        e.money_gameobject = money_gameobject;
        e.extra_pain_UI_position = positions(g.transform);
        GameObject icon = make("敌人状态图标");
        add<SpriteRenderer>(icon);
        add<this_enemybuff>(icon);
        e.buff_gameobject = prefab(icon);
        GameObject ball = shot("敌人飞弹");
        // 狼毒花药打中玩家炸开后的动画事件
        ball.GetComponent<Animator>().AddClipEvent("bomb", 0.3f, "langduhuayao_bomb_after");
        // All 42 slots, ids 0 to 41, refer to one projectile prefab; the four huayao launchers and
        // the first red launcher are that same prefab too.
        e.enemy_launchergameobjects = new GameObject[42];
        for (int i = 0; i < e.enemy_launchergameobjects.Length; i++) e.enemy_launchergameobjects[i] = ball;
        e.huayao_attack_launchers = new[] { ball, ball, ball, ball };
        e.ordinary_launcher_red = new[] { ball, shot("红色飞弹") };
        e.ordinary_launcher_yellow = new[] { shot("黄色飞弹"), shot("黄色小飞弹") };
        e.biger_red_ball = shot("大红球");
        // 荆棘使者的技能：荆棘（skill_object id 15）升起后在玩家下方1.6处生成锁链（id 14，高到碰着玩家就束缚），
        // 第二个子物体是打在玩家身上的飞弹；锁链标为tree，这飞弹才不会一碰到锁链就没了
        GameObject chain = body("锁链", "tree", true);
        chain.GetComponent<BoxCollider2D>().size = new Vector2(1, 4);
        add<skill_object>(chain);
        make("锁链图", chain.transform);
        GameObject chain_shot = body("锁链飞弹", "launcher", true);
        chain_shot.transform.SetParent(chain.transform, false);
        // Placed as a child 1.6 above the chain's origin, so it travels with the chain it belongs
        // to.
        chain_shot.transform.localPosition = new Vector3(0, 1.6f, 0);
        add<Rigidbody2D>(chain_shot);
        add<launcher>(chain_shot);
        GameObject jingji = make("荆棘");
        add<SpriteRenderer>(jingji);
        add<Animator>(jingji);
        add<skill_object>(jingji).jingji_skill_attack_object = prefab(chain);
        e.jingji_skill_attack_gameobject = prefab(jingji);
        // Kept in enemy_prefab for enemy() as well as returned for player_s.enemy_perfab.
        return enemy_prefab = prefab(g);
    }

    // 召唤物：按id 1灵石衍生物 2小树妖 3祸斗
    static GameObject summons()
    {
        GameObject g = make("summon");
        add<Rigidbody2D>(g);
        summon s = add<summon>(g);
        // Both arrays have four slots; slot 0 is left null, since names[0] is empty and the loop
        // starts at 1.
        s.summon_gameobjects = new GameObject[4];
        s.summon_launchergameobjects = new GameObject[4];
        string[] names = { "", "灵石衍生物", "小树妖", "祸斗" };
        for (int i = 1; i < 4; i++)
        {
            GameObject c = make(names[i]);
            add<SpriteRenderer>(c).sprite = asset<Sprite>(names[i]);
            add<Animator>(c);
            s.summon_gameobjects[i] = prefab(c);
            s.summon_launchergameobjects[i] = shot(names[i] + "飞弹");
        }
        return prefab(g);
    }

    // 伤害数字：data_transf上的模板，pain_UI改好字和颜色后复制到Canvas下
    static void pain_text()
    {
        datatransf_script d = GameObject.Find("data_transf")?.GetComponent<datatransf_script>();
        // The template is built only when data_transf exists and has none yet, so a second attach
        // keeps the first one.
        if (d == null || d.pain_text != null) return;
        GameObject g = make("伤害数字");
        add<Text>(g);
        add<pain_num>(g);
        d.pain_text = prefab(g);
    }

    // 跟随宠物：下标是宠物id，选了宠物才有（0是没有宠物）
    static void pet()
    {
        // Returns when there is no data_transf object (the ?. makes the id null) or when the
        // chosen pet id is 0.
        if (GameObject.Find("data_transf")?.GetComponent<datatransf_script>().follower_pet_id is null or 0) return;
        fllower_pet_script f = add<fllower_pet_script>(make("跟随宠物"));
        // Five slots for ids 1 to 4; slot 0, meaning no pet, stays null.
        f.follower_pets = new GameObject[5];
        for (int i = 1; i < 5; i++)
        {
            GameObject c = make("宠物" + i);
            add<SpriteRenderer>(c).sprite = asset<Sprite>("宠物" + i);
            add<Animator>(c);
            f.follower_pets[i] = prefab(c);
        }
    }
}
