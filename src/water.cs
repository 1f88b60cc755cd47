using UnityEngine;

/// <summary>
/// 地图上的特殊区域
/// </summary>
public class water : MonoBehaviour
{
    public gameobjects.special_map_tag this_special_map_tag;
}
