// Issue 4: a dungeon run (J16, J18, J21-J23, J31-J33, J35, J3) and the rules it rests on:
// create_map, a room's clear state, the floor counter and door.cs's endings, the saved run.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using gameobjects;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class dungeon_tests : game_fixture
{
    player_s p { get { return find<player_s>("player"); } }
    select_map sele { get { return find<select_map>("selectmap"); } }
    string scene { get { return SceneManager.GetActiveScene().name; } }

    /// <summary>From the title with hero 1 into the waiting room, as Home's pass_door does; closes the floor's opening line.</summary>
    void start_run()
    {
        load(0);
        find<datatransf_script>("data_transf").id = 1;
        find<datatransf_script>("data_transf").first_arm = arm_types.bow;
        load(5);
        Engine.Frames(60);
        if (GameObject.Find("对话框") != null) run("call 对话框 text_talk display_talkstring_button");
        Engine.Frames(1);
    }

    /// <summary>Goes to a room of the floor as its door would.</summary>
    void enter(rooms r)
    {
        p.now_position = r.position;
        SceneManager.LoadScene(r.name);
        Engine.Frames(2);
    }

    void kill_all()
    {
        foreach (GameObject e in GameObject.FindGameObjectsWithTag("Enemy")) Object.Destroy(e);
        Engine.Frames(2);
    }

    /// <summary>Stands the hero on a door until door.cs has counted its 75 steps.</summary>
    void stand_on(string door)
    {
        p.transform.position = GameObject.Find(door).transform.position;
        Engine.Frames(80);
    }

    [Fact]
    public void a_run_from_home_makes_a_floor_and_enters_its_first_room()
    {
        load(0);
        find<datatransf_script>("data_transf").id = 2;
        load(2);
        GameObject.Find("player_role").transform.position = new Vector3(9.5f, 0, 0);
        Engine.Frames(4);
        Assert.EndsWith("_first", scene);
        Assert.Equal(1, p.now_guanqia);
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
        Assert.Equal(0.17f * 80 * 0.2f, p.transform.position.y, 3);
        run("stick left 0 0");
        p.this_player.bool_shackles = true;
        run("stick left 0 -1");
        Engine.Frames(5);
        Assert.Equal(0.17f * 80 * 0.2f, p.transform.position.y, 3);
    }

    [Fact]
    public void a_cleared_room_shows_the_tip_and_the_minimap_once_and_its_doors_lead_on()
    {
        start_run();
        rooms first = sele.map_rooms[0];
        Assert.False(first.have_enemy);                 // no enemies: cleared on arrival, without the tip
        Assert.Null(GameObject.Find("tips_plan"));
        rooms next = sele.map_rooms.First(r => Mathf.Abs(r.position.x) + Mathf.Abs(r.position.y) == 1 && char.IsDigit(r.name.Last()) && !r.name.StartsWith(sele.now_event));
        string way = next.position.x == 1 ? "door_right" : next.position.x == -1 ? "door_left" : next.position.y == 1 ? "door_up" : "door_down";
        p.transform.position = GameObject.Find(way).transform.position;
        Engine.Frames(2);
        Assert.Equal(next.name, scene);
        Assert.Equal(next.position, p.now_position);
        Assert.True(next.have_enemy);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
        // an uncleared room keeps its doors shut
        Vector2Int stay = p.now_position;
        p.transform.position = GameObject.Find(way == "door_up" ? "door_down" : way == "door_down" ? "door_up" : way == "door_left" ? "door_right" : "door_left").transform.position;
        Engine.Frames(2);
        Assert.Equal(stay, p.now_position);
        p.transform.position = Vector3.zero;

        GameObject money = Object.Instantiate(p.money_gameobject, new Vector3(5, -5, 0), Quaternion.identity);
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
}
