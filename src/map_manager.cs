using UnityEngine;

/// <summary>
/// 房间里的"map_manager"物体，记录房间内的敌人数量
/// </summary>
public class map_manager : MonoBehaviour
{
    public int enemy_num;

    //改变地图网格的布局
    public static void change_map_grid_layout()
    {
    }
}
