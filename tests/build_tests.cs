// The title scene and the rules the build rests on: the room list and the save
// files.
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using gameobjects;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Runs the title scene and checks the rules the build leans on: the save files it writes, the name
/// prompt, the FPS text and the tip panel, the room list helpers and how loaders treat partial
/// saves. Each test works on the files under data_folder, so a save written in one step is what the
/// next load reads; Engine.Reset followed by scene_builder.register starts a fresh engine over
/// those same files. write_save serializes a JSON string with BinaryFormatter, so a test can write
/// a save that holds only some keys.
/// </summary>
public class build_tests : game_fixture
{
    [Fact]
    public void first_start_asks_for_a_name_and_keeps_it()
    {
        // With no save files, the first title load writes both data files and shows the 自定义名称 name
        // panel.
        load(0);
        Assert.True(File.Exists(data_folder + "/game_data/user_settings_data.bin"));
        Assert.True(File.Exists(data_folder + "/game_data/global_data.bin"));
        Assert.Contains("activeSelf = True", run("get Canvas/自定义名称 RectTransform gameObject.activeSelf"));

        run("type Canvas/自定义名称/输入名字框 小明");
        run("call data_transf datatransf_script player_name_set");
        Assert.Equal("小明", global_data.load_global_data().player_name);
        Assert.Null(GameObject.Find("自定义名称"));

        // Engine.Reset drops the running objects but leaves the files, so this second load reads
        // the stored name and must not show the panel again.
        Engine.Reset();
        scene_builder.register();
        load(0);
        Assert.Null(GameObject.Find("自定义名称"));
    }

    [Fact]
    public void fps_and_tips_show_and_hide_as_the_steps_count()
    {
        user_settings_data s = user_settings_data.load_user_settings_data();
        s.FPS_bool = true;
        // The setting is saved before load(0) so that the scene reads FPS_bool when it starts.
        user_settings_data.save_user_settings_data(s);
        load(0);
        Engine.Frames(99);
        Assert.Equal("FPS:50", find<Text>("FPS").text);

        run("call Canvas UI_script continue_game");
        Assert.Equal("没有检测到继续游戏的存档", find<Text>("tips_text").text);
        // The tip panel lasts exactly 100 frames: it is still there after 99 and gone after one
        // more.
        Engine.Frames(99);
        Assert.NotNull(GameObject.Find("tips_plan"));
        Engine.Frames(1);
        Assert.Null(GameObject.Find("tips_plan"));
    }

    [Fact]
    public void rooms_are_found_by_cell_and_cleared_there()
    {
        List<rooms> map = new List<rooms> { new rooms(new Vector2Int(0, 1), "a"), new rooms(new Vector2Int(2, 0), "chest") };
        Assert.True(rooms.exist_room(map, new Vector2Int(2, 0)));
        Assert.False(rooms.exist_room(map, new Vector2Int(1, 1)));
        Assert.Equal("a", rooms.find_room(map, new Vector2Int(0, 1)).name);
        // A cell with no room gives back a default room rather than null, at (0,0) with an empty
        // name.
        rooms miss = rooms.find_room(map, new Vector2Int(5, 5));
        Assert.Equal(new Vector2Int(0, 0), miss.position);
        Assert.Equal("", miss.name);

        // Both rooms start with enemies; a cell with no room reports none, and set_noenemy clears
        // only the cell it is given.
        Assert.True(rooms.room_haveenemy(map, new Vector2Int(2, 0)));
        Assert.False(rooms.room_haveenemy(map, new Vector2Int(5, 5)));
        rooms.set_noenemy(map, new Vector2Int(2, 0));
        Assert.False(rooms.room_haveenemy(map, new Vector2Int(2, 0)));
        Assert.True(rooms.room_haveenemy(map, new Vector2Int(0, 1)));
    }

    [Fact]
    public void saves_keep_the_defaults_of_keys_the_file_lacks()
    {
        write_save("player_data.bin", "{\"fragment_souls\":7}");
        player_data p = player_data.load_player_data();
        Assert.Equal(7, p.fragment_souls);
        // Keys missing from the JSON keep the values a new object starts with, here 50 and true.
        Assert.Equal(50, p.kui_durability);
        Assert.True(p.small_pig);

        p.evidence_of_tiandi = 3;
        player_data.save_player_data(p);
        Assert.Equal(3, player_data.load_player_data().evidence_of_tiandi);

        write_save("user_settings_data.bin", "{\"FPS_bool\":true}");
        user_settings_data s = user_settings_data.load_user_settings_data();
        Assert.True(s.FPS_bool);
        Assert.Equal(new user_settings_data().left_handle_size, s.left_handle_size);
    }

    /// <summary>
    /// Writes the JSON as one serialized string, in the same form the loaders read, so a file can
    /// carry just the keys a test names.
    /// </summary>
    void write_save(string file, string json)
    {
        Directory.CreateDirectory(data_folder + "/game_data");
        using (FileStream f = File.Create(data_folder + "/game_data/" + file))
        {
#pragma warning disable SYSLIB0011
            new BinaryFormatter().Serialize(f, json);
#pragma warning restore SYSLIB0011
        }
    }
}
