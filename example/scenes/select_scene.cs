// Scene 1, character select: UI_script's weapon, lore and skill texts, the stat sliders, the pet and skin panels.
using UnityEngine;
using UnityEngine.UI;
using static scene_builder;

public static class select_scene
{
    public static void build()
    {
    }
}
