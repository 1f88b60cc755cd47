// Title, character select and Home, driven as the start does.
using System.IO;
using gameobjects;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class home_tests : game_fixture
{
    /// <summary>A save past the tutorial, with the given currencies and 焚谷's durability.</summary>
    static void returning(int souls = 0, int evidence = 0, int fragments = 0, int fengu = 50)
    {
        global_data g = global_data.load_global_data();
        // Clearing is_new_player is what sends button_entergame to select_player instead of the
        // tutorial scene, as the first two tests compare.
        g.is_new_player = false;
        g.player_name = "阿明";
        global_data.save_global_data(g);
        player_data p = player_data.load_player_data();
        p.fragment_souls = souls;
        p.evidence_of_tiandi = evidence;
        p.huanshuyaojing_fragment = fragments;
        p.fengu_durability = fengu;
        p.kill_monster_num = 17;
        player_data.save_player_data(p);
    }

    /// <summary>Title, enter, pick a hero and a weapon slot, on to Home.</summary>
    void home(int hero = 3, int arm = 1)
    {
        // Requires a prior returning(): with a new-player save, button_entergame goes to
        // first_player_caoyuan and the hero buttons never appear.
        load(0);
        run("call Canvas UI_script button_entergame");
        // One frame lets the scene change to select_player before its Canvas handlers are called.
        run("frames 1");
        run("call Canvas UI_script button_click" + hero);
        run("call Canvas UI_script armselect" + arm);
        run("call Canvas UI_script button_yesselect");
        // Two frames let the Home scene load and its objects start, so callers can find
        // player_role and read transf right after.
        run("frames 2");
    }

    /// <summary>
    /// Returns the part of the console reply after the first " = ", the value alone, so assertions
    /// compare plain text such as "True" or "120".
    /// </summary>
    static string get(string what) { return run("get " + what).Split(" = ")[1]; }
    static string call(string method) { return run("call player_role player_role " + method); }
    /// <summary>
    /// Compares against the text "True" because get returns the value as a string.
    /// </summary>
    static bool shown(string path) { return get(path + " Transform gameObject.activeSelf") == "True"; }
    /// <summary>
    /// Looked up again on each access, so it follows the persistent object across scene loads.
    /// </summary>
    static datatransf_script transf { get { return find<datatransf_script>("data_transf"); } }
    /// <summary>
    /// Reloads the save on every read, so an assertion sees what the game last saved rather than a
    /// copy taken earlier in the test.
    /// </summary>
    static player_data data { get { return player_data.load_player_data(); } }

    [Fact]
    public void a_new_player_enters_the_tutorial_with_the_bow()
    {
        load(0);
        run("call Canvas UI_script button_entergame");
        Assert.Equal("ok, scene first_player_caoyuan", run("frames 1"));
        // Without a returning save, the tutorial is entered as hero 1 with the bow in first_player
        // mode.
        Assert.Equal((1, arm_types.bow, game_modes.first_player), (transf.id, transf.first_arm, transf.game_mode));
    }

    [Fact]
    public void a_returning_player_enters_character_select()
    {
        returning();
        load(0);
        run("call Canvas UI_script button_entergame");
        Assert.Equal("ok, scene select_player", run("frames 1"));
        Assert.Equal(game_modes.ordinary, transf.game_mode);
    }

    [Fact]
    public void delete_save_removes_the_data_and_makes_a_new_player()
    {
        returning(souls: 100);
        load(0);
        run("call Canvas UI_script delete_save_UI");
        // delete_save_UI only opens a confirm popup; the save is removed by delete_save
        // afterwards.
        Assert.True(shown("Canvas/删除存档弹窗"));
        run("call Canvas UI_script delete_save");
        Assert.False(shown("Canvas/删除存档弹窗"));
        Assert.Equal("删除成功", transf.tips_ui.text);
        // The file check proves the player save itself is gone, and entering again then lands in
        // the tutorial as a new player.
        Assert.False(File.Exists(Application.persistentDataPath + "/game_data/player_data.bin"));
        run("call Canvas UI_script button_entergame");
        Assert.Equal("ok, scene first_player_caoyuan", run("frames 1"));
    }

    [Fact]
    public void about_panels_reopen_after_closing_and_exit_quits()
    {
        load(0);
        run("call Canvas UI_script button_aboutus");
        Assert.True(shown("Canvas/关于游戏面板/更新面板"));
        run("call Canvas UI_script music_plan_display");
        Assert.True(shown("Canvas/关于游戏面板/音乐面板"));
        // The update and music sub-panels replace each other rather than stacking.
        Assert.False(shown("Canvas/关于游戏面板/更新面板"));
        run("call Canvas UI_script close_about");
        // Closing and pressing about again must show the panel, so closing does not leave it
        // unable to open.
        Assert.False(shown("Canvas/关于游戏面板"));
        run("call Canvas UI_script button_aboutus");
        Assert.True(shown("Canvas/关于游戏面板"));
        run("call Canvas UI_script exit_game");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void select_a_hero_weapon_pet_and_skin_then_Home()
    {
        returning();
        load(0);
        run("call Canvas UI_script button_entergame");
        run("frames 1");
        run("call Canvas UI_script button_click2");
        // Selecting hero 2 fills the stat bars; its health slider reads 120.
        Assert.Equal("120", get("生命进度条 Slider value"));
        run("call Canvas UI_script armselect1");
        // Picking weapon slot 1 then updates the attack-speed bar to 0.8.
        Assert.Equal("0.8", get("攻速进度条 Slider value"));
        run("call Canvas UI_script select_follow_pet");
        Assert.True(shown("Canvas/宠物皮肤面板/宠物面板/小猪"));
        Assert.False(shown("Canvas/宠物皮肤面板/宠物面板/飞猪"));
        Assert.False(shown("Canvas/宠物皮肤面板/皮肤面板/仙紫"));
        // After choosing pet 1 and skin 1, a second select_follow_pet closes the panel, so that
        // button toggles it.
        run("call Canvas UI_script select_follower_pet 1");
        run("call Canvas UI_script select_skin 1");
        run("call Canvas UI_script select_follow_pet");
        Assert.False(shown("Canvas/宠物皮肤面板"));
        run("call Canvas UI_script button_yesselect");
        Assert.Equal("ok, scene Home", run("frames 2"));
        // Hero 2 with slot 1 maps to id 2 and magic_plant, and the pet and skin choices ride along
        // in data_transf.
        Assert.Equal((2, arm_types.magic_plant, 1, 1), (transf.id, transf.first_arm, transf.follower_pet_id, transf.skin_id));
        // 万华 is the one chosen, so she is not standing in the base, and wears the skin
        Assert.Null(GameObject.Find("万华"));
        // The player's animator gets the controller named skin0.
        Assert.Equal("skin0", get("zhujue Animator runtimeAnimatorController"));
    }

    [Fact]
    public void back_returns_to_the_title()
    {
        returning();
        load(0);
        run("call Canvas UI_script button_entergame");
        run("frames 1");
        run("call Canvas UI_script button_backfirst");
        Assert.Equal("ok, scene start", run("frames 2"));
        // Returning to the title must not leave a second data_transf object; exactly one carries
        // the tag.
        Assert.Single(GameObject.FindGameObjectsWithTag("data_transf"));
    }

    [Fact]
    public void a_hero_at_durability_0_stays_locked()
    {
        // A durability of 0 for 焚谷 is what locks hero 1 on the select screen.
        returning(fengu: 0);
        load(0);
        run("call Canvas UI_script button_entergame");
        run("frames 1");
        run("call Canvas UI_script button_click1");
        Assert.Equal("(焚谷已经残破不堪，无法出战)", get("介绍 Text text"));
        // The slot's weapon image is hidden, alpha 0.
        Assert.Equal(0f, find<UnityEngine.UI.Image>("武器1").color.a);
        run("call Canvas UI_script armselect1");
        run("call Canvas UI_script button_yesselect");
        Assert.Equal("请选择人物", get("介绍 Text text"));
        // button_yesselect refuses: the intro text asks for a hero, and one frame later the scene
        // is still select_player.
        Assert.Equal("ok, scene select_player", run("frames 1"));
    }

    [Theory]
    [InlineData(1, 1, 1, arm_types.bow)]
    [InlineData(1, 2, 4, arm_types.axe)]
    [InlineData(1, 3, 6, arm_types.boomerang_blade)]
    [InlineData(2, 1, 2, arm_types.magic_plant)]
    [InlineData(3, 1, 3, arm_types.shenji_crossbow)]
    [InlineData(3, 2, 5, arm_types.magic_stone)]
    [InlineData(4, 1, 7, arm_types.fast_sword)]
    public void button_yesselect_remaps_the_weapon_to_the_hero_id(int hero, int arm, int id, arm_types weapon)
    {
        returning();
        home(hero, arm);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        // The id is derived from the hero and slot pair, as in the data rows: hero 1 slot 2 gives
        // id 4 with the axe, and hero 3 slot 2 gives id 5 with magic_stone.
        Assert.Equal((id, weapon), (transf.id, transf.first_arm));
    }

    [Fact]
    public void a_slot_without_a_weapon_asks_for_one()
    {
        returning();
        load(0);
        run("call Canvas UI_script button_entergame");
        run("frames 1");
        run("call Canvas UI_script button_click2");
        // Hero 2 has no weapon in slot 2, so confirming asks for a weapon and does not leave the
        // screen.
        run("call Canvas UI_script armselect2");
        run("call Canvas UI_script button_yesselect");
        Assert.Equal("请选择武器", get("介绍 Text text"));
        Assert.Equal("ok, scene select_player", run("frames 1"));
    }

    [Fact]
    public void walk_with_the_axes_and_the_saved_stick_layout()
    {
        // The settings are saved before Home loads, so the player's left stick has to read them at
        // start.
        user_settings_data s = new user_settings_data { handle_position_first_1 = true, left_handle_position = new Vector2(-500, -200), left_handle_size = 1.5f };
        user_settings_data.save_user_settings_data(s);
        returning();
        home();
        run("axis -1 0");
        run("frames 10");
        // Ten frames at full left input move the player from the origin to x = -2.60, 0.26 a
        // frame, and the negative x scale flips the sprite to face left.
        Assert.Equal("(-2.60, 0.00, 0.00)", get("player_role Transform position"));
        Assert.Equal("(-1.00, 1.00, 1.00)", get("player_role Transform localScale"));
        Assert.Equal(1f, find<Animator>("zhujue").GetFloat("running"));
        Transform stick = find<player_role>("player_role").lefthandle.transform;
        Assert.Equal((new Vector3(-500, -200, 0), 1.5f), (stick.localPosition, stick.localScale.x));
    }

    [Fact]
    public void walk_with_the_stick_on_android()
    {
        // Setting the platform makes player_role take the on-screen stick instead of the axes.
        Application.platform = RuntimePlatform.Android;
        returning();
        home();
        // The stick command echoes the input vector it set, here (0.00, 0.50).
        Assert.Contains("(0.00, 0.50)", run("stick left 0 0.5"));
        run("frames 10");
        // After ten frames of that input the player stands at y = 2.60.
        Assert.Equal("(0.00, 2.60, 0.00)", get("player_role Transform position"));
        run("stick left 0 0");
        run("frames 1");
        // Once the stick is back at zero, the running parameter drops to 0 after one frame.
        Assert.Equal(0f, find<Animator>("zhujue").GetFloat("running"));
    }

    [Fact]
    public void walk_into_an_NPC_and_talk_through_every_line()
    {
        returning();
        home(hero: 1);
        run("axis 0 1");
        // Twelve frames walking up bring hero 1 within range of the NPC, whose talk button then
        // shows.
        run("frames 12");
        run("axis 0 0");
        Assert.True(shown("Canvas/shenji_talk_button"));
        call("shenji_talk");
        string first = get("talk_string my_text text");
        Assert.StartsWith("<color=#5ee6fc>神机</color>", first);
        // Pages through the talk, capped at three presses, stopping as soon as the box closes.
        for (int i = 0; i < 3 && shown("Canvas/talk_text_box"); i++) call("display_talkstring_button");
        Assert.False(shown("Canvas/talk_text_box"));
        call("zhujue_talk");
        // The hero's own talk puts the saved player name into its first line.
        Assert.Contains("阿明", get("talk_string my_text text"));
        call("display_talkstring_button");
        Assert.Contains("守护妖魔肆虐下的众生", get("talk_string my_text text"));
        call("display_talkstring_button");
        // The second line is followed by closing, so the hero's talk has two pages.
        Assert.False(shown("Canvas/talk_text_box"));
        // a talk left on its second page: the next one still starts at its own first line
        call("zhujue_talk");
        call("display_talkstring_button");
        call("shenji_talk");
        // Starting the NPC talk after the hero's talk was left on page two must still begin at the
        // NPC's first line.
        Assert.StartsWith("<color=#5ee6fc>神机</color>", get("talk_string my_text text"));
        Assert.True(shown("Canvas/talk_text_box"));
        run("axis 0 -1");
        run("frames 3");
        // Walking down for three frames leaves the range and hides the talk button.
        Assert.False(shown("Canvas/shenji_talk_button"));
    }

    [Fact]
    public void the_box_shows_the_currencies()
    {
        returning(souls: 120, evidence: 2, fragments: 9);
        home();
        run("axis 0 -1");
        // Down twelve frames and then right twelve reach the box; its button shows only while in
        // range.
        run("frames 12");
        run("axis 1 0");
        run("frames 12");
        Assert.True(shown("Canvas/xiangzi_button"));
        call("xiangzibutton");
        // The text lists every currency with one entry per line; the ones returning() did not set
        // show 0.
        Assert.Equal("灵魂碎片为:120\n妖怪精核为:0\n特别妖元为:0\n普通妖元为:0\n大妖之力碎片为:0\n幻术碎片为:9\n天地之证为:2\n", get("xiangzi_text Text text"));
        call("xiangziclose");
        Assert.False(shown("Canvas/xiangzi_plan"));
    }

    [Fact]
    public void repair_costs_ten_souls_a_point_and_refuses_without_saving()
    {
        returning(souls: 300, fengu: 0);
        player_data p = data;
        p.wanhua_durability = 30;
        player_data.save_player_data(p);
        home();
        // Opening repair shows the cost for 焚谷 at durability 0: 50 points at 10 souls each is 500.
        call("repairbutton");
        Assert.Equal("当前需要灵魂碎片：500", get("need Text text"));
        call("soul_repair");
        Assert.Equal("灵魂碎片不足", transf.tips_ui.text);
        // A refused repair leaves both souls and durability unchanged in the save.
        Assert.Equal((300, 0), (data.fragment_souls, data.fengu_durability));
        call("soul_button2");
        // soul_button2 switches to 万华 at 30, so 20 missing points cost 200.
        Assert.Equal("当前需要灵魂碎片：200", get("need Text text"));
        call("soul_repair");
        Assert.Equal("修复成功", transf.tips_ui.text);
        // 300 - 200 leaves 100 souls, and 万华 is back at 50.
        Assert.Equal((100, 50), (data.fragment_souls, data.wanhua_durability));
        call("soul_repair");
        // At full durability a further repair is refused with its own message.
        Assert.Equal("万华完整无缺，无需修复", transf.tips_ui.text);
        call("repair_close");
        Assert.False(shown("Canvas/repair_plan"));
    }

    [Fact]
    public void rewards_cost_evidence_of_tiandi()
    {
        returning(evidence: 3);
        home();
        call("selectreward_button");
        Assert.True(shown("Canvas/select_reward_plan"));
        call("getpassreward_button");
        // getpassreward_button closes the select panel and opens the reward list that sure_reward
        // works on.
        Assert.False(shown("Canvas/select_reward_plan"));
        call("sure_reward");
        // Confirming with nothing chosen only asks for a choice.
        Assert.Equal("请选择要兑换的物品", get("reward_info_text my_text text"));
        call("reward_item_button 4");
        Assert.Equal("万华皮肤：仙紫\n需要四个天地之证兑换", get("reward_info_text my_text text"));
        call("sure_reward");
        // Item 4 asks for four evidence while the player holds three, so it is refused.
        Assert.Equal("天地之证不足", get("reward_info_text my_text text"));
        call("reward_item_button 1");
        call("sure_reward");
        Assert.Equal("兑换成功", get("reward_info_text my_text text"));
        // Item 1 costs two here, leaving 3 - 2 = 1 and unlocking fly_pig.
        Assert.Equal((true, 1), (data.fly_pig, data.evidence_of_tiandi));
        call("reward_item_button 2");
        call("sure_reward");
        // Item 2 spends the last one and unlocks snake.
        Assert.Equal((true, 0), (data.snake, data.evidence_of_tiandi));
        // closing forgets the choice
        call("getpassreward_button");
        // Closing the list resets the chosen reward id to 0.
        Assert.Equal(0, find<player_role>("player_role").now_get_reward_id);
    }

    [Fact]
    public void upgrades_cost_fragments_up_to_their_caps()
    {
        returning(fragments: 16);
        home();
        call("gethuanshuyaojingreward_button");
        Assert.Equal("幻术碎片：16", get("fragment_num Text text"));
        call("get_huanshuyaojing_reward_add_button hp");
        // Adding hp from LV0 shows the LV1 text with its cost of two fragments.
        Assert.Equal("人偶生命强化LV1(初始生命增加,需要两个幻术碎片)", get("currency0 Text text"));
        // Switches to the character page, where the wanhua_life_power and gang_air upgrades are.
        call("get_huanshuyaojing_reward_character_small_button");
        call("get_huanshuyaojing_reward_add_button wanhua_life_power");
        call("get_huanshuyaojing_reward_add_button gang_air");
        call("get_huanshuyaojing_reward_add_button gang_air");
        // These four upgrades spend 15 of the 16 fragments.
        Assert.Equal("幻术碎片：1", get("fragment_num Text text"));
        player_data p = data;
        Assert.Equal((1, 1, 2, 1), (p.hp_lv, p.wanhua_lifepower_lv, p.gang_air_remove_attack_lv, p.huanshuyaojing_fragment));
        call("get_huanshuyaojing_reward_add_button gang_air");
        // gang_air stops at LV2; a third add only shows the max-level tip.
        Assert.Equal("已到满级", transf.tips_ui.text);
        call("get_huanshuyaojing_reward_add_button launcher_count");
        Assert.Equal("幻术碎片数量不足", transf.tips_ui.text);
        // With one fragment left, launcher_count is refused and nothing is spent.
        Assert.Equal((0, 1), (data.launcher_count_lv, data.huanshuyaojing_fragment));
    }

    [Fact]
    public void level_caps_hold_for_each_upgrade()
    {
        returning(fragments: 500);
        home();
        call("gethuanshuyaojingreward_button");
        foreach (string tag in new[] { "hp", "attack", "movespeed", "attackspeed", "ballspeed", "wanhua_life_power", "launcher_count", "launcher_recovery_speed", "gang_air" })
            for (int i = 0; i < 12; i++) call("get_huanshuyaojing_reward_add_button " + tag);
        player_data p = data;
        Assert.Equal((10, 10, 10, 10, 10, 10), (p.hp_lv, p.attack_lv, p.movespeed_lv, p.attackspeed_lv, p.ballspeed_lv, p.wanhua_lifepower_lv));
        Assert.Equal((5, 5, 2), (p.launcher_count_lv, p.launcher_recovery_speed_lv, p.gang_air_remove_attack_lv));
        // The expected remainder is 500 minus the sum of all capped upgrades; nothing more is
        // taken once a cap is reached.
        Assert.Equal(500 - 5 * 20 - 30 - 2 * 20 - 10, p.huanshuyaojing_fragment);
    }

    [Fact]
    public void the_big_spirit_crystal_panel()
    {
        returning();
        home();
        run("axis 0 -1");
        run("frames 13");
        run("axis 1 0");
        // Thirteen frames down and twenty-two right reach the big spirit crystal, whose button
        // shows only while in range.
        run("frames 22");
        Assert.True(shown("Canvas/big_spirit_button"));
        call("big_spiritbutton");
        Assert.True(shown("Canvas/big_spirit_plan"));
        call("big_spiritclose");
        Assert.False(shown("Canvas/big_spirit_plan"));
    }

    [Fact]
    public void the_volume_is_kept_and_read_back()
    {
        returning();
        home();
        call("setting_button");
        run("call volume_slider Slider set_value 0.6");
        // Moving the slider sets the music AudioSource on data_transf and also saves the value in
        // user settings.
        Assert.Equal(0.6f, find<AudioSource>("data_transf").volume);
        Assert.Equal(0.6f, user_settings_data.load_user_settings_data().music_volume);
        call("continue_game");
        Assert.False(shown("Canvas/setting_plan"));
        call("setting_button");                         // one press opens it again
        Assert.True(shown("Canvas/setting_plan"));
        call("continue_game");
        // Loading another scene and opening settings again proves the slider reads the saved 0.6
        // back rather than keeping it in memory.
        SceneManager.LoadScene(2);
        Engine.Frames(2);
        call("setting_button");
        Assert.True(shown("Canvas/setting_plan"));
        Assert.Equal("0.6", get("volume_slider Slider value"));
        call("close_game");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void the_encyclopedia_stops_time_and_shows_the_kill_count()
    {
        returning();
        home();
        // Releasing the encyclopedia button opens it with the saved kill count of 17 and hides the
        // button.
        run("release baike_button");
        Assert.Equal("除妖数:17", get("除妖数 Text text"));
        Assert.False(shown("Canvas/baike_button"));
        run("axis 1 0");
        run("frames 5");
        // With the encyclopedia open, five frames of input do not move the player from the origin,
        // so time is stopped.
        Assert.Equal("(0.00, 0.00, 0.00)", get("player_role Transform position"));
        run("call baike_canvas UI_script fumolu_system_button");
        Assert.True(shown("baike_canvas/系统"));
        Assert.False(shown("baike_canvas/人偶"));
        run("call baike_canvas UI_script hide_thisobject");
        // Hiding the encyclopedia sets timeScale back to 1 and brings its button back.
        Assert.Equal(1f, Time.timeScale);
        Assert.True(shown("Canvas/baike_button"));
    }

    [Fact]
    public void the_gates_of_Home_lead_to_the_waiting_room()
    {
        returning();
        home();
        run("axis -1 0");
        run("frames 35");
        // Thirty-five frames to the left reach the gate, whose button shows only while near it.
        Assert.True(shown("Canvas/world_of_magic_sprite_button"));
        run("axis 1 0");
        run("frames 70");
        // Seventy frames back to the right end in wait_room, still in ordinary mode.
        Assert.Equal("wait_room", SceneManager.GetActiveScene().name);
        Assert.Equal(game_modes.ordinary, transf.game_mode);
    }
}
