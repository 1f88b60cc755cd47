// The persistent dungeon hero "player" (player_s, skill, arm, help_line, its child selectmap) and
// the dungeon UI its fields point at. Combat parts come from combat_prefabs, the item UI from item_ui.
using UnityEngine;
using UnityEngine.UI;
using static scene_builder;

public static class player_object
{
    public static GameObject build()
    {
        GameObject player = make("player", null, true, "Player_s");
        combat_prefabs.attach(player);
        item_ui.attach(player);
        return player;
    }
}
