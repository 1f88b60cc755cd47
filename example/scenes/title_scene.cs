// Scene 0, the title: the persistent data_transf (tips, FPS, effect sounds, the player's choices)
// with player_music, and the Canvas with UI_script and its panels.
using UnityEngine;
using UnityEngine.UI;
using static scene_builder;

public static class title_scene
{
    public static void build()
    {
        data_transf();
        GameObject canvas = make("Canvas");
        UI_script ui = add<UI_script>(canvas);
        GameObject name_panel = make("自定义名称", canvas.transform, false);
        add<InputField>(make("输入名字框", name_panel.transform));
        make("删除存档弹窗", canvas.transform, false);
        GameObject about = make("关于游戏面板", canvas.transform, false);
        make("更新面板", about.transform);
        make("音乐面板", about.transform);
    }

    /// <summary>The object every scene's scripts find by the tag and name data_transf; it survives scene loads.</summary>
    static void data_transf()
    {
        GameObject g = make("data_transf", null, true, "data_transf");
        datatransf_script d = add<datatransf_script>(g);
        d.FPS_text = text("FPS", g.transform);
        d.tips_plan = make("tips_plan", g.transform, false);
        d.tips_ui = text("tips_text", d.tips_plan.transform);
        d.can_close_tips_plan = make("can_close_tips_plan", g.transform, false);
        d.can_close_tips_plan_text = text("can_close_tips_text", d.can_close_tips_plan.transform);
        d.can_close_tips_plan_title_text = text("can_close_tips_title", d.can_close_tips_plan.transform);
        d.effect_audios = new[] { add<AudioSource>(make("effect_audio1", g.transform)), add<AudioSource>(make("effect_audio2", g.transform)) };
        // the music: the Home volume slider's listener
        add<AudioSource>(g);
        add<player_music>(g);
    }
}
