/*
 * Animation-event and trigger handlers on the hero sprite: sword hits, combo reset, scene
 * transitions, and door and chest contact. Room changes read and write player_s.now_position and
 * the room list on select_map, then load the room's scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using gameobjects;

/// <summary>
/// 主角的人物图像（"player"的子物体），负责过场
/// </summary>
public class player : MonoBehaviour
{
    public SpriteRenderer fast_sword_sprite_re;

    //武刃挥砍的一击（动画事件）：武刃碰到的每个敌人受一次伤
    public void fast_sword_attack_pain()
    {
        // The sword sprite's own collider is the hit area passed to near_attack_pain.
        GameObject.Find("arm").GetComponent<arm>().near_attack_pain(fast_sword_sprite_re.GetComponent<Collider2D>());
    }

    //武刃挥砍完（动画事件）：可以接下一击
    public void fast_sword_attack_end()
    {
        GameObject.Find("arm").GetComponent<arm>().can_add_combo = true;
    }

    //通关第0关后的胜利过场：回到家园
    public void start_win_comeover()
    {
        Destroy(GameObject.Find("player"));
        SceneManager.LoadScene(2);
    }

    //全部通关后的过场：去通关房
    public void start_pass_comeover()
    {
        GameObject.Find("player").transform.position = new Vector3(0, 0, 0);
        SceneManager.LoadScene("通关房");
    }

    //进入休息房间的过场：选择刚过的那一关的强化（进铁门时关卡数已经加一）
    public void start_iron_comeover()
    {
        player_s p = GameObject.Find("player").GetComponent<player_s>();
        p.transform.position = new Vector3(0, 0, 0);
        SceneManager.LoadScene("iron_room");
        // open_select reads now_guanqia, so it is lowered for the call and then restored. After
        // level 1 the counter is already 2, so open_select sees 1 and unlocks tier index 0.
        p.now_guanqia -= 1;
        p.GetComponent<skill>().open_select();
        p.now_guanqia += 1;
    }

    //出发的过场：生成新的一层，去它的起始房间
    public void start_start_comeover(int value)
    {
        select_map sele = GameObject.Find("selectmap").GetComponent<select_map>();
        fall_gameobject_info.clear_fall_gameobject_infos();
        sele.create_map();
        GameObject.Find("player").GetComponent<player_s>().now_position = new Vector2Int(0, 0);
        GameObject.Find("player").transform.position = new Vector3(0, 0, 0);
        // The floor is entered through map_rooms[0], matching position (0, 0) set above.
        SceneManager.LoadScene(sele.map_rooms[0].name);
    }

    //走进房间的门，房间已清空且那边有房间时去相邻的房间，从对面的门进来；碰到宝箱时每层掉一次配件
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name == "宝箱" && GameObject.Find("player").GetComponent<player_s>().can_get_chest_fall)
        {
            player_s ps = GameObject.Find("player").GetComponent<player_s>();
            // The flag is cleared first, so only one chest drop happens until can_get_chest_fall
            // is set true again.
            ps.can_get_chest_fall = false;
            // Integer Random.Range excludes the upper bound, and starting at 1 means index 0 of
            // accessorys_perfab is never dropped.
            Instantiate(ps.accessorys_perfab[Random.Range(1, ps.accessorys_perfab.Length)], collision.transform.position + new Vector3(0, -2, 0), Quaternion.identity);
            return;
        }
        Vector2Int way;
        switch (collision.gameObject.name)
        {
            case "door_up": way = new Vector2Int(0, 1); break;
            case "door_down": way = new Vector2Int(0, -1); break;
            case "door_left": way = new Vector2Int(-1, 0); break;
            case "door_right": way = new Vector2Int(1, 0); break;
            default: return;
        }
        player_s p = GameObject.Find("player").GetComponent<player_s>();
        select_map sele = GameObject.Find("selectmap").GetComponent<select_map>();
        // Doors stay shut while the current room still has enemies, or when no room exists in that
        // direction.
        if (rooms.room_haveenemy(sele.map_rooms, p.now_position) || !rooms.exist_room(sele.map_rooms, p.now_position + way))
        {
            return;
        }
        fall_gameobject_info.add_room_fall_gameobject_info();
        p.now_position += way;
        // Mirrors the door at 0.7 scale: leaving by a door at (10, 0) places the hero at (-7, 0),
        // by the opposite door.
        p.transform.position = new Vector3(-collision.transform.position.x * 0.7f, -collision.transform.position.y * 0.7f, 0);
        SceneManager.LoadScene(rooms.find_room(sele.map_rooms, p.now_position).name);
    }
}
