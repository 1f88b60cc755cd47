// Combat's prefabs: the hero's weapon objects and launchers, enemies by id, enemy launchers,
// damage numbers, drops and summons, with blank art.
using UnityEngine;
using UnityEngine.UI;
using static scene_builder;

public static class combat_prefabs
{
    /// <summary>The weapon and combat parts of the player object.</summary>
    public static void attach(GameObject player)
    {
    }
}
