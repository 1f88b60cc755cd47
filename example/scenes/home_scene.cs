// Scene 2, Home: player_role and its joystick, the NPCs, the panels of the base.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static scene_builder;

public static class home_scene
{
    public static void build()
    {
        // The camera carries the "MainCamera" tag.
        GameObject camera = make("Camera", null, true, "MainCamera");
        add<Camera>(camera);

        // the base: NPCs in a row above the start, the stations below, the gates left and right
        GameObject role = make("player_role");
        add<Rigidbody2D>(role);
        add<BoxCollider2D>(role);
        // The role's Animator sits on a child named "zhujue", not on the root that has the body
        // and collider.
        add<Animator>(make("zhujue", role.transform));
        string[] npcs = { "焚谷", "万华", "神机", "葵", "主角" };
        // x = −6 + 3·i places the five NPCs at −6, −3, 0, 3 and 6 on y = 4; the stations are on y
        // = −4 and the two gates at x = −10 and x = 10 on y = 0.
        for (int i = 0; i < npcs.Length; i++) solid(npcs[i], -6 + 3 * i, 4);
        solid("工具台", -6, -4);
        solid("小狐妖", -3, -4);
        solid("xiangzi", 3, -4);
        solid("大妖水晶", 6, -4);
        solid("幻术妖境大门", -10, 0);
        solid("pass_door", 10, 0);

        player_role p = add<player_role>(role);
        // Four role controllers are loaded under "player_role" and one skin controller under
        // "skin".
        p.player_roles_animator_controller = assets<RuntimeAnimatorController>("player_role", 4);
        p.skin_animator_controller = assets<RuntimeAnimatorController>("skin", 1);
        p.fengu_head_picture = asset<Sprite>("fengu_head");
        p.wanhua_head_picture = asset<Sprite>("wanhua_head");
        p.shenji_head_picture = asset<Sprite>("shenji_head");
        p.kui_head_picture = asset<Sprite>("kui_head");

        GameObject canvas = make("Canvas");
        // The stick goes on "Canvas", which player_role reads through lefthandle.
        p.lefthandle = joystick(canvas.transform);

        // the encyclopedia: its own canvas, hidden; the button opens it (player_role wires it)
        GameObject baike = make("baike_canvas", null, false);
        UI_script baike_ui = add<UI_script>(baike);
        baike_ui.kill_monster_num_text = text("除妖数", baike.transform);
        baike_ui.fumolu_small_tag_scroll = new GameObject[7];
        string[] pages = { "人偶", "武器", "debuff", "技能", "地图", "怪物", "系统" };
        // Seven page objects, of which only the first (i == 0) starts active.
        for (int i = 0; i < 7; i++) baike_ui.fumolu_small_tag_scroll[i] = make(pages[i], baike.transform, i == 0);
        p.baike_canvers = baike;
        p.baike_collier_button = make("baike_button", canvas.transform);
        add<Button>(p.baike_collier_button);

        // buttons shown while touching a thing
        p.repair_button = button("repair_button", canvas.transform, "修复");
        p.xiangzi_button = button("xiangzi_button", canvas.transform, "箱子");
        p.big_spirit_button = button("big_spirit_button", canvas.transform, "大妖水晶");
        p.select_reward_button = button("select_reward_button", canvas.transform, "兑换奖励");
        p.world_of_magic_sprite_button = button("world_of_magic_sprite_button", canvas.transform, "幻术妖境");
        p.fengu_talk_button = button("fengu_talk_button", canvas.transform, "对话");
        p.wanhua_talk_button = button("wanhua_talk_button", canvas.transform, "对话");
        p.shenji_talk_button = button("shenji_talk_button", canvas.transform, "对话");
        p.kui_talk_button = button("kui_talk_button", canvas.transform, "对话");
        p.zhujue_talk_button = button("zhujue_talk_button", canvas.transform, "对话");

        // talk
        p.talk_text_box = make("talk_text_box", canvas.transform, false);
        p.talk_head_image = image("talk_head", p.talk_text_box.transform);
        p.talk_string = my_text("talk_string", p.talk_text_box.transform);

        // repair
        p.repair_plan = make("repair_plan", canvas.transform, false);
        p.soulname = text("soulname", p.repair_plan.transform);
        p.souldurability = text("souldurability", p.repair_plan.transform);
        p.desouldurability = text("desouldurability", p.repair_plan.transform);
        p.need_ = text("need", p.repair_plan.transform);

        // storage box
        p.xiangzi_plan = make("xiangzi_plan", canvas.transform, false);
        p.xiangzi_text = text("xiangzi_text", p.xiangzi_plan.transform);

        p.big_spirit_plan = make("big_spirit_plan", canvas.transform, false);

        // 小狐妖: the reward panel, the pass rewards and the illusion-fragment upgrades
        p.select_reward_plan = make("select_reward_plan", canvas.transform, false);
        p.get_pass_reward_plan = make("get_pass_reward_plan", canvas.transform, false);
        p.reward_info_text = my_text("reward_info_text", p.get_pass_reward_plan.transform);
        // The currency panel starts active and the character panel hidden; their label arrays have
        // five and four entries.
        p.get_huanshuyaojing_reward_plan = make("get_huanshuyaojing_reward_plan", canvas.transform, false);
        Transform h = p.get_huanshuyaojing_reward_plan.transform;
        p.now_huanshuyaojing_fargment_num = text("fragment_num", h);
        p.get_huanshuyaojing_reward_currency_small_plan = make("currency_plan", h);
        p.get_huanshuyaojing_reward_character_small_plan = make("character_plan", h, false);
        p.display_huanshuyaojing_currency_reward_texts = new Text[5];
        for (int i = 0; i < 5; i++) p.display_huanshuyaojing_currency_reward_texts[i] = text("currency" + i, p.get_huanshuyaojing_reward_currency_small_plan.transform);
        p.display_huanshuyaojing_character_reward_texts = new Text[4];
        for (int i = 0; i < 4; i++) p.display_huanshuyaojing_character_reward_texts[i] = text("character" + i, p.get_huanshuyaojing_reward_character_small_plan.transform);

        // settings
        p.setting_plan = make("setting_plan", canvas.transform, false);
        // The volume slider sits inside the settings panel.
        p.volume_slider = add<Slider>(make("volume_slider", p.setting_plan.transform));
    }

    /// <summary>A hidden button with its label.</summary>
    static GameObject button(string name, Transform parent, string label)
    {
        // The label is a child named "Text" carrying the given text.
        GameObject g = make(name, parent, false);
        text("Text", g.transform, label);
        return g;
    }

    /// <summary>A thing in the base that player_role's body runs into.</summary>
    static void solid(string name, float x, float y)
    {
        // A box collider with no Rigidbody2D, so nothing moves these things.
        GameObject g = make(name);
        g.transform.position = new Vector3(x, y, 0);
        add<BoxCollider2D>(g);
    }

    static my_text my_text(string name, Transform parent)
    {
        GameObject g = make(name, parent);
        // asset_package is added with its "system_font" before my_text is added.
        add<asset_package>(g).system_font = asset<Font>("system_font");
        return add<my_text>(g);
    }

    /// <summary>The moving stick: left_handle with its background as first child.</summary>
    static Joystick joystick(Transform canvas)
    {
        GameObject g = make("left_handle", canvas);
        // The stick sits at (−700, −300) in the canvas, that is left of and below its centre.
        g.transform.localPosition = new Vector3(-700, -300, 0);
        // The background is made as the handle's first child, the child the "stick" command reads
        // with GetChild(0).
        RectTransform back = (RectTransform)make("background", g.transform).transform;
        FixedJoystick j = add<FixedJoystick>(g);
        // Joystick's "background" field is not public, so it is set through reflection on the
        // Joystick type itself.
        typeof(Joystick).GetField("background", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(j, back);
        return j;
    }
}
