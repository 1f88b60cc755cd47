// The illusion arenas {area}_huanshuyaojing: spawn points and the wave managers.
using UnityEngine;
using UnityEngine.UI;
using static scene_builder;

public static class arena_scene
{
    public static void build(string name)
    {
    }
}
