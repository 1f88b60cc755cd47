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

    //打开强化的选择面板：铁门后的休息房间里选刚过的那一关的强化，第n关后是第n层
    public void open_select()
    {
        int n = thisplayer_s.now_guanqia - 1;
        if (n < 1)
        {
            return;
        }
        skill_canselect[n - 1] = true;
        player_canselect[n - 1] = true;
        arm_canselect[n - 1] = true;
        skill_select = "";
        player_select = "";
        arm_select = "";
        transform.Find("UI/强化选择面板").gameObject.SetActive(true);
        select_color_start();
    }

    //使用人物技能
    public void click_skill()
    {
    }

    //按已选的强化设置选择面板的颜色：选中的黄色，没有可选的层时灰色
    public void select_color_start()
    {
        Transform panel = transform.Find("UI/强化选择面板");
        string[] kinds = { "skill_", "player_", "arm_" };
        string[] selects = { skill_select, player_select, arm_select };
        bool[][] canselects = { skill_canselect, player_canselect, arm_canselect };
        for (int i = 0; i < 3; i++)
        {
            foreach (string side in new string[] { "left", "right" })
            {
                Image image = panel.Find(kinds[i] + side).GetComponent<Image>();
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

    //确认选择：三样都选了才确认，打开所选层的强化（如"left2"打开skill_left2），那一层不再可选
    public void sure_button()
    {
        string[] kinds = { "skill_", "player_", "arm_" };
        string[] selects = { skill_select, player_select, arm_select };
        bool[][] canselects = { skill_canselect, player_canselect, arm_canselect };
        if (string.IsNullOrEmpty(skill_select) || string.IsNullOrEmpty(player_select) || string.IsNullOrEmpty(arm_select))
        {
            return;
        }
        for (int i = 0; i < 3; i++)
        {
            GetType().GetField(kinds[i] + selects[i]).SetValue(this, true);
            canselects[i][selects[i][selects[i].Length - 1] - '1'] = false;
        }
        transform.Find("UI/强化选择面板").gameObject.SetActive(false);
    }
}
