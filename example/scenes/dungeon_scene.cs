// The dungeon: the waiting room (scene 5), the rooms select_map.create_map names, iron_room,
// 通关房, the tutorial first_player_caoyuan and the dead screen.
using UnityEngine;
using UnityEngine.UI;
using static scene_builder;

public static class dungeon_scene
{
    // the enemies of each area (huanshuyaojing_creat_enemy_manager's lists) and each boss's id
    static readonly (string area, int[] ids)[] area_enemies =
    {
        ("senlin", new[] { 32, 33, 34, 3 }), ("duanjianshanzhuang", new[] { 30, 31, 28, 29 }), ("bingchuan", new[] { 13, 11, 14, 3 }),
        ("huoshan", new[] { 18, 23, 24, 25, 26, 27 }), ("huangye", new[] { 35, 36, 37, 17 }), ("caoyuan", new[] { 17, 19, 20, 21 }),
    };
    static readonly (string boss, int id)[] bosses = { ("bailangwang", 12), ("huodou", 5), ("yezhuwang", 4), ("jingjishizhe", 15), ("wannianshuyao", 41) };

    public static void build(string name)
    {
        switch (name)
        {
            case "wait_room":
                player_object.build();
                break;
            case "first_player_caoyuan":
                player_object.build();
                foreach (int id in new[] { 17, 19 }) combat_prefabs.enemy(id, new Vector3(-4 + 8 * (id - 17) / 2, 5, 0));
                door("iron_door");
                break;
            case "dead":
                dead_screen();
                break;
            case "iron_room":
                make("map_manager").AddComponent<map_manager>();
                door("pass_door");
                break;
            case "通关房":
                make("map_manager").AddComponent<map_manager>();
                door("iron_door");
                break;
            default:
                room(name);
                break;
        }
    }

    /// <summary>A room of a floor: map_manager, the four ways out, and what its name holds (enemies, boss and iron door, chest, event thing).</summary>
    static void room(string name)
    {
        make("map_manager").AddComponent<map_manager>();
        way("door_up", 0, 9, 2, 1);
        way("door_down", 0, -9, 2, 1);
        way("door_left", -14, 0, 1, 2);
        way("door_right", 14, 0, 1, 2);
        if (name.Contains("_boss"))
        {
            foreach (var b in bosses) if (name.StartsWith(b.boss)) combat_prefabs.enemy(b.id, new Vector3(0, 5, 0));
            // where the bosses' herds come out
            for (int i = 0; i < 2; i++) make("召唤点" + i, null, true, "enemy_summon_point").transform.position = new Vector3(-6 + 12 * i, 3, 0);
            door("iron_door");
        }
        else if (name.Contains("_chest"))
            solid("宝箱", 0, 3).GetComponent<BoxCollider2D>().isTrigger = true;
        else if (name.StartsWith("event_spider"))
        {
            add<event_mapmanager>(make("event_mapmanager"));
            add<eventthing_script>(solid("茧", 0, 4));
        }
        else if (name.StartsWith("power_broke_out"))
        {
            add<event_mapmanager>(make("event_mapmanager"));
            add<eventthing_script>(solid("妖力爆发妖王水晶", 0, 4));
        }
        else if (!name.Contains("_first"))
            foreach (var a in area_enemies)
                if (name.StartsWith(a.area))
                    for (int i = 0; i < 2; i++) combat_prefabs.enemy(a.ids[Random.Range(0, a.ids.Length)], new Vector3(-4 + 8 * i, 5, 0));
    }

    /// <summary>A way into the next room: a trigger the hero walks into.</summary>
    static void way(string name, float x, float y, float w, float h)
    {
        GameObject g = make(name);
        g.transform.position = new Vector3(x, y, 0);
        BoxCollider2D c = add<BoxCollider2D>(g);
        c.isTrigger = true;
        c.size = new Vector2(w, h);
    }

    /// <summary>A door.cs door (iron_door or pass_door) above the start.</summary>
    static void door(string tag)
    {
        GameObject g = make(tag, null, true, tag);
        g.transform.position = new Vector3(0, 7, 0);
        add<SpriteRenderer>(g);
        add<Animator>(g);
        add<BoxCollider2D>(g).isTrigger = true;
        add<door>(g);
    }

    static GameObject solid(string name, float x, float y)
    {
        GameObject g = make(name);
        g.transform.position = new Vector3(x, y, 0);
        add<SpriteRenderer>(g);
        add<BoxCollider2D>(g);
        return g;
    }

    /// <summary>The dead screen: its camera and the button back Home.</summary>
    static void dead_screen()
    {
        GameObject camera = make("Camera", null, true, "MainCamera");
        add<Camera>(camera);
        GameObject canvas = make("Canvas");
        UI_script ui = add<UI_script>(canvas);
        text("死亡", canvas.transform, "人偶已破碎");
        add<Button>(make("回到庇护之所", canvas.transform)).onClick.AddListener(ui.dead_start);
    }
}
