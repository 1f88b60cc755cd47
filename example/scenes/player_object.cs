// The persistent dungeon hero "player" (player_s, skill, arm, help_line, its child selectmap) and
// the dungeon UI its fields point at. Combat parts come from combat_prefabs, the item UI from item_ui.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static scene_builder;

public static class player_object
{
    public static GameObject build()
    {
        // the root: its body moves; its solid box player_coll (which the hero's own shots pass) touches event things (tag Player_s)
        GameObject player = make("player", null, true, "Player_s");
        add<Rigidbody2D>(player);
        add<BoxCollider2D>(make("player_coll", player.transform, true, "Player_s"));
        player_s p = add<player_s>(player);
        skill s = add<skill>(player);
        s.thisplayer_s = p;

        // the hero sprite (creature_gameobject): the trigger box that launchers, drops and doors meet
        GameObject body = make("人物", player.transform, true, "Player");
        add<SpriteRenderer>(body);
        // 武刃连击的每一下（arm设attack）：挥到一半砍中，挥完可以接下一击
        Animator body_animator = add<Animator>(body);
        body_animator.AddClipEvent("attack", 0.15f, "fast_sword_attack_pain");
        body_animator.AddClipEvent("attack", 0.3f, "fast_sword_attack_end");
        add<BoxCollider2D>(body).isTrigger = true;
        add<player>(body);

        GameObject camera = make("Camera", player.transform, true, "MainCamera");
        add<Camera>(camera);
        add<camera_fllower>(camera);
        camera.transform.localPosition = new Vector3(0, 0, -10);

        Transform ui = make("Canvas", player.transform).transform;
        GameObject selectmap = make("selectmap", player.transform);
        select_map sele = add<select_map>(selectmap);
        sele.now_event = ""; // a scene file gives a serialized string "", not null (the arena has no event)
        sele.this_play_s = p;
        sele.display_nowguanqia = text("关卡名", ui);
        sele.event_talk_textasset_array = new[] { event_text("event_spider"), event_text("power_broke_out") };

        joystick("left_handle", ui, -700);
        p.right_handle = joystick("right_handle", ui, 700);
        small_map(ui);
        talk_box(ui, sele);
        select_panel(ui, s);

        p.investigation_button = make("调查", ui, false);
        add<Button>(p.investigation_button).onClick.AddListener(sele.send_event_string);
        p.investigation_button.GetComponent<Button>().onClick.AddListener(() => p.investigation_button.SetActive(false));
        p.pain_red_image = image("受伤红屏", ui, false).gameObject;
        p.huanshuyaojing_button = make("幻术妖境按钮", ui, false);
        p.huanshuyaojing_add_object = make("幻术妖境波数", ui, false);
        p.huanshuyaojing_add_image = image("波数进度", p.huanshuyaojing_add_object.transform);
        p.huanshuyaojing_add_text = text("波数", p.huanshuyaojing_add_object.transform);

        p.default_map_sprites = assets<Sprite>("房间", 3);
        p.boss_map_sprites = assets<Sprite>("boss房间", 3);
        p.event_map_sprites = assets<Sprite>("事件房间", 3);
        p.chest_map_sprites = assets<Sprite>("宝箱房间", 3);
        p.small_map_way_sprite = assets<Sprite>("小地图路", 2);
        p.fengu_head_picture = assets<Sprite>("焚谷头像", 1);
        p.wanhua_head_picture = assets<Sprite>("万华头像", 1);
        p.shenji_head_picture = assets<Sprite>("神机头像", 1);
        p.kui_head_picture = assets<Sprite>("葵头像", 1);
        p.jingjishizhe_head_picture = asset<Sprite>("荆棘使者头像");
        p.light_material = asset<Material>("光照材质");
        p.default_material = asset<Material>("默认材质");

        combat_prefabs.attach(player);
        item_ui.attach(player);
        return player;
    }

    /// <summary>A stick: its background RectTransform is the first child.</summary>
    static Joystick joystick(string name, Transform ui, float x)
    {
        GameObject g = make(name, ui);
        g.transform.localPosition = new Vector3(x, -300, 0);
        RectTransform back = (RectTransform)make("背景", g.transform).transform;
        FixedJoystick j = add<FixedJoystick>(g);
        typeof(Joystick).GetField("background", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(j, back);
        return j;
    }

    /// <summary>The minimap: 5x5 cells around the current room, each with the ways up, down, left, right and the current mark.</summary>
    static void small_map(Transform ui)
    {
        Transform map = make("小地图", ui).transform;
        for (int i = 0; i < 25; i++)
        {
            Image cell = image("格" + i, map);
            foreach (string n in new[] { "上", "下", "左", "右", "当前" }) image(n, cell.transform, false);
        }
    }

    /// <summary>The dialogue box 对话框 (active at load: select_map finds it, then hides it); its button steps the lines.</summary>
    static void talk_box(Transform ui, select_map sele)
    {
        GameObject box = make("对话框", ui);
        text_talk t = add<text_talk>(box);
        GameObject line = make("对话内容", box.transform);
        add<asset_package>(line).system_font = asset<Font>("系统字体");
        t.talk_string = add<my_text>(line);
        t.talk_head_image = image("头像", box.transform);
        add<Button>(make("下一句", box.transform)).onClick.AddListener(t.display_talkstring_button);
    }

    /// <summary>The upgrade panel: each choice button passes its name (row_side) to skill.select_button.</summary>
    static void select_panel(Transform ui, skill s)
    {
        GameObject panel = make("强化选择面板", ui, false);
        foreach (string kind in new[] { "skill", "player", "arm" })
            foreach (string side in new[] { "left", "right" })
            {
                string name = kind + "_" + side;
                GameObject b = make(name, panel.transform);
                add<Image>(b);
                add<Button>(b).onClick.AddListener(() => s.select_button(name));
            }
        add<Button>(make("确认", panel.transform)).onClick.AddListener(s.sure_button);
    }

    /// <summary>An event's lines: speaker, line, ... each talk closing with an "end" line.</summary>
    static TextAsset event_text(string name)
    {
        TextAsset t = asset<TextAsset>(name);
        if (name == "event_spider")
            t.text = "player\n茧里裹着一只小蜘蛛精\n小蜘蛛精\n别杀我，首领会来救我的\nplayer\nend\n"
                    + "小蜘蛛精\n你又来了，首领就在前面\nplayer\nend\nplayer\nend\nplayer\nend";
        else
            t.text = "player\n这块水晶里满是妖力\nplayer\n先把它打碎吧\nplayer\nend\n"
                    + "player\n又是一块妖王水晶\nplayer\nend\nplayer\nend\nplayer\nend";
        return t;
    }
}
