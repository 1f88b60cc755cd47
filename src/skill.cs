using System.Collections.Generic;
using UnityEngine;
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

    //打开本关强化的选择面板
    public void open_select()
    {
    }

    //使用人物技能
    public void click_skill()
    {
    }

    //按已选的强化设置选择面板的颜色
    public void select_color_start()
    {
    }

    //确认选择
    public void sure_button()
    {
    }
}
