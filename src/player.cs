using UnityEngine;

/// <summary>
/// 主角的人物图像（"player"的子物体），负责过场
/// </summary>
public class player : MonoBehaviour
{
    public SpriteRenderer fast_sword_sprite_re;

    //通关第0关后的胜利过场
    public void start_win_comeover()
    {
    }

    //全部通关后的过场
    public void start_pass_comeover()
    {
    }

    //进入休息房间的过场
    public void start_iron_comeover()
    {
    }

    //从家园出发的过场
    public void start_start_comeover(int value)
    {
    }
}
