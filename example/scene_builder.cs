// The start's scene builder: for each scene the code loads, it makes only the objects that the
// scripts look up by name, tag or field, with blank art (Unity scene files are not written).
// Each scene's objects are made in example/scenes/.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class scene_builder
{
    public static void register()
    {
        Engine.SceneNames = new List<string> { "start", "select_player", "Home", "first_player_caoyuan", "iron_room", "wait_room" };
        Engine.BuildScene = build;
    }

    static void build(string name)
    {
        switch (name)
        {
            case "start": title_scene.build(); break;
            case "select_player": select_scene.build(); break;
            case "Home": home_scene.build(); break;
            default:
                if (name.EndsWith("_huanshuyaojing")) arena_scene.build(name);
                else dungeon_scene.build(name);
                break;
        }
    }

    // Plain makers for the builders; each object gets a RectTransform when it is UI.
    public static GameObject make(string name, Transform parent = null, bool active = true, string tag = null)
    {
        GameObject g = new GameObject(name, typeof(RectTransform));
        if (parent != null) g.transform.SetParent(parent, false);
        if (tag != null) g.tag = tag;
        g.SetActive(active);
        return g;
    }
    public static T add<T>(GameObject g) where T : Component { return g.AddComponent<T>(); }
    public static Text text(string name, Transform parent, string value = "", bool active = true)
    {
        Text t = add<Text>(make(name, parent, active));
        t.text = value;
        return t;
    }
    public static Image image(string name, Transform parent, bool active = true) { return add<Image>(make(name, parent, active)); }
    public static T asset<T>(string name) where T : UnityEngine.Object, new() { return new T { name = name }; }
    public static T[] assets<T>(string name, int count) where T : UnityEngine.Object, new()
    {
        T[] a = new T[count];
        for (int i = 0; i < count; i++) a[i] = asset<T>(name + i);
        return a;
    }
}
