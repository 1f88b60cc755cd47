// The illusion arena and the rules it rests on: the wave groups and the boss wave,
// the exit after the last wave with the fragments, the enemy ids of each area.
using System.Linq;
using gameobjects;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class arena_tests : game_fixture
{
    string scene { get { return SceneManager.GetActiveScene().name; } }
    huanshuyaojing_map_manager arena { get { return find<huanshuyaojing_map_manager>("map_manager"); } }
    static string get(string what) { return run("get " + what).Split(" = ")[1]; }

    /// <summary>From Home through the illusion gate into the arena, with hero 1; drawn again until
    /// it is the area's arena with that boss.</summary>
    void enter_arena(string area = "bingchuan", string boss = "bailangwang")
    {
        for (int seed = 1; scene != area + "_huanshuyaojing" || find<select_map>("selectmap").boss_name != boss; seed++)
        {
            Engine.Reset();
            load(0);
            find<datatransf_script>("data_transf").id = 1;
            find<datatransf_script>("data_transf").first_arm = arm_types.bow;
            load(2);
            Random.InitState(seed);
            run("call player_role player_role to_world_of_magic_sprite");
            Engine.Frames(3);
        }
    }

    GameObject[] enemies { get { return GameObject.FindGameObjectsWithTag("Enemy"); } }
    string waves { get { return get("player/Canvas/幻术妖境波数/波数 Text text"); } }
    static int fragments { get { return player_data.load_player_data().huanshuyaojing_fragment; } }

    /// <summary>Runs frames until the wave's enemies have come out (0.5 s after its group appears).</summary>
    void spawned()
    {
        for (int i = 0; i < 60 && enemies.Length == 0; i++) Engine.Frames(1);
    }
    void kill_all()
    {
        run("call player/Canvas/测试面板 test_UI all_enemy_dead");
        Engine.Frames(2);
    }

    [Fact]
    public void the_arena_from_home_to_the_boss_and_back_with_fragments()
    {
        // the volcano's enemies (18, 23-27) and 荆棘使者 (15)
        enter_arena("huoshan", "jingjishizhe");
        // 11 groups then the boss; the test panel's kill all ends each wave
        for (int i = 0; i < 40 && GameObject.Find("transform_door") == null; i++)
        {
            Engine.Frames(30);
            run("call player/Canvas/测试面板 test_UI all_enemy_dead");
        }
        Assert.Equal("12/12", waves);
        Assert.Equal(12, fragments);
        // up to the door above the middle, stand on it
        run("axis 0 1");
        for (int i = 0; i < 200 && find<player_s>("player").transform.position.y < 6; i++) Engine.Frames(1);
        run("axis 0 0");
        run("frames 80");
        Assert.Equal("Home", scene);
        Assert.Equal(12, fragments);
        // the next start from Home is an ordinary run
        Assert.Equal(game_modes.ordinary, find<datatransf_script>("data_transf").game_mode);
    }

    [Fact]
    public void eleven_different_groups_come_one_wave_at_a_time_then_the_boss_of_boss_name()
    {
        enter_arena();
        // 11 of the 12 groups drawn at the start; each wave's enemies stand on its group's points
        Assert.Single(arena.all_creat_enemy_gameobjects);
        for (int w = 1; w <= 11; w++)
        {
            spawned();
            Assert.Equal(w + "/12", waves);
            GameObject group = Engine.Objects().Last(g => g.name.StartsWith("creat_enemy_gameobjects"));
            Assert.Equal(group.transform.childCount, enemies.Length);
            Assert.All(enemies, e => Assert.Contains(new[] { 13, 11, 14, 3 }, id => id == e.GetComponentInParent<enemy>().id));
            // no next wave while one enemy of this one lives
            Engine.Frames(1);
            enemies[0].GetComponentInParent<enemy>().this_enemy.hp = 0;
            Engine.Frames(30);
            Assert.Equal(w + "/12", waves);
            kill_all();
        }
        Assert.Equal(11, Engine.Objects().Where(g => g.name.StartsWith("creat_enemy_gameobjects")).Select(g => g.name).Distinct().Count());
        spawned();
        Engine.Frames(1);
        Assert.Equal("bailangwang", find<select_map>("selectmap").boss_name);
        enemy boss = Assert.Single(enemies).GetComponentInParent<enemy>();
        Assert.Equal((12, enemy_types.boss), (boss.id, boss.this_enemy.enemy_type));
        Assert.Null(GameObject.Find("transform_door"));
        Assert.Equal(0, fragments);
    }

    [Fact]
    public void the_exit_waits_for_a_clear_room_and_pays_the_fragments_once()
    {
        enter_arena();
        spawned();
        // the L key skips the counter past the last wave: the door shows, the live wave keeps it shut
        for (int i = 0; i < 12; i++)
        {
            run("key L");
            run("frames 1");
        }
        Engine.Frames(1);
        Assert.Equal("12/12", waves);
        Assert.True(GameObject.Find("transform_door").activeSelf);
        find<player_s>("player").transform.position = new Vector3(0, 6, 0);
        Engine.Frames(100);
        Assert.EndsWith("_huanshuyaojing", scene);
        Assert.Equal(0, fragments);
        // the wave dies: no boss after the skip, the room is clear, the fragments are paid once
        kill_all();
        Engine.Frames(20);
        Assert.Empty(enemies);
        Assert.Equal(12, fragments);
        Engine.Frames(80);
        Assert.Equal("Home", scene);
        Assert.Equal(12, fragments);
    }

    [Fact]
    public void each_area_spawns_its_own_enemy_ids()
    {
        enter_arena();
        var areas = new (string area, int[] ids)[] { ("huangye", new[] { 35, 36, 37, 17 }), ("huoshan", new[] { 18, 23, 24, 25, 26, 27 }), ("senlin", new[] { 32, 33, 34, 3 }) };
        foreach (var a in areas)
        {
            SceneManager.LoadScene(a.area + "_huanshuyaojing");
            Engine.Frames(1);
            spawned();
            Assert.NotEmpty(enemies);
            Assert.All(enemies, e => Assert.Contains(e.GetComponentInParent<enemy>().id, a.ids));
        }
    }

    [Fact]
    public void jingjishizhe_skill_raises_four_thorns_five_and_ten_to_each_side()
    {
        load(0);
        find<datatransf_script>("data_transf").id = 1;
        find<datatransf_script>("data_transf").first_arm = arm_types.bow;
        load(5);
        rooms.find_bossroom(find<select_map>("selectmap").map_rooms).name = "jingjishizhe_boss";
        run("call player/Canvas/测试面板 test_UI go_to_testroom");
        Engine.Frames(2);
        enemy boss = Assert.Single(enemies).GetComponentInParent<enemy>();
        Assert.Equal((15, "荆棘使者"), (boss.id, boss.this_enemy.name));
        boss.this_enemy.skillcd_time = boss.this_enemy.skillcd;
        Engine.Frames(1);
        skill_object[] thorns = boss.GetComponentsInChildren<skill_object>();
        Assert.All(thorns, t => Assert.Equal(15, t.id));
        Assert.Equal(new float[] { 10, 5, -5, -10 }, thorns.Select(t => t.transform.position.x - boss.transform.position.x));
    }
}
