// Scene 2, Home: player_role and its joystick, the NPCs, the panels of the base.
using UnityEngine;
using UnityEngine.UI;
using static scene_builder;

public static class home_scene
{
    public static void build()
    {
    }
}
