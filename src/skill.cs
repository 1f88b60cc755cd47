/*
 * Holds the per-level upgrade flags and the hero's active skill. open_select unlocks the current
 * level's tier in each of three rows and shows the panel. select_button records a choice string
 * such as "left2", select_color_start colours the buttons, and sure_button uses reflection to turn
 * on the matching bool field and close that tier. click_skill casts the character's skill and
 * starts its duration and cooldown. FixedUpdate counts both, and undoes fengu's temporary attack
 * bonus when the duration ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using gameobjects;

/// <summary>
/// 主角的技能和每关选择的强化（"player"物体上）
/// </summary>
public class skill : MonoBehaviour
{
    [Header("技能强化")]
    public bool skill_left1;
    public bool skill_left2;
    public bool skill_left3;
    public bool skill_left4;
    public bool skill_left5;
    public bool skill_right1;
    public bool skill_right2;
    public bool skill_right3;
    public bool skill_right4;
    public bool skill_right5;
    [Header("人物强化")]
    public bool player_left1;
    public bool player_left2;
    public bool player_left3;
    public bool player_left4;
    public bool player_left5;
    public bool player_right1;
    public bool player_right2;
    public bool player_right3;
    public bool player_right4;
    public bool player_right5;
    [Header("武器强化")]
    public bool arm_left1;
    public bool arm_left2;
    public bool arm_left3;
    public bool arm_left4;
    public bool arm_left5;
    public bool arm_right1;
    public bool arm_right2;
    public bool arm_right3;
    public bool arm_right4;
    public bool arm_right5;
    [Header("选择")]
    public bool[] skill_canselect = new bool[5];
    public bool[] player_canselect = new bool[5];
    public bool[] arm_canselect = new bool[5];
    /// <summary>
    /// Holds "left" or "right" followed by the tier digit, or empty when nothing is chosen yet.
    /// </summary>
    public string skill_select;
    public string player_select;
    public string arm_select;
    public List<string> skill_name_textlist = new List<string>();
    public List<string> skill_info_textlist = new List<string>();
    [Header("技能")]
    public bool skill_bool;                 //技能是否正在生效
    public bool debuff_enable;              //敌人的攻击能否给玩家加状态
    public bool poison_enable;              //能否中毒
    public skills this_skill = new skills();
    public int skill_time;                  //技能已生效的时间
    /// <summary>
    /// Grows by 0.02 per FixedUpdate and is compared with this_skill.cd.
    /// </summary>
    public float skill_cd_time;
    public float fengu_axe_skill_remove_cd;
    public float fengu_axe_skill_attack;
    public float wanhua_skill_attack;
    public float shenji_skill_attack_multiple;
    public float fengu_skill_attack_zengji;
    public GameObject fengu_axe_skillobject;
    public GameObject fengu_axe_derivative_skillobject;
    public GameObject shenji_attackgameobject;
    public GameObject summon_object;
    public LayerMask map_layer;
    public player_s thisplayer_s;

    //打开强化的选择面板：打开当前关卡数那一层的强化
    public void open_select()
    {
        int n = thisplayer_s.now_guanqia;
        // now_guanqia must be 1 to 5, otherwise the index falls outside the arrays.
        skill_canselect[n - 1] = true;
        player_canselect[n - 1] = true;
        arm_canselect[n - 1] = true;
        skill_select = "";
        player_select = "";
        arm_select = "";
        transform.Find("Canvas/强化选择面板").gameObject.SetActive(true);
        select_color_start();
    }

    //使用人物技能：冷却好了才能用（第一次随时能用），按人物放出各自的技能，时间和冷却按人物的技能说明
    //焚谷：拿斧时减2血扔出战斧，拿旋刃时5秒内攻击发出两个旋刃，否则10秒内射火箭并加攻击；万华：一圈木属性飞弹；神机：飞剑（3号）或两个灵石衍生物（5号）；葵：召唤祸斗
    public void click_skill()
    {
        // A cast is refused while a skill is running or before the cooldown counter reaches the
        // last cast's cd.
        if (skill_bool || skill_cd_time < this_skill.cd)
        {
            return;
        }
        arm this_arm = GameObject.Find("arm").GetComponent<arm>();
        float angle = arm_object.get_arm_launcher_angle_platform(thisplayer_s.right_handle);
        this_skill.id = thisplayer_s.this_player.id;
        // Defaults are one tick of duration and a cd of 20, which takes 1000 ticks at 0.02 per
        // tick. The branches below override them.
        this_skill.time = 1;
        this_skill.cd = 20;
        switch (thisplayer_s.this_player.player_type)
        {
            case player_types.fengu:
                if (this_arm.this_armobject.arm_type == arm_types.axe)
                {
                    this_skill.cd = 10;
                    // The axe skill costs 2 hp and lasts the default single tick, with a shorter
                    // cd of 10.
                    thisplayer_s.this_player.hp -= 2;
                    GameObject zhanfu = Instantiate(fengu_axe_skillobject, this_arm.transform.position, Quaternion.identity);
                    zhanfu.GetComponent<skill_object>().id = 4;
                    zhanfu.GetComponent<skill_object>().fengu_skill_zhanfu_speed = 30;
                    zhanfu.transform.eulerAngles = new Vector3(0, 0, angle);
                }
                else if (this_arm.this_armobject.arm_type == arm_types.boomerang_blade)
                {
                    this_skill.time = 250;
                    this_skill.cd = 25;
                    // The arm reads this flag while it is set. FixedUpdate clears it after 250
                    // ticks.
                    this_arm.boomerang_blade_is_skill = true;
                }
                else
                {
                    this_skill.time = 500;
                    // The bonus added here is taken off again in FixedUpdate after 500 ticks.
                    this_arm.this_zengyi.attack += fengu_skill_attack_zengji;
                }
                break;
            case player_types.wanhua:
                // Eight wood-element shots spread 45° apart, at 0, 45, ..., 315 degrees.
                for (int i = 0; i < 8; i++)
                {
                    GameObject ball = Instantiate(this_arm.this_armobject.launcher_gameobject, this_arm.transform.position, Quaternion.identity);
                    launcher ball_script = ball.GetComponent<launcher>();
                    ball.transform.eulerAngles = new Vector3(0, 0, 45 * i);
                    ball_script.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), 45 * i);
                    ball_script.this_launcher.attacker = gameObject;
                    ball_script.this_launcher.attack = wanhua_skill_attack;
                    ball_script.this_launcher.speed = this_arm.this_armobject.ballspeed;
                    ball_script.this_launcher.id = this_arm.this_armobject.id;
                    ball_script.this_launcher.duringtime = this_arm.this_armobject.duringtime;
                    ball_script.this_launcher.launcherform = launcher_form.player;
                    ball_script.this_launcher.launcher_way = launcher_ways.skill;
                    ball_script.this_launcher.element = elements.wood;
                }
                break;
            case player_types.shenji:
                if (thisplayer_s.this_player.id == 5)
                {
                    // Character id 5 gets two summons of kind 1 instead of the sword.
                    summon.summon_creat(1);
                    summon.summon_creat(1);
                }
                else
                {
                    GameObject sword = Instantiate(shenji_attackgameobject, this_arm.launcher_create_point.transform.position, Quaternion.identity);
                    launcher sword_script = sword.GetComponent<launcher>();
                    sword.transform.eulerAngles = new Vector3(0, 0, angle);
                    sword_script.this_launcher.direction = my_create_function.vector_rotate(new Vector2(1, 0), angle);
                    sword_script.this_launcher.attacker = gameObject;
                    // The sword's damage is the weapon's attack times
                    // shenji_skill_attack_multiple.
                    sword_script.this_launcher.attack = this_arm.this_armobject.attack * shenji_skill_attack_multiple;
                    sword_script.this_launcher.speed = 20;
                    sword_script.this_launcher.id = 3;
                    sword_script.this_launcher.duringtime = 2;
                    sword_script.this_launcher.launcherform = launcher_form.player;
                    sword_script.this_launcher.launcher_way = launcher_ways.skill;
                    sword_script.this_launcher.is_derivative = true;
                }
                break;
            case player_types.kui:
                this_skill.cd = 9;
                summon.summon_creat(3);
                break;
        }
        // The cooldown is counted from the cast, not from the end of the skill.
        skill_bool = true;
        skill_time = 0;
        skill_cd_time = 0;
    }

    //技能生效和冷却计时，生效时间到了收回技能的效果
    void FixedUpdate()
    {
        // The cooldown keeps counting while the skill is active.
        skill_cd_time += 0.02f;
        if (skill_bool)
        {
            // Duration is counted in ticks: a time of 250 ends on the 250th FixedUpdate after the
            // cast.
            skill_time += 1;
            if (skill_time >= this_skill.time)
            {
                skill_bool = false;
                skill_time = 0;
                arm this_arm = GameObject.Find("arm").GetComponent<arm>();
                // Only the attack-bonus branch is undone. The axe has time 1, which fails time >
                // 1, and the boomerang still has its flag set at this point. So only the 500-tick
                // case subtracts fengu_skill_attack_zengji.
                if (thisplayer_s.this_player.player_type == player_types.fengu && this_skill.time > 1 && !this_arm.boomerang_blade_is_skill)
                {
                    this_arm.this_zengyi.attack -= fengu_skill_attack_zengji;
                }
                // Cleared after the check above, which needs the old value.
                this_arm.boomerang_blade_is_skill = false;
            }
        }
    }

    //按已选的强化设置选择面板的颜色：选中的黄色，没有可选的层时灰色
    public void select_color_start()
    {
        Transform panel = transform.Find("Canvas/强化选择面板");
        string[] kinds = { "skill_", "player_", "arm_" };
        string[] selects = { skill_select, player_select, arm_select };
        bool[][] canselects = { skill_canselect, player_canselect, arm_canselect };
        for (int i = 0; i < 3; i++)
        {
            foreach (string side in new string[] { "left", "right" })
            {
                Image image = panel.Find(kinds[i] + side).GetComponent<Image>();
                // A row with no unlocked tier left is greyed out on both sides.
                if (System.Array.IndexOf(canselects[i], true) < 0)
                {
                    image.color = new Color(0.5f, 0.5f, 0.5f, 1);
                }
                else if (selects[i] != null && selects[i].StartsWith(side))
                {
                    image.color = new Color(1, 0.8f, 0, 1);
                }
                else
                {
                    image.color = new Color(1, 1, 1, 1);
                }
            }
        }
    }

    //选择面板的按钮（如"skill_left"）：选这一行第一个可选的层（如"left2"），没有可选的层时不变
    public void select_button(string button_name)
    {
        string[] kinds = { "skill", "player", "arm" };
        bool[][] canselects = { skill_canselect, player_canselect, arm_canselect };
        // "skill_left" splits into "skill" and "left". The row name picks the canselect array.
        string[] kind_side = button_name.Split('_');
        // n is the first unlocked tier: with skill_canselect [false, true, ...] n is 1, which
        // records "left2".
        int n = System.Array.IndexOf(canselects[System.Array.IndexOf(kinds, kind_side[0])], true);
        if (n < 0)
        {
            return;
        }
        // Writes the field named row + "_select" by reflection, so the field names must keep this
        // pattern.
        GetType().GetField(kind_side[0] + "_select").SetValue(this, kind_side[1] + (n + 1));
        select_color_start();
    }

    //确认选择：三样都选了才确认，打开所选层的强化（如"left2"打开skill_left2），那一层不再可选
    public void sure_button()
    {
        string[] kinds = { "skill_", "player_", "arm_" };
        string[] selects = { skill_select, player_select, arm_select };
        bool[][] canselects = { skill_canselect, player_canselect, arm_canselect };
        // Nothing is applied until all three rows have a choice.
        if (string.IsNullOrEmpty(skill_select) || string.IsNullOrEmpty(player_select) || string.IsNullOrEmpty(arm_select))
        {
            return;
        }
        for (int i = 0; i < 3; i++)
        {
            // "skill_" plus "left2" names the field skill_left2, which is set true by reflection.
            GetType().GetField(kinds[i] + selects[i]).SetValue(this, true);
            // The last character gives the tier: '2' - '1' is 1, so skill_canselect[1] becomes
            // false. Only single-digit tiers work.
            canselects[i][selects[i][selects[i].Length - 1] - '1'] = false;
        }
        // The panel closes only after all three choices are applied.
        transform.Find("Canvas/强化选择面板").gameObject.SetActive(false);
    }
}
