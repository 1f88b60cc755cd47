// Items, props, the aim guide and the test panel, driven from a
// dungeon room as the start reaches it.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using gameobjects;
using UnityEngine.SceneManagement;

public class item_tests : game_fixture
{
    /// <summary>
    /// Set by start_run; every test calls it first, since scene loads replace the player and weapon
    /// objects.
    /// </summary>
    player_s p;
    arm a;

    /// <summary>A new run (hero 1, bow) in the first room of floor 1, as Home's pass door starts it.</summary>
    void start_run()
    {
        load(0);
        datatransf_script d = find<datatransf_script>("data_transf");
        (d.id, d.first_arm) = (1, arm_types.bow);
        load(5);
        // Sixty frames let the room finish starting up before the test touches it.
        Engine.Frames(60);
        // Closes the opening dialog if this room shows one, so it does not block the buttons the
        // tests press.
        if (GameObject.Find("对话框") != null) run("call 对话框 text_talk display_talkstring_button");
        Engine.Frames(1);
        p = find<player_s>("player");
        a = find<arm>("arm");
    }

    /// <summary>The test panel's boss room, its enemies killed by the panel: the room is cleared.</summary>
    void clear_boss_room()
    {
        // Opens the test panel; go_to_testroom and all_enemy_dead come from it.
        run("release 测试按钮");
        run("call 测试面板 test_UI go_to_testroom");
        Engine.Frames(2);
        run("call 测试面板 test_UI all_enemy_dead");
        // Five frames let the room notice the enemies are gone and run its cleared handling, such
        // as prop recharge.
        Engine.Frames(5);
    }

    void give(string code)
    {
        // Codes are a kind letter, a dash and an index: M makings, A accessorys, P props, N
        // no_point_props, D de_props, as the assertions show.
        run("type 物品代码 " + code);
        run("call 测试面板 test_UI add_item");
    }
    void double_tap(string slot)
    {
        // Two press and release pairs with no frames between, so the game sees a double tap.
        for (int i = 0; i < 2; i++) { run("press " + slot); run("release " + slot); }
    }
    /// <summary>
    /// Reads a Text if the object has one, otherwise the text of the InputField of that name.
    /// </summary>
    static string text(string name) { return GameObject.Find(name).GetComponent<Text>()?.text ?? find<InputField>(name).text; }

    [Fact]
    public void money_and_materials_go_in_other_items_wait_in_the_pick_list_for_the_pick_button()
    {
        start_run();
        // A money object dropped on the player is collected at once, as the later money of 1
        // shows.
        Object.Instantiate(p.money_gameobject, p.transform.position, Quaternion.identity);
        run("release 测试按钮");
        run("call 测试面板 test_UI add_item_button");
        give("M-1");
        give("M-2");
        give("A-3");
        Engine.Frames(2);
        Assert.Equal(1, p.money);
        // Materials skip the pick list and go straight into the bag in the order given.
        Assert.Equal(new item[] { p.makings[1], p.makings[2] }, p.real_bag.bag_item);
        Assert.Equal("获得一个材料1", find<datatransf_script>("data_transf").tips_ui.text);
        // The first gain goes to the tip line; the second waits in the popup queue.
        Assert.Equal(new[] { "获得一个材料2" }, p.tanchuang_string_list);
        GameObject drop = Assert.Single(p.can_pick_item_list);
        // An accessory waits in the pick list instead of going into the bag.
        Assert.Same(p.accessorys[3], drop.GetComponent<this_item>().thisitem);
        // Moving the drop 50 units away empties the pick list on the next frame, and the pick UI
        // closes a frame after that.
        drop.transform.position += new Vector3(50, 0, 0);
        Engine.Frames(1);
        Assert.Empty(p.can_pick_item_list);
        Engine.Frames(1);
        Assert.False(p.pick_sys_UI.activeSelf);

        // back in range, the pick button takes each kind where it belongs
        drop.transform.position = p.transform.position;
        give("P-1");
        give("N-1");
        give("D-1");
        Engine.Frames(2);
        Assert.Equal(4, p.can_pick_item_list.Count);
        Assert.True(p.pick_sys_UI.activeSelf);
        float storage = a.storage_attack;
        // Each press of the pick button takes one item, so four presses take all four.
        for (int i = 0; i < 4; i++) run("release 拾取");
        Engine.Frames(1);
        Assert.Contains(p.accessorys[3], p.real_bag.bag_item);
        Assert.Same(p.props[1], p.now_prop);
        // A prop picked this way holds two charge points.
        Assert.Equal(2, p.now_prop.charge_point);
        Assert.Same(p.no_point_props[1], p.now_no_point_prop);
        // A picked no-point prop starts full.
        Assert.Equal(p.now_no_point_prop.get_count, p.now_no_point_prop.now_count);
        Assert.Contains(p.de_props[1], p.de_prop_bag.bag_item);
        // The de prop picked here raises storage_attack by 0.1.
        Assert.Equal(storage + 0.1f, a.storage_attack, 3);
        Assert.Empty(p.can_pick_item_list);
        Assert.Null(GameObject.Find("拾取界面"));
        // The popup names the prop in its rank colour with its kind in brackets.
        Assert.Contains("获得一个<color=" + rank_color.get_rank_color_string_hexadecimal(p.props[1].item_rank) + ">" + p.props[1].name + "</color>(法宝)", p.tanchuang_string_list);
    }

    [Fact]
    public void a_picked_prop_and_no_point_prop_go_in_the_bag_too()
    {
        start_run();
        run("release 测试按钮");
        run("call 测试面板 test_UI add_item_button");
        give("P-1");
        give("N-1");
        Engine.Frames(2);
        for (int i = 0; i < 2; i++) run("release 拾取");
        // Unlike the first test, prop and no-point prop are compared here as the bag's only
        // entries.
        Assert.Equal(new item[] { p.props[1], p.no_point_props[1] }, p.real_bag.bag_item);
        Engine.Frames(1);
        run("press 格_灵器1");
        // Tapping the slot shows its intro with the current count of 10.
        Assert.Equal("灵器1的介绍当前数量:10", text("介绍"));
    }

    [Fact]
    public void sell_button_sells_one_at_a_time_and_hides_when_none_is_left()
    {
        start_run();
        run("release 测试按钮");
        run("call 测试面板 test_UI add_item_button");
        give("M-1");
        give("M-1");
        give("M-2");
        Engine.Frames(2);
        run("press 格_材料1");
        run("release 出售");
        // 材料1 sells for 4 each: one of two gives money 4 and leaves the sell button up.
        Assert.Equal((4, 1, true), (p.money, p.makings[1].num, p.salt_button.activeSelf));
        run("release 出售");
        // Selling the last one hides both the sell button and the price.
        Assert.Equal((8, 0, false, false), (p.money, p.makings[1].num, p.salt_button.activeSelf, p.item_price.activeSelf));
        run("press 格_材料2");
        run("release 出售");
        Engine.Frames(1);
        // 材料2 sells for 5, so 8 + 5 = 13, and the empty bag drops it.
        Assert.Equal((13, 0), (p.money, p.makings[2].num));
        Assert.Empty(p.real_bag.bag_item);
    }

    [Fact]
    public void bag_tap_shows_the_item_and_double_tap_fits_and_removes_an_accessory()
    {
        start_run();
        bag.add_item_to_bag(p.real_bag.bag_item, 2, p.accessorys[3]);
        Engine.Frames(1);
        run("press 格_配件3");
        Assert.Equal("配件3", text("介绍名称"));
        Assert.Equal(rank_color.get_rank_color(p.accessorys[3].item_rank), find<Text>("介绍名称").color);
        Assert.True(p.salt_button.activeSelf);
        // The price digits shown are 2 and 3.
        Assert.Equal(new[] { "粗数字2", "粗数字3" }, new[] { find<Image>("十位").sprite.name, find<Image>("个位").sprite.name });
        run("release 格_配件3");
        double_tap("格_配件3");
        // A double tap fits the accessory into slot 1, adds its 0.1 attack and takes one from the
        // two held.
        Assert.Equal((3, 0.1f, 1), (a.accessory1, a.this_zengyi.attack, p.accessorys[3].num));
        Engine.Frames(1);
        double_tap("武器配件1");
        // Double-tapping the fitted slot reverses all three values.
        Assert.Equal((0, 0f, 2), (a.accessory1, a.this_zengyi.attack, p.accessorys[3].num));
    }

    [Fact]
    public void blacksmith_shows_recipes_with_the_materials_held()
    {
        start_run();
        bag.add_item_to_bag(p.real_bag.bag_item, 3, p.makings[1]);
        run("press 配方_配件1");
        Engine.Frames(1);
        Assert.Equal(("配件1", "配件1的介绍", 1), (p.black_smith_name.text, p.black_smith_info.text, p.click_accessory));
        blacksmith_item[] needs = GameObject.Find("合成配件材料").GetComponentsInChildren<blacksmith_item>();
        Assert.Equal(new item[] { p.makings[1], p.makings[2] }, needs.Select(n => n.this_item));
        // The held count of 材料1 appears on the fifth child of the need entry.
        Assert.Equal("数字3", needs[0].transform.GetChild(4).GetComponent<Image>().sprite.name);
        run("press 配方_配件5");
        Engine.Frames(1);
        Assert.Single(GameObject.Find("合成配件材料").GetComponentsInChildren<blacksmith_item>());
        run("press 武器_弓·改");
        Engine.Frames(1);
        Assert.Equal(2, p.click_arm);
        needs = GameObject.Find("派生武器材料").GetComponentsInChildren<blacksmith_item>();
        // The derived bow needs 配件3 twice plus a material, which is why the third entry has no
        // accessory.
        Assert.Equal(new item[] { p.accessorys[3], p.accessorys[3], null }, needs.Select(n => n.this_accessory));
        Assert.Same(p.makings[5], needs[2].this_item);
    }

    [Fact]
    public void prop_tap_uses_it_until_empty_long_press_opens_the_menu_room_clear_recharges()
    {
        start_run();
        p.now_prop = p.props[1];
        p.now_prop.charging_full(1);
        float hp = p.this_player.hp;
        for (int i = 0; i < 3; i++) { run("press 法宝按钮"); run("release 法宝按钮"); }
        // Three taps use up one full charge; the hp gained comes to 16 and the charge ends at 0.
        Assert.Equal((hp + 16, 0), (p.this_player.hp, p.now_prop.charge_point));
        // An empty prop shows image 0.
        Assert.Same(p.now_prop.prop_image[0], p.now_prop_image.sprite);
        run("press 法宝按钮");
        // Thirty frames of holding count as a long press and open the prop menu instead of using
        // it.
        Engine.Frames(30);
        run("release 法宝按钮");
        Engine.Frames(1);
        Assert.True(find<Animator>("法宝").GetBool("prop_on"));
        Assert.Equal(0, p.now_prop.charge_point);
        clear_boss_room();
        // Clearing the room adds one charge and switches to image 1.
        Assert.Equal(1, p.now_prop.charge_point);
        Assert.Same(p.now_prop.prop_image[1], p.now_prop_image.sprite);
    }

    [Fact]
    public void no_point_prop_shoots_and_summons_with_its_cooldown()
    {
        start_run();
        run("release 灵器图标");
        // With no no-point prop, the icon does not switch modes.
        Assert.False(p.is_use_no_point_prop);
        run("release 测试按钮");
        run("call 测试面板 test_UI add_item_button");
        give("N-1");
        Engine.Frames(2);
        run("release 拾取");
        run("release 灵器图标");
        // Using it hides the weapon's object and shows the prop's.
        Assert.Equal((true, true, false), (p.is_use_no_point_prop, p.now_no_point_prop_object.activeSelf, a.this_arm_create_object.activeSelf));
        // A large timer value lets the first shot fire at once.
        no_point_prop.attack_speed_time = 999;
        run("mouse down 960 540");
        Engine.Frames(1);
        no_point_prop_launcher shot = Engine.Objects().Select(g => g.GetComponent<no_point_prop_launcher>()).First(l => l != null);
        // One shot takes the count from 10 to 9 and spawns a launcher with attack 5 and id 1.
        Assert.Equal((9, 5f, 1), (p.now_no_point_prop.now_count, shot.this_launcher.attack, shot.this_launcher.id));
        run("mouse up 960 540");
        Engine.Frames(1);
        // After release the cooldown image starts almost full, 0.96, and is empty 25 frames later,
        // with no count given back.
        Assert.Equal(0.96f, p.no_point_prop_cd_image.fillAmount, 3);
        Engine.Frames(25);
        Assert.Equal((0f, 9), (p.no_point_prop_cd_image.fillAmount, p.now_no_point_prop.now_count));
        give("N-3");
        Engine.Frames(2);
        run("release 拾取");
        // The summon count is static, so it is reset before summoning.
        xiaoshuyao.summon_num = 0;
        run("mouse down 960 540");
        Engine.Frames(1);
        // The summon prop picked here also drops from 10 to 9 when used.
        Assert.Equal(9, p.now_no_point_prop.now_count);
        Assert.Contains(Engine.Objects(), g => g.GetComponent<summon>() != null);
        run("release 灵器图标");
        // A second release of the icon switches back to the weapon.
        Assert.Equal((false, false, true), (p.is_use_no_point_prop, p.now_no_point_prop_object.activeSelf, a.this_arm_create_object.activeSelf));
    }

    [Fact]
    public void no_point_prop_counts_run_out_refund_a_refused_summon_and_id_0_never_runs_out()
    {
        start_run();
        no_point_prop empty = p.no_point_props[2], tree = p.no_point_props[3], none = p.no_point_props[0];
        empty.now_count = none.now_count = 0;
        no_point_prop.attack_speed_time = 999;
        empty.use_no_point_prop();
        // At count 0 use is refused with a tip and the count stays 0.
        Assert.Equal(("灵器2没有了", 0), (find<datatransf_script>("data_transf").tips_ui.text, empty.now_count));
        xiaoshuyao.summon_num = 2;
        tree.use_no_point_prop();
        // At the summon cap the use is refused, the count stays at 10, and the cooldown timer is
        // reset to 0.
        Assert.Equal(("小树妖召唤数量已达上限", 10, 0f), (find<datatransf_script>("data_transf").tips_ui.text, tree.now_count, no_point_prop.attack_speed_time));
        no_point_prop.attack_speed_time = 999;
        none.use_no_point_prop();
        // Id 0 is not blocked at 0 and drops to -1.
        Assert.Equal(-1, none.now_count);
        // Resets the static summon count so later tests start at 0.
        xiaoshuyao.summon_num = 0;
    }

    [Fact]
    public void aim_guide_setters_save_settings_and_the_line_follows_the_right_stick()
    {
        // Android makes the right stick drive the aim line.
        run("platform android");
        start_run();
        string sliders = "player/Canvas/设置面板/辅助线设置/";
        run("call " + sliders + "辅助线宽度 my_slider set_value 0.3");
        run("call " + sliders + "辅助线红 my_slider set_value 0.5");
        run("call 辅助线 help_line help_line_open True");
        user_settings_data saved = user_settings_data.load_user_settings_data();
        // Each setter saves at once; the heart option stays false.
        Assert.Equal((0.3f, 0.5f, true, false), (saved.width_helpline, saved.red_helpline, saved.open_helpline, saved.open_helpheart));
        Assert.Equal(0.3f, find<LineRenderer>("辅助线").startWidth);
        run("stick right 0 1");
        Engine.Frames(1);
        // Pushing the right stick straight up turns the line to 90 degrees.
        Assert.Equal(90f, find<help_line>("辅助线").transform.eulerAngles.z, 3);
        // The line's second point follows the end marker.
        Assert.Equal(find<help_line>("辅助线").help_line_end.transform.position, find<LineRenderer>("辅助线").GetPosition(1));
    }

    [Fact]
    public void test_panel_buttons_do_what_they_say()
    {
        start_run();
        run("release 测试按钮");
        foreach (string b in new[] { "max_kill_power", "max_evdience_of_tiandi", "max_huanshuyaojing_fragment", "all_follow_pet_get", "deskill_all_open" })
            run("call 测试面板 test_UI " + b);
        player_data d = player_data.load_player_data();
        // Each button sets its value; the currency ones write the saved player data.
        Assert.Equal((999, 9999, 9999, true), (p.kill_power, d.evidence_of_tiandi, d.huanshuyaojing_fragment, d.bone_head && d.fly_pig && d.snake));
        Assert.Equal(new[] { true, true, true, true, true }, find<skill>("player").skill_canselect);
        run("call 测试面板 test_UI next_map_select 3");
        // Map choice 3 sets every upcoming map to bingchuan.
        Assert.All(find<select_map>("selectmap").map_type_read, t => Assert.Equal("bingchuan", t));
        arm_object next = a.this_armobject.next_arms[0];
        run("call 测试面板 test_UI update_thisarm");
        Assert.Equal(next.name, GameObject.Find("升级武器0").GetComponentInChildren<Text>().text);
        run("release 升级武器0");
        Engine.Frames(1);
        Assert.Same(next, a.this_armobject);
        // After the upgrade, the launch point is the new weapon object's first child.
        Assert.Same(a.this_arm_create_object.transform.GetChild(0).gameObject, a.launcher_create_point);
        run("call 测试面板 test_UI go_to_testroom");
        Engine.Frames(1);
        Assert.Contains("_boss", SceneManager.GetActiveScene().name);
        run("call 测试面板 test_UI all_enemy_dead");
        Engine.Frames(5);
        // all_enemy_dead removes every Enemy-tagged object.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        run("call 测试面板 test_UI hide_test_UI");
        Assert.Null(GameObject.Find("测试按钮"));
    }

    [Fact]
    public void joystick_example_pushes_its_body()
    {
        start_run();
        run("stick joystick_example 1 0");
        Engine.Frames(5);
        // A stick push to the right moves the sample ball right through its Rigidbody within five
        // frames.
        Assert.True(find<Rigidbody>("摇杆示例小球").velocity.x > 0);
        Assert.True(find<Transform>("摇杆示例小球").position.x > 0);
    }

    [Fact]
    public void de_prop_effects_stack_per_call()
    {
        start_run();
        de_prop.get_de_prop(9);
        de_prop.get_de_prop(9);
        de_prop.get_de_prop(16);
        de_prop.get_de_prop(99);
        // Two calls with id 9 stack to 0.1 attack in total.
        Assert.Equal(0.1f, a.this_zengyi.attack, 4);
        // Id 16 and the unknown id 99 are called as well; the totals shown are what the calls add
        // up to.
        Assert.Equal((-15f, 4f), (p.this_zengyi.maxhp_value, p.player_summonzengyi.lifetime_value));
    }

    [Fact]
    public void bag_digits_show_counts_and_prices_under_and_over_ten()
    {
        start_run();
        bag.add_item_to_bag(p.real_bag.bag_item, 12, p.makings[2]);
        bag.add_item_to_bag(p.real_bag.bag_item, 7, p.makings[1]);
        Engine.Frames(1);
        bag_item twelve = find<bag_item>("格_材料2"), seven = find<bag_item>("格_材料1");
        Assert.Equal(("粗数字1", "粗数字2"), (twelve.shi_num.sprite.name, twelve.ge_num.sprite.name));
        // Counts under ten hide the tens digit with alpha 0.
        Assert.Equal(("粗数字7", 0f), (seven.ge_num.sprite.name, seven.shi_num.color.a));
        run("press 格_材料2");
        // 材料2's price of 5 is shown as 0 and 5.
        Assert.Equal(new[] { "粗数字0", "粗数字5" }, new[] { find<Image>("十位").sprite.name, find<Image>("个位").sprite.name });
        bag_item.display_name_info(p.de_props[1]);
        // A de prop shows neither sell nor price.
        Assert.False(p.salt_button.activeSelf || p.item_price.activeSelf);
    }

    [Fact]
    public void each_accessory_comes_off_as_it_went_on_and_a_third_does_not_fit()
    {
        start_run();
        for (int id = 1; id < 8; id++)
        {
            bag.add_item_to_bag(p.real_bag.bag_item, 1, p.accessorys[id]);
            // Thirty-frame waits keep one double tap from being read with the next.
            Engine.Frames(30);
            double_tap("格_配件" + id);
            Assert.Equal(id, a.accessory1);
            Engine.Frames(30);
            double_tap("武器配件1");
        }
        // Fitting and removing all seven leaves every gain at zero.
        Assert.Equal((0f, 0f, 0, 0f, 0f, 0f), (a.this_zengyi.ballspeed, a.this_zengyi.attack, a.this_zengyi.poison, a.this_zengyi.attackspeed, a.this_zengyi.get_blood, a.crit_probability));
        bag.add_item_to_bag(p.real_bag.bag_item, 3, p.accessorys[2]);
        Engine.Frames(30);
        for (int i = 0; i < 3; i++) { double_tap("格_配件2"); Engine.Frames(30); }
        // Two copies fit, the third is refused, and two remain counted.
        Assert.Equal((2, 2, 2), (a.accessory1, a.accessory2, p.accessorys[2].num));
        Assert.Equal("只能装备两个配件", find<datatransf_script>("data_transf").tips_ui.text);
    }

    [Fact]
    public void blacksmith_weapon_recipe_counts_a_fitted_accessory()
    {
        start_run();
        bag.add_item_to_bag(p.real_bag.bag_item, 2, p.accessorys[3]);
        bag.add_item_to_bag(p.real_bag.bag_item, 1, p.makings[5]);
        a.accessory2 = 3;
        run("press 武器_弓·改");
        blacksmith_item[] needs = GameObject.Find("派生武器材料").GetComponentsInChildren<blacksmith_item>();
        // The fitted accessory counts with the two in the bag, making 3; the material shows 1.
        Assert.Equal(new[] { "数字3", "数字2", "数字1" }, needs.Select(n => n.transform.GetChild(4).GetComponent<Image>().sprite.name));
        // a stack of red materials counts its amount, not its one bag entry
        bag.add_item_to_bag(p.real_bag.bag_item, 2, p.makings[5]);
        run("press 武器_弓·改");
        Engine.Frames(1);
        needs = GameObject.Find("派生武器材料").GetComponentsInChildren<blacksmith_item>();
        // Adding two more of 材料5 makes its count 3 while the bag still holds it as one entry.
        Assert.Equal("数字3", needs[2].transform.GetChild(4).GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void prop_charges_only_up_to_its_maximum_and_an_empty_one_does_nothing()
    {
        start_run();
        p.now_prop = p.props[3];
        p.now_prop.charging_full(3);
        clear_boss_room();
        // charging_full(3) and a cleared room leave the charge at 1, as asserted.
        Assert.Equal(1, p.now_prop.charge_point);
        p.now_prop = p.props[2];
        p.use_prop();
        // Using an empty prop adds no buff.
        Assert.False(buff.exist_buff(p.this_player.buff_list, buff_type.violentBreathe));
        select_map map = find<select_map>("selectmap");
        // Three haveenemy calls add two charges here.
        for (int i = 0; i < 3; i++) map.haveenemy();
        Assert.Equal(2, p.now_prop.charge_point);
        p.use_prop();
        Assert.True(buff.exist_buff(p.this_player.buff_list, buff_type.violentBreathe));
    }

    [Fact]
    public void test_panel_item_codes()
    {
        start_run();
        run("release 测试按钮");
        run("call 测试面板 test_UI add_item_button");
        give("X-1");
        // Errors replace the code field's text: an unknown kind, a missing index and a non-number
        // index each give their own message.
        Assert.Equal("请选择正确的物品类型", text("物品代码"));
        give("M-");
        Assert.Equal("请选择正确的物品类型或选择正确的物品号", text("物品代码"));
        give("M-x");
        Assert.Equal("序号错误", text("物品代码"));
        Engine.Frames(1);
        // Refused codes add nothing.
        Assert.Equal(0, p.makings[0].num);
        run("call 物品数量 Slider set_value 3");
        Assert.Equal("3", text("物品数量文本"));
        give("M-4");
        Engine.Frames(1);
        // The quantity slider sets how many one add_item gives: 3.
        Assert.Equal(3, p.makings[4].num);
        // An index past the array makes the reflected call throw.
        Assert.Throws<System.Reflection.TargetInvocationException>(() => give("M-99"));
    }
}
