// Scene 1, character select: UI_script's weapon, lore and skill texts, the stat sliders, the pet and skin panels.
using UnityEngine;
using UnityEngine.UI;
using static scene_builder;

public static class select_scene
{
    public static void build()
    {
        GameObject canvas = make("Canvas");
        UI_script ui = add<UI_script>(canvas);
        ui.arm_image_array = assets<Sprite>("arm", 7);
        for (int i = 1; i <= 3; i++)
        {
            image("武器" + i + "背景", canvas.transform);
            image("武器" + i, canvas.transform);
        }
        text("介绍", canvas.transform);
        text("技能介绍", canvas.transform);
        // the sliders reach the largest value the heroes and weapons show
        slider("生命进度条", canvas.transform, 150);
        slider("移速进度条", canvas.transform, 100);
        slider("攻速进度条", canvas.transform, 2);
        slider("攻击进度条", canvas.transform, 15);
        slider("耐久进度条", canvas.transform, 50);
        // pets 0-3: small_pig, fly_pig, bone_head, snake; skin 0: wanhua_skin1_xianzi
        ui.select_follow_pet_skin_plan = make("宠物皮肤面板", canvas.transform, false);
        ui.select_follow_pet_plan = make("宠物面板", ui.select_follow_pet_skin_plan.transform);
        foreach (string pet in new[] { "小猪", "飞猪", "幽灵骨", "小蛇" }) make(pet, ui.select_follow_pet_plan.transform);
        ui.select_skin_plan = make("皮肤面板", ui.select_follow_pet_skin_plan.transform);
        make("仙紫", ui.select_skin_plan.transform);
    }

    static Slider slider(string name, Transform parent, float max)
    {
        Slider s = add<Slider>(make(name, parent));
        s.maxValue = max;
        return s;
    }
}
