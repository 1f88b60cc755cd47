// Issue 6: the illusion arena (J17) and the rules it rests on: the wave groups and the boss wave,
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

    /// <summary>From Home through the illusion gate into the arena, with hero 1.</summary>
    void enter_arena()
    {
        load(0);
        find<datatransf_script>("data_transf").id = 1;
        find<datatransf_script>("data_transf").first_arm = arm_types.bow;
        load(2);
        // bingchuan's enemies and the boss bailangwang (12): ids that have an enemy class
        Random.InitState(15);
        run("call player_role player_role to_world_of_magic_sprite");
        Engine.Frames(3);
    }

    [Fact]
    public void J17_the_arena_from_home_to_the_boss_and_back_with_fragments()
    {
        enter_arena();
        Assert.EndsWith("_huanshuyaojing", scene);
        Assert.Equal(game_modes.world_of_magic_sprite, find<datatransf_script>("data_transf").game_mode);
        // 11 groups then the boss; the test panel's kill all ends each wave
        for (int i = 0; i < 40 && GameObject.Find("transform_door") == null; i++)
        {
            Engine.Frames(30);
            run("call player/物品界面/测试面板 test_UI all_enemy_dead");
        }
        Assert.Equal("12/12", get("player/UI/幻术妖境波数/波数 Text text"));
        Assert.Equal(12, player_data.load_player_data().huanshuyaojing_fragment);
        // up to the door above the middle, stand on it
        run("axis 0 1");
        for (int i = 0; i < 200 && find<player_s>("player").transform.position.y < 6; i++) Engine.Frames(1);
        run("axis 0 0");
        run("frames 80");
        Assert.Equal("Home", scene);
        Assert.Equal(12, player_data.load_player_data().huanshuyaojing_fragment);
    }
}
