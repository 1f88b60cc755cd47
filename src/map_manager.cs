/*
 * A per-room component. On load it removes the enemies of a room already recorded as cleared, then
 * redraws the minimap and restores saved drops. Each physics tick it marks the room cleared once
 * enemy_num reaches zero.
 */
using UnityEngine;
using gameobjects;

/// <summary>
/// 房间里的"map_manager"物体，记录房间内的敌人数量
/// </summary>
public class map_manager : MonoBehaviour
{
    public int enemy_num;

    //清空过的房间再进来时没有敌人
    void Awake()
    {
        if (!rooms.room_haveenemy(GameObject.Find("selectmap").GetComponent<select_map>().map_rooms, GameObject.Find("player").GetComponent<player_s>().now_position))
        {
            foreach (GameObject e in GameObject.FindGameObjectsWithTag("Enemy"))
            {
                // Destroys the object carrying the enemy component above each tagged object, not
                // just the tagged object itself.
                Destroy(e.GetComponentInParent<enemy>().gameObject);
            }
        }
    }

    //进房间时刷新小地图，放回这个房间的掉落物
    void Start()
    {
        change_map_grid_layout();
        fall_gameobject_info.set_room_fall_gameobject_info();
    }

    //敌人清空时设置房间无敌人
    void FixedUpdate()
    {
        select_map sele = GameObject.Find("selectmap").GetComponent<select_map>();
        // Called every tick before enemy_num is tested.
        sele.send_enemy_num();
        if (enemy_num == 0 && rooms.room_haveenemy(sele.map_rooms, GameObject.Find("player").GetComponent<player_s>().now_position))
        {
            sele.haveenemy();
        }
    }

    //改变地图网格的布局：按当前房间重画小地图
    public static void change_map_grid_layout()
    {
        GameObject.Find("player").GetComponent<player_s>().UI_map();
    }
}
