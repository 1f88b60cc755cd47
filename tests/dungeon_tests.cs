// A dungeon run and the rules it rests on:
// create_map, a room's clear state, the floor counter and door.cs's endings, the saved run.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using gameobjects;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays dungeon runs from the title or Home scene and checks floor generation, room clearing and
/// doors, drops kept per room, events, the upgrade panel, endings and the saved run. start_run
/// brings hero 1 into the first room of a floor, and enter, kill_all and stand_on then act on the
/// live scene the way doors and fights would. p, sele and scene are looked up again on every use,
/// so they follow the objects of whatever scene is loaded now, including after Engine.Reset. Save
/// files under data_folder carry a run across Engine.Reset and scene_builder.register.
/// </summary>
public class dungeon_tests : game_fixture
{
    /// <summary>
    /// Found fresh on each use, since scene loads and resets replace the objects.
    /// </summary>
    player_s p { get { return find<player_s>("player"); } }
    select_map sele { get { return find<select_map>("selectmap"); } }
    string scene { get { return SceneManager.GetActiveScene().name; } }

    /// <summary>From the title with hero 1 into the waiting room, as Home's pass_door does; closes the floor's opening line.</summary>
    void start_run()
    {
        load(0);
        find<datatransf_script>("data_transf").id = 1;
        find<datatransf_script>("data_transf").first_arm = arm_types.bow;
        // Scene 5 opens the floor; 60 frames let its opening dialogue appear before it is closed.
        load(5);
        Engine.Frames(60);
        if (GameObject.Find("对话框") != null) run("call 对话框 text_talk display_talkstring_button");
        Engine.Frames(1);
    }

    /// <summary>Goes to a room of the floor as its door would.</summary>
    void enter(rooms r)
    {
        // now_position is set before the load so that the room scene reads where the hero is.
        p.now_position = r.position;
        SceneManager.LoadScene(r.name);
        Engine.Frames(2);
    }

    void kill_all()
    {
        // Destroys each enemy's root object, and the two frames let the room notice it is clear.
        foreach (GameObject e in GameObject.FindGameObjectsWithTag("Enemy")) Object.Destroy(e.GetComponentInParent<enemy>().gameObject);
        Engine.Frames(2);
    }

    /// <summary>Stands the hero on a door until door.cs has counted its 75 steps.</summary>
    void stand_on(string door)
    {
        p.transform.position = GameObject.Find(door).transform.position;
        // 80 frames is more than the 75 steps a door counts before it acts.
        Engine.Frames(80);
    }

    [Fact]
    public void a_run_from_home_makes_a_floor_and_enters_its_first_room()
    {
        load(0);
        find<datatransf_script>("data_transf").id = 2;
        find<datatransf_script>("data_transf").first_arm = arm_types.magic_plant;
        load(2);
        // Standing at x = 9.5 in Home passes the door into a new floor.
        GameObject.Find("player_role").transform.position = new Vector3(9.5f, 0, 0);
        Engine.Frames(4);
        Assert.EndsWith("_first", scene);
        Assert.Equal(1, p.now_guanqia);
        // Hero 2 is 万华, with 120 hp.
        Assert.Equal("万华", p.this_player.name);
        Assert.Equal(120, p.this_player.hp);
        Assert.Contains(sele.now_event, new[] { "event_spider", "power_broke_out" });
        // the minimap's middle cell is the current room
        Assert.Equal("房间2", GameObject.Find("小地图").transform.GetChild(12).GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void the_stick_moves_the_hero_at_his_speed()
    {
        run("platform android");
        start_run();
        run("stick left 0 1");
        Engine.Frames(10);
        // Ten frames of full stick up move 0.17 × 80 × 0.2 = 2.72 units.
        Assert.Equal(0.17f * 80 * 0.2f, p.transform.position.y, 3);
        run("stick left 0 0");
        // aiming with the right stick turns the hero and the arm that way
        run("stick right -1 1");
        Engine.Frames(1);
        Assert.Equal(-1, p.this_player.creature_gameobject.transform.localScale.x);
        // Aiming up-left flips the hero's x scale to -1 and turns the arm to 315 degrees.
        Assert.Equal(315, GameObject.Find("arm").transform.eulerAngles.z, 3);
        buff.add_buff(p.this_player.buff_list, buff_type.shackles);
        run("stick left 0 -1");
        Engine.Frames(5);
        // While shackled, pushing the stick down leaves y where it was.
        Assert.Equal(0.17f * 80 * 0.2f, p.transform.position.y, 3);
    }

    [Fact]
    public void a_cleared_room_shows_the_tip_and_the_minimap_once_and_its_doors_lead_on()
    {
        start_run();
        rooms first = sele.map_rooms[0];
        Assert.False(first.have_enemy);                 // no enemies: cleared on arrival, without the tip
        Assert.Null(GameObject.Find("tips_plan"));
        // Picks a neighbour next to the first room whose name ends in a digit and that is not the
        // event room.
        rooms next = sele.map_rooms.First(r => Mathf.Abs(r.position.x) + Mathf.Abs(r.position.y) == 1 && char.IsDigit(r.name.Last()) && !r.name.StartsWith(sele.now_event));
        // The door is the one facing the neighbour's offset from the first room at (0, 0).
        string way = next.position.x == 1 ? "door_right" : next.position.x == -1 ? "door_left" : next.position.y == 1 ? "door_up" : "door_down";
        p.transform.position = GameObject.Find(way).transform.position;
        Engine.Frames(2);
        Assert.Equal(next.name, scene);
        Assert.Equal(next.position, p.now_position);
        Assert.True(next.have_enemy);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
        // an uncleared room keeps its doors shut
        Vector2Int stay = p.now_position;
        // This is the door back toward the first room; it stays shut while enemies live.
        p.transform.position = GameObject.Find(way == "door_up" ? "door_down" : way == "door_down" ? "door_up" : way == "door_left" ? "door_right" : "door_left").transform.position;
        Engine.Frames(2);
        Assert.Equal(stay, p.now_position);
        p.transform.position = Vector3.zero;

        // A coin is dropped before clearing, so the test can see later that the room keeps it
        // where it was.
        Object.Instantiate(p.money_gameobject, new Vector3(5, -5, 0), Quaternion.identity);
        kill_all();
        Assert.False(next.have_enemy);
        Assert.True(next.tips);
        Assert.Equal("此处妖物斩杀殆尽", find<Text>("tips_text").text);
        // the minimap around the new room: the first room behind it is drawn cleared
        Assert.Equal("房间1", GameObject.Find("小地图").transform.GetChild(12 - next.position.x + 5 * next.position.y).GetComponent<Image>().sprite.name);

        // back to the first room and in again: the room stays clear, its drop is where it was
        p.transform.position = GameObject.Find(way == "door_up" ? "door_down" : way == "door_down" ? "door_up" : way == "door_left" ? "door_right" : "door_left").transform.position;
        Engine.Frames(2);
        Assert.Equal(first.name, scene);
        Assert.Null(GameObject.FindGameObjectWithTag("money"));
        p.transform.position = GameObject.Find(way).transform.position;
        Engine.Frames(2);
        Assert.Equal(next.name, scene);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        Assert.Equal(new Vector3(5, -5, 0), GameObject.FindGameObjectWithTag("money").transform.position);
    }

    [Fact]
    public void a_cleared_boss_room_leads_through_the_rest_room_and_its_upgrades_to_the_next_floor()
    {
        start_run();
        rooms boss = rooms.find_bossroom(sele.map_rooms);
        enter(boss);
        Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
        stand_on("iron_door");
        // Standing on the iron door for 80 frames does nothing while the boss lives.
        Assert.Equal(boss.name, scene);                 // shut while the boss lives
        kill_all();
        // Stepping off and waiting resets the door's count before the second try.
        p.transform.position = Vector3.zero;
        Engine.Frames(2);
        stand_on("iron_door");
        Assert.Equal("iron_room", scene);
        Assert.Equal(2, p.now_guanqia);
        Assert.Equal(new Vector2Int(0, 0), p.now_position);
        // The rest room offers three different items, which appear as three item objects.
        Assert.Equal(3, p.de_prop_pool.Distinct().Count());
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("item").Length);   // the goods

        // the upgrade panel of tier 1: confirm waits for all three choices
        run("release player/Canvas/强化选择面板/skill_left");
        run("release player/Canvas/强化选择面板/player_right");
        run("release player/Canvas/强化选择面板/确认");
        // Confirm with only two rows chosen leaves the panel open.
        Assert.NotNull(GameObject.Find("强化选择面板"));
        run("release player/Canvas/强化选择面板/arm_left");
        // A chosen button turns yellow (1, 0.8, 0).
        Assert.Equal(new Color(1, 0.8f, 0, 1), find<Image>("arm_left").color);
        run("release player/Canvas/强化选择面板/确认");
        skill s = find<skill>("player");
        Assert.True(s.skill_left1 && s.player_right1 && s.arm_left1);
        // Only the chosen tier-1 entries are set, and skill_canselect[0] is spent.
        Assert.False(s.skill_right1 || s.player_left1 || s.arm_right1 || s.skill_canselect[0]);
        Assert.Null(GameObject.Find("强化选择面板"));

        int areas = sele.map_type_read.Count;
        stand_on("pass_door");
        Assert.EndsWith("_first", scene);
        // Moving to the next floor uses up one area from map_type_read.
        Assert.Equal(areas - 1, sele.map_type_read.Count);
        Assert.Equal(2, p.now_guanqia);
    }

    [Fact]
    public void the_iron_door_ends_the_run_after_the_last_floor_and_the_tutorial()
    {
        start_run();
        File.WriteAllText(data_folder + "/game_data/last_game_data.bin", "x");
        // Floor 6 is the last, so the cleared boss room's iron door leads to 通关房.
        p.now_guanqia = 6;
        enter(rooms.find_bossroom(sele.map_rooms));
        kill_all();
        stand_on("iron_door");
        Assert.Equal("通关房", scene);
        Assert.Equal(0, p.now_guanqia);
        // Finishing the run deletes the saved run, and the quit that follows does not write it
        // again.
        Assert.False(File.Exists(data_folder + "/game_data/last_game_data.bin"));
        Engine.ApplicationQuit();                       // a finished run is not saved again
        Assert.False(File.Exists(data_folder + "/game_data/last_game_data.bin"));
        stand_on("iron_door");
        Assert.Equal("Home", scene);
        Assert.Null(GameObject.Find("player"));
        Engine.Reset();
        scene_builder.register();

        // the tutorial: its iron door opens at once and leads to the clear room, the next run is ordinary
        load(0);
        // A new player's start goes into the tutorial floor first_player_caoyuan.
        run("call Canvas UI_script button_entergame");
        Engine.Frames(2);
        Assert.Equal("first_player_caoyuan", scene);
        Assert.Equal(1, p.now_guanqia);
        stand_on("iron_door");
        Assert.Equal("通关房", scene);
        Assert.Equal(game_modes.ordinary, find<datatransf_script>("data_transf").game_mode);
        // After the tutorial the mode is ordinary and is_new_player is saved as false.
        Assert.False(global_data.load_global_data().is_new_player);
    }

    [Fact]
    public void a_room_gets_back_only_the_drops_left_in_it()
    {
        start_run();
        // this floor has X10, X11 and X15; X15 becomes X1, whose name X10 and X11 hold
        rooms one = sele.map_rooms.First(r => r.name.EndsWith("15"));
        rooms one_more = sele.map_rooms.First(r => r.name.EndsWith("10"));
        // For example, a room ending in 10 gives one.name the same text minus its last 0, so one
        // room's name is the start of another's.
        one.name = one_more.name.TrimEnd('0');
        enter(one_more);
        Object.Instantiate(p.accessorys_perfab[1], new Vector3(3, 3, 0), Quaternion.identity);
        // Records the drops of the current room, as is done before a room is left.
        fall_gameobject_info.add_room_fall_gameobject_info();
        enter(one);
        // The room whose name is the shorter one must not pick up the drops of the room whose name
        // starts with it.
        Assert.Empty(GameObject.FindGameObjectsWithTag("item"));
        enter(one_more);
        Assert.Single(GameObject.FindGameObjectsWithTag("item"));
    }

    [Fact]
    public void the_chest_drops_once_a_floor()
    {
        start_run();
        enter(rooms.find_chestroom(sele.map_rooms));
        Assert.False(rooms.find_chestroom(sele.map_rooms).have_enemy);
        Assert.Null(GameObject.Find("tips_plan"));       // a chest room gets no clear tip
        p.transform.position = GameObject.Find("宝箱").transform.position;
        Engine.Frames(2);
        Assert.Single(GameObject.FindGameObjectsWithTag("item"));
        // Opening the chest clears can_get_chest_fall, so stepping off and on again drops nothing
        // more.
        Assert.False(p.can_get_chest_fall);
        p.transform.position = Vector3.zero;
        Engine.Frames(2);
        p.transform.position = GameObject.Find("宝箱").transform.position;
        Engine.Frames(2);
        Assert.Single(GameObject.FindGameObjectsWithTag("item"));
    }

    [Fact]
    public void death_shows_the_dead_screen_then_home_and_ends_the_saved_run()
    {
        start_run();
        File.WriteAllText(data_folder + "/game_data/last_game_data.bin", "x");
        p.kill_ordinary_num = 3;
        p.kill_boss_num = 1;
        p.this_player.hp = 0;
        Engine.Frames(2);
        Assert.Equal("dead", scene);
        Assert.Null(GameObject.Find("player"));
        Assert.False(File.Exists(data_folder + "/game_data/last_game_data.bin"));
        // kill_monster_num is the run's ordinary plus boss kills: 3 + 1 = 4.
        Assert.Equal(4, player_data.load_player_data().kill_monster_num);
        run("release Canvas/回到庇护之所");
        Engine.Frames(1);
        Assert.Equal("Home", scene);
    }

    [Fact]
    public void create_map_makes_one_cell_per_room_with_one_boss_at_the_farthest_one_chest_and_one_event()
    {
        load(0);
        find<datatransf_script>("data_transf").id = 1;
        find<datatransf_script>("data_transf").first_arm = arm_types.bow;
        find<datatransf_script>("data_transf").game_mode = game_modes.first_player;
        load(5);
        // 300 seeds check the map rules over many random layouts.
        for (int seed = 0; seed < 300; seed++)
        {
            Random.InitState(seed);
            // The boss list holds jingjishizhe twice; one entry is used per map, so six become
            // five.
            sele.set_boss_pool(new List<string> { "wannianshuyao", "bailangwang", "jingjishizhe", "yezhuwang", "huodou", "jingjishizhe" });
            sele.map_type_read = new List<string> { "huangye", "huoshan", "duanjianshanzhuang", "bingchuan", "senlin", "caoyuan" };
            sele.now_event = "event_spider";
            sele.create_map();
            List<rooms> map = sele.map_rooms;
            Assert.InRange(map.Count, 8, 14);
            // No two rooms share a cell.
            Assert.Equal(map.Count, map.Select(r => r.position).Distinct().Count());
            Assert.EndsWith("_first", map[0].name);
            Assert.Single(map, r => r.name.EndsWith("_boss"));
            Assert.Single(map, r => r.name.EndsWith("_chest"));
            Assert.Single(map, r => r.name == "event_spider1");
            int far = map.Max(r => Mathf.Abs(r.position.x) + Mathf.Abs(r.position.y));
            rooms boss = rooms.find_bossroom(map);
            // The boss sits at the largest Manhattan distance from (0, 0); another room may tie
            // with it.
            Assert.Equal(far, Mathf.Abs(boss.position.x) + Mathf.Abs(boss.position.y));
            Assert.Equal(5, sele.map_type_read.Count);
            Assert.Equal(5, sele.get_boss_pool().Count);
        }
    }

    [Fact]
    public void the_spider_event_room_plays_its_dialogue_and_rewards_the_first_stage()
    {
        start_run();
        sele.now_event = "event_spider";
        sele.dual_eventtextasset();
        sele.create_map();
        Engine.Frames(60);
        run("call 对话框 text_talk display_talkstring_button");
        enter(sele.map_rooms.First(r => r.name == "event_spider1"));
        Engine.Frames(30);
        // Non-breaking spaces in the text are swapped for plain ones before matching.
        Assert.Contains("前面有一个奇怪的茧", find<Text>("对话内容").text.Replace("\u00A0", " "));
        run("call 对话框 text_talk display_talkstring_button");
        Assert.Null(GameObject.Find("对话框"));

        p.transform.position = GameObject.Find("茧").transform.position;
        Engine.Frames(2);
        run("release player/Canvas/调查");
        // Time stops while the investigation dialogue is open and runs again once it closes.
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("茧里裹着一只小蜘蛛精", find<Text>("对话内容").text.Replace("\u00A0", " "));
        run("release player/Canvas/对话框/下一句");
        Assert.StartsWith("得到了一个配件", find<Text>("对话内容").text);
        Assert.Single(p.real_bag.bag_item, i => i is accessory);
        run("release player/Canvas/对话框/下一句");
        Assert.Null(GameObject.Find("对话框"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, sele.event_progress);
        // The next stage's talk starts after this one's "end", at index 7.
        Assert.Equal(7, sele.stringlist_index);         // the next stage's talk starts after this one's "end"
        Assert.True(p.event_bool);
        Assert.Equal("看来这周围不只有普通妖怪出现，还有某种昆虫类妖怪出没", find<Text>("tips_text").text);
    }

    [Fact]
    public void the_event_talk_closes_on_the_last_end_of_its_list()
    {
        start_run();
        sele.now_event = "event_spider";
        sele.dual_eventtextasset();
        // four stages, each from where the last one ended; the fourth is the list's last "end"
        for (int stage = 0; stage < 4; stage++)
        {
            run("call selectmap select_map send_event_string");
            // Up to three presses per stage close its talk, and the loop stops once the dialogue
            // box is gone.
            for (int i = 0; i < 3 && GameObject.Find("对话框") != null; i++) run("release player/Canvas/对话框/下一句");
        }
        Assert.Null(GameObject.Find("对话框"));
        Assert.Equal((4, 15), (sele.event_progress, sele.stringlist_index));
    }

    [Fact]
    public void a_run_stopped_on_a_later_floor_continues_from_the_title_with_its_bag_money_and_upgrades()
    {
        start_run();
        skill s = find<skill>("player");
        p.now_guanqia = 3;
        p.money = 42;
        bag.add_item_to_bag(p.real_bag.bag_item, 3, p.makings[2]);
        float zengji = s.fengu_skill_attack_zengji;
        foreach (int id in new[] { 5, 12 })
        {
            bag.add_item_to_bag(p.de_prop_bag.bag_item, 1, p.de_props[id]);
            // Items 5 and 12 are taken as well as bagged, so their effects apply now and must
            // apply again after the reload.
            de_prop.get_de_prop(id);
        }
        s.skill_left1 = s.player_right1 = s.arm_left1 = true;
        s.skill_right2 = s.player_left2 = s.arm_right2 = true;
        string[] names = sele.map_rooms.Select(r => r.name).ToArray();
        // Quitting writes the run save; the reset and reload below read only that file.
        Engine.ApplicationQuit();
        Engine.Reset();
        scene_builder.register();

        load(0);
        run("call Canvas UI_script continue_game");
        Engine.Frames(3);
        Assert.Equal(names[0], scene);
        // The continued run keeps the same rooms in the same order.
        Assert.Equal(names, sele.map_rooms.Select(r => r.name).ToArray());
        Assert.Equal(3, p.now_guanqia);
        Assert.Equal(42, p.money);
        Assert.Equal(3, p.real_bag.bag_item.Single().num);
        // its bag slot shows the count at once, and the tens digit again from 10 on
        bag_item slot = find<bag_item>("格_材料2");
        Assert.Equal((1f, 0f), (slot.ge_num.color.a, slot.shi_num.color.a));
        bag.add_item_to_bag(p.real_bag.bag_item, 18, p.makings[2]);
        Engine.Frames(1);
        // 3 + 18 = 21, so the tens digit shows 2 and the units digit shows 1, with the tens digit
        // visible again.
        Assert.Equal(("粗数字2", "粗数字1", 1f), (slot.shi_num.sprite.name, slot.ge_num.sprite.name, slot.shi_num.color.a));
        s = find<skill>("player");
        Assert.True(s.skill_left1 && s.player_right1 && s.arm_left1 && s.skill_right2 && s.player_left2 && s.arm_right2);
        Assert.False(s.skill_right1 || s.player_left1 || s.arm_right1 || s.skill_left2 || s.player_right2 || s.arm_left2);
        Assert.Equal("焚谷", p.this_player.name);
        // the passive items work on the hero again
        Assert.Equal((2, zengji + 0.1f), (p.this_player.kill_recovery, s.fengu_skill_attack_zengji));
        Assert.Equal(game_modes.ordinary, find<datatransf_script>("data_transf").game_mode);
    }
}
