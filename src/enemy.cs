using UnityEngine;
using gameobjects;

/// <summary>
/// 每个敌人身上的脚本，按id生成对应的enemyclass，敌人类的协程都跑在这上面
/// </summary>
public class enemy : MonoBehaviour
{
    public enemyclass this_enemy;
    public int id;
    public bool is_summon;                  //是否是召唤出来的
    public enemyzengyi this_enemyzengyi = new enemyzengyi();
    public extra_attack this_extra_attack = new extra_attack();
    //状态图标的标志位，1-7见buff.cs
    public bool[] buffs_bool = new bool[8];
    [Header("攻击物")]
    public bool huayao_attack_bool;
    public GameObject[] huayao_attack_launchers;
    public GameObject[] enemy_launchergameobjects;
    public GameObject[] ordinary_launcher_red;
    public GameObject[] ordinary_launcher_yellow;
    public GameObject jingji_skill_attack_gameobject;
    public GameObject biger_red_ball;
    [Header("其他")]
    public GameObject[] extra_pain_UI_position;
    public GameObject money_gameobject;
    public bool deboomerang_blade_attack;
    public bool is_jiancimeigui_addattack;
    //长大后的大小
    public float x;
    public float y;

    //移动
    public void move()
    {
    }

    //被武器击退
    public void repel(arm_types arm_type)
    {
    }

    //棘刺反弹伤害
    public void ciji_deattack_double_attack()
    {
    }
}
