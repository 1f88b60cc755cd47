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
        make("arm", player.transform); // TEMP until combat lands
    }

    /// <summary>An enemy by id at a position (a plain stand-in until combat's enemies land).</summary>
    public static GameObject enemy(int id, Vector3 position)
    {
        GameObject g = make("enemy" + id, null, true, "Enemy");
        g.transform.position = position;
        add<global::enemy>(g).id = id;
        add<BoxCollider2D>(g).isTrigger = true;
        return g;
    }
}
