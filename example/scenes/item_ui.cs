// The item side of the dungeon UI: bag, blacksmith, prop and 灵器 buttons, the test panel, and
// the item prefabs of player_s's *_perfab arrays.
using UnityEngine;
using UnityEngine.UI;
using static scene_builder;

public static class item_ui
{
    /// <summary>The item panels and prefabs of the player object.</summary>
    public static void attach(GameObject player)
    {
    }
}
