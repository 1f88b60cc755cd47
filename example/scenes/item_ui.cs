// The item side of the dungeon UI: bag, blacksmith, prop and 灵器 buttons, the test panel, and
// the item prefabs of player_s's *_perfab arrays.
using UnityEngine;
using UnityEngine.UI;
using static scene_builder;

public static class item_ui
{
    /// <summary>The item panels and prefabs of the player object.</summary>
    public static void attach(GameObject player)
    {
        // player_s is read, never added, and the arm comes from a child, so combat_prefabs.attach
        // must have run on this object first.
        player_s p = player.GetComponent<player_s>();
        arm a = player.GetComponentInChildren<arm>();
        // Ten sprites each for the plain and the bold digits.
        p.numbers = assets<Sprite>("数字", 10);
        p.blod_numbers = assets<Sprite>("粗数字", 10);
        p.accessory_metrial_background_sprite = asset<Sprite>("材料底板");

        // 物品表按id排列：下标就是id（0号是空位）
        p.real_bag = asset<bag>("背包");
        p.de_prop_bag = asset<bag>("被动道具背包");
        p.makings = new making[6];
        p.accessorys = new accessory[8];
        p.props = new prop[4];
        p.de_props = new de_prop[17];
        p.no_point_props = new no_point_prop[4];
        // 材料的品级按id：0白 ... 5红（铁匠数红色材料）
        for (int i = 0; i < p.makings.Length; i++) p.makings[i] = item<making>("材料" + i, i, (gameobjects.ranks)i, 3 + i);
        // 1 + i % 4 cycles the ranks: i = 0 gives 1, i = 3 gives 4, i = 4 gives 1 again; prices
        // run 20 to 27.
        for (int i = 0; i < p.accessorys.Length; i++) p.accessorys[i] = item<accessory>("配件" + i, i, (gameobjects.ranks)(1 + i % 4), 20 + i);
        for (int i = 0; i < p.props.Length; i++)
        {
            p.props[i] = item<prop>("法宝" + i, i, gameobjects.ranks.blue, 30 + i);
            // Prop 3 holds one charge, the others two; each gets three images named "法宝<i>_".
            p.props[i].max_charge_point = i == 3 ? 1 : 2;
            p.props[i].prop_image = assets<Sprite>("法宝" + i + "_", 3);
        }
        for (int i = 0; i < p.de_props.Length; i++) p.de_props[i] = item<de_prop>("被动道具" + i, i, gameobjects.ranks.pink, 40);
        for (int i = 0; i < p.no_point_props.Length; i++)
        {
            no_point_prop n = p.no_point_props[i] = item<no_point_prop>("灵器" + i, i, gameobjects.ranks.gold, 50 + i);
            // Both counts start at 10, and all four share the same attack figures.
            n.get_count = n.now_count = 10;
            n.attack_speed = 0.5f;
            n.attack = 5;
            n.ballspeed = 20;
            n.during_time = 2;
            n.no_point_prop_gameobject = prefab(make("灵器" + i + "物体"));
            GameObject l = make("灵器" + i + "飞弹");
            add<SpriteRenderer>(l);
            add<Rigidbody2D>(l);
            add<BoxCollider2D>(l).isTrigger = true;
            add<no_point_prop_launcher>(l);
            for (int j = 0; j < 2; j++) add<SpriteRenderer>(make("命中" + j, l.transform, false));
            n.launcher_gameobject = prefab(l);
        }
        // The first 灵器 starts as the selected one.
        p.now_no_point_prop = p.no_point_props[0];

        // 掉落物
        p.makings_perfab = drops(p.makings, p.real_bag);
        p.accessorys_perfab = drops(p.accessorys, p.real_bag);
        p.props_perfab = drops(p.props, p.real_bag);
        p.de_props_perfab = drops(p.de_props, p.de_prop_bag);
        p.no_point_props_perfab = drops(p.no_point_props, p.real_bag);

        // 拾取范围
        add<CircleCollider2D>(make("pack_up", player.transform, true, "pack_up")).radius = 2;

        // This must run before blacksmith_panel, which lists every non-null weapon, derived ones
        // included.
        derived_weapons(a);
        help_line h = aim_line(player);

        Transform ui = player.transform.Find("Canvas");
        bag_panel(ui, p);
        blacksmith_panel(ui, p, a);
        prop_buttons(ui, p);
        setting_panel(ui, p, h);
        test_panel(ui);
        joystick_example(ui);
    }

    // 派生武器：每把初始武器升级成下一个id的武器（测试面板的升级和铁匠的派生武器用）
    static void derived_weapons(arm a)
    {
        // Each base weapon gets an empty next_arms, and a clone at id + 1 only when that slot is
        // free: 0 gets none because 1 is the bow, while 1 gives "弓·改" at 2, and 65 gives 66.
        foreach (arm_object w in a.armobjects)
        {
            // foreach over an array reads each slot when it reaches it, so a clone just written at
            // id + 1 is visited next; its already set next_arms makes it skip, and a second call
            // skips every weapon.
            if (w == null || w.next_arms != null) continue;
            w.next_arms = new arm_object[0];
            if (a.armobjects[w.id + 1] != null) continue;
            // The clone carries the base weapon's other fields, projectile and weapon object
            // included; only id, names, rank, text and links change.
            arm_object d = Object.Instantiate(w);
            d.id = w.id + 1;
            d.name = d.arm_name = w.arm_name + "·改";
            d.rank = gameobjects.ranks.blue;
            d.update_text = "派生自" + w.arm_name;
            d.next_arms = new arm_object[0];
            a.armobjects[d.id] = d;
            w.next_arms = new[] { d };
        }
    }

    static T item<T>(string name, int id, gameobjects.ranks rank, int price) where T : item, new()
    {
        // The item comes from the asset of that name, and its id, name, rank, price, image and
        // description are then overwritten here.
        T t = asset<T>(name);
        t.id = id;
        t.itemname = name;
        t.item_rank = rank;
        t.price = price;
        t.item_image = asset<Sprite>(name);
        t.infomation = name + "的介绍";
        return t;
    }

    static GameObject prefab(GameObject g) { return Engine.Prefab(g); }

    static GameObject[] drops<T>(T[] items, bag b) where T : item
    {
        GameObject[] d = new GameObject[items.Length];
        for (int i = 0; i < items.Length; i++) d[i] = drop(items[i].name + "掉落", items[i], b);
        return d;
    }
    static GameObject drop(string name, item thisitem, bag b)
    {
        // Drops are triggers tagged "item", each pointing at its item and the bag it goes into.
        GameObject g = make(name, null, true, "item");
        add<SpriteRenderer>(g).sprite = thisitem.item_image;
        add<BoxCollider2D>(g).isTrigger = true;
        this_item t = add<this_item>(g);
        t.thisitem = thisitem;
        t.thisbag = b;
        return prefab(g);
    }

    // 瞄准辅助线：Start时挂到arm下
    static help_line aim_line(GameObject player)
    {
        GameObject g = make("辅助线", player.transform, true, "helpline");
        help_line h = add<help_line>(g);
        h.this_line = add<LineRenderer>(g);
        h.help_line_end = make("辅助线末端", g.transform);
        add<SpriteRenderer>(h.help_line_end);
        // Two heart sprites are loaded.
        h.helpheart_sprites = assets<Sprite>("辅助心", 2);
        return h;
    }

    static T slot<T>(string name, Transform parent) where T : Component
    {
        GameObject g = make(name, parent);
        add<Image>(g);
        // Every slot has an Image plus three child images "图0" to "图2", in that order.
        for (int i = 0; i < 3; i++) image("图" + i, g.transform);
        return add<T>(g);
    }

    static my_text label(string name, Transform parent)
    {
        my_text t = add<my_text>(make(name, parent));
        t.GetComponent<asset_package>().system_font = asset<Font>("系统字体");
        return t;
    }

    static void bag_panel(Transform ui, player_s p)
    {
        Transform panel = make("背包", ui).transform;
        text("介绍名称", panel);
        text("介绍", panel);
        p.salt_button = make("出售", panel, false);
        add<Button>(p.salt_button).onClick.AddListener(p.salt_item);
        p.item_price = make("价格", panel, false);
        image("十位", p.item_price.transform);
        image("个位", p.item_price.transform);
        Transform grid = make("背包格", panel).transform;
        foreach (item[] items in new item[][] { p.makings, p.accessorys, p.props, p.no_point_props })
            for (int i = 1; i < items.Length; i++) slot<bag_item>("格_" + items[i].name, grid).this_item = items[i];
        Transform fitted = make("背包当前武器配件", panel).transform;
        slot<bag_item>("当前武器", fitted);
        // The two fitted-accessory slots get bag_tag 1 and accessory_index 1 and 2; the
        // current-weapon slot keeps its defaults.
        for (int i = 1; i <= 2; i++)
        {
            bag_item b = slot<bag_item>("武器配件" + i, fitted);
            b.bag_tag = 1;
            b.accessory_index = i;
        }
    }

    static void blacksmith_panel(Transform ui, player_s p, arm a)
    {
        Transform panel = make("铁匠", ui).transform;
        p.black_smith_name = label("铁匠名称", panel);
        p.black_smith_info = label("铁匠介绍", panel);
        // 铁匠格：0图标 1个位 2十位 3-5材料底板和数量
        blacksmith_item b = slot<blacksmith_item>("铁匠格", null);
        // Three more children, 3 to 5, follow the three slot() made, so the fields below read
        // children 0, 1 and 2.
        for (int i = 3; i < 6; i++) image("图" + i, b.transform, false);
        b.item_image = b.transform.GetChild(0).GetComponent<Image>();
        b.ge_num = b.transform.GetChild(1).GetComponent<Image>();
        b.shi_num = b.transform.GetChild(2).GetComponent<Image>();
        // The template is built with no parent and turned into p.black_smith_item.
        p.black_smith_item = prefab(b.gameObject);
        Transform arms = make("派生武器", panel).transform;
        make("派生武器材料", panel);
        foreach (arm_object o in a.armobjects)
        {
            if (o == null) continue;
            blacksmith_item s = slot<blacksmith_item>("武器_" + o.arm_name, arms);
            // Tag 3 marks weapon entries, one per non-null weapon; tag 4 marks accessory recipes,
            // from index 1.
            s.blacksmith_tag = 3;
            s.this_armobject = o;
        }
        Transform accessorys = make("合成配件", panel).transform;
        make("合成配件材料", panel);
        for (int i = 1; i < p.accessorys.Length; i++)
        {
            blacksmith_item s = slot<blacksmith_item>("配方_" + p.accessorys[i].name, accessorys);
            s.blacksmith_tag = 4;
            s.this_accessory = p.accessorys[i];
        }
    }

    static void prop_buttons(Transform ui, player_s p)
    {
        GameObject prop = make("法宝", ui);
        add<Animator>(prop);
        GameObject button = make("法宝按钮", prop.transform);
        p.now_prop_image = add<Image>(button);
        add<prop_button>(button);
        p.now_no_point_prop_image = image("灵器图标", ui);
        // Clicking the 灵器 icon calls change_no_point_prop; the cooldown image is a child of that
        // icon.
        add<Button>(p.now_no_point_prop_image.gameObject).onClick.AddListener(p.change_no_point_prop);
        p.no_point_prop_cd_image = image("灵器冷却", p.now_no_point_prop_image.transform);
    }

    // 设置面板：辅助线的开关和六个滑条（宽度、长度、心长度、红绿蓝）
    static void setting_panel(Transform ui, player_s p, help_line h)
    {
        p.setting_plan = make("设置面板", ui, false);
        add<Image>(p.setting_plan);
        GameObject sliders = make("辅助线设置", p.setting_plan.transform);
        add<Image>(sliders);
        // setters and names are matched by index, so both arrays must keep the same order.
        UnityEngine.Events.UnityAction<float>[] setters = { h.help_width_set, h.help_length_set, h.helpheart_length_set, h.color_red_set, h.color_green_set, h.color_blue_set };
        string[] names = { "辅助线宽度", "辅助线长度", "辅助心长度", "辅助线红", "辅助线绿", "辅助线蓝" };
        for (int i = 0; i < 6; i++)
        {
            GameObject g = make(names[i], sliders.transform);
            add<Image>(g);
            my_slider s = add<my_slider>(g);
            // Maximums by index: 0 (width) gives 1, 1 and 2 (lengths) give 50, 3 to 5 (colours)
            // give 1.
            s.maxValue = i == 0 ? 1 : i < 3 ? 50 : 1;
            s.onValueChanged.AddListener(setters[i]);
        }
        p.helpline_toggle = add<Toggle>(make("辅助线开关", p.setting_plan.transform));
        p.helpheart_toggle = add<Toggle>(make("辅助心开关", p.setting_plan.transform));
        p.reverse_bow_toggle = add<Toggle>(make("反向弓", p.setting_plan.transform));
        p.pick_sys_UI = make("拾取界面", ui, false);
        add<Button>(make("拾取", p.pick_sys_UI.transform)).onClick.AddListener(p.pick_item);
        // 蓄力条在人物下（arm按Player标签的第0个子物体的第0个子物体找它）
        Transform body = p.GetComponentInChildren<player>().transform;
        p.bow_slider = add<Slider>(make("蓄力条", make("蓄力", body).transform, false));
    }

    static void test_panel(Transform ui)
    {
        GameObject panel = make("测试面板", ui);
        Button open = add<Button>(make("测试按钮", ui));
        open.onClick.AddListener(() => panel.SetActive(true));
        test_UI t = add<test_UI>(panel);
        t.select_update_arm_plan = make("升级武器面板", panel.transform, false);
        t.update_arm_buttons = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // Each listener captures its own copy n; the loop's i is one shared variable, so
            // capturing it would pass 6 from every button.
            int n = i;
            GameObject b = make("升级武器" + i, t.select_update_arm_plan.transform);
            text("名称", b.transform);
            add<Button>(b).onClick.AddListener(() => t.update_arm_button(n));
            t.update_arm_buttons[i] = b;
        }
        t.add_item_plan = make("添加物品面板", panel.transform);
        t.item_text_list = label("物品列表", t.add_item_plan.transform);
        t.additem_text = add<InputField>(make("物品代码", t.add_item_plan.transform));
        t.add_item_num_slider = add<Slider>(make("物品数量", t.add_item_plan.transform));
        // Item count runs 1 to 10 and starts at 1, matching the "1" of the text below.
        t.add_item_num_slider.minValue = 1;
        t.add_item_num_slider.maxValue = 10;
        t.add_item_num_slider.value = 1;
        t.add_item_num_text = text("物品数量文本", t.add_item_plan.transform, "1");
        t.next_map_plan = make("下一区域面板", panel.transform);
    }

    // JoystickPlayerExample：摇杆推动的3D小球，stick joystick_example X Y 推它
    static void joystick_example(Transform ui)
    {
        // The "_handle" suffix is what the "stick" command appends, so "stick joystick_example X
        // Y" drives this one.
        GameObject stick = make("joystick_example_handle", ui);
        RectTransform back = (RectTransform)make("背景", stick.transform).transform;
        GameObject ball = make("摇杆示例小球", ui);
        JoystickPlayerExample e = add<JoystickPlayerExample>(ball);
        e.rb = add<Rigidbody>(ball);
        e.variableJoystick = add<VariableJoystick>(stick);
        // Same background wiring as home_scene's joystick: the child is set into Joystick's
        // non-public field.
        typeof(Joystick).GetField("background", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(e.variableJoystick, back);
        e.speed = 10;
    }
}
