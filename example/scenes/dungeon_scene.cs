// The dungeon: the waiting room (scene 5), the rooms select_map.create_map names, iron_room,
// 通关房, the tutorial first_player_caoyuan and the dead screen.
using UnityEngine;
using UnityEngine.UI;
using static scene_builder;

public static class dungeon_scene
{
    public static void build(string name)
    {
    }
}
