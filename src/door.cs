/*
 * Turns a door object into a timed portal that moves the player on only once the player's current
 * room has no enemies. OnTriggerStay2D raises start_add_time_bool, FixedUpdate counts physics
 * steps while it is up, and after 75 steps player_transform_room runs the transition. Leaving the
 * trigger clears the flag, which drops the count to zero. An iron door advances the stage counter
 * on player_s, unless that counter is 0. The run ends at stage 7 or in first_player mode, and
 * otherwise goes on through the iron-door transition. A pass door starts the start transition with
 * argument 0.
 */
using gameobjects;
using UnityEngine;

public class door : MonoBehaviour
{
    [Header("草原地图")]
    public Sprite[] caoyuan_close_door_sprites;
    public Sprite[] caoyuan_open_door_sprites;
    public GameObject[] caoyuan_door_walls;
    public Sprite senlin_left_right_door_sprite;
    public Sprite[] default_door_close_open;
    public Sprite this_sprite;
    public GameObject Wall;
    public bool can_next_room = true;

    [Header("传送门持续时间判断")]
    public bool start_add_time_bool = false;
    /// <summary>
    /// Number of FixedUpdate steps the player has stayed in the trigger. It is reset to 0 on any
    /// step where the flag is down.
    /// </summary>
    private int transform_stay_time;

    private void Awake()
    {
        // Keeps the sprite the renderer has at Awake.
        this_sprite = GetComponent<SpriteRenderer>().sprite;
        if (GetComponent<Animator>()!=null)
        {
            // Freezes any door animation until a player enters a cleared room.
            GetComponent<Animator>().speed = 0;
        }
    }
    private void FixedUpdate()
    {
        //传送延迟，离开卡门后不会传送，需要重新触发
        if (start_add_time_bool)
        {
            transform_stay_time++;
        }
        else
        {
            transform_stay_time = 0;
        }
        // 75 steps is 1.5 seconds with Unity's default 0.02 s fixed timestep.
        if (transform_stay_time>= 75)
        {
            player_transform_room();
            // Clearing both values makes the count start over. OnTriggerStay2D will raise the flag
            // again while the player remains inside.
            start_add_time_bool = false;
            transform_stay_time = 0;
        }

    }
    private void player_transform_room()
    {
        if (gameObject.CompareTag("iron_door"))
        {
            // No transition while the room at the player's now_position still holds enemies.
            if (rooms.room_haveenemy(GameObject.Find("selectmap").GetComponent<select_map>().map_rooms, GameObject.Find("player").GetComponent<player_s>().now_position))
            {
                return;
            }
            //避免发生重复生成地图问题
            if (!can_next_room)
            {
                return;
            }
            // Set before any transition, so later 75-step counts on this door skip the map change.
            can_next_room = false;
            //不满足进铁门开始
            if (GameObject.Find("player").GetComponent<player_s>().now_guanqia == 0)
            {
                // A stage counter of 0 takes the win ending and does not advance.
                GameObject.Find("player").GetComponentInChildren<player>().start_win_comeover();
            }
            //满足进铁门开始
            else
            {
                GameObject.Find("player").GetComponent<player_s>().event_bool = false;
                GameObject.Find("player").GetComponent<player_s>().can_get_chest_fall = true;
                GameObject.Find("player").GetComponent<player_s>().create_goods_item();
                // The player starts the next stage in room (0,0), and the counter rises by one.
                // For example, 6 becomes 7 and leads to the final ending.
                GameObject.Find("player").GetComponent<player_s>().now_position = new Vector2Int(0, 0);
                GameObject.Find("player").GetComponent<player_s>().now_guanqia += 1;
                //第7关进入最终boss区
                if (GameObject.Find("player").GetComponent<player_s>().now_guanqia == 7 || GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().game_mode==game_modes.first_player)
                {
                    //对场景转化数据更改
                    if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().game_mode == game_modes.first_player)
                    {
                        // The tutorial mode is switched to ordinary here, so later scenes stop
                        // treating the run as the tutorial.
                        GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().game_mode = game_modes.ordinary;
                        //新手教程通关，以后进入游戏不再是新玩家
                        global_data g = global_data.load_global_data();
                        g.is_new_player = false;
                        // Writes the cleared is_new_player flag back through global_data.
                        global_data.save_global_data(g);
                    }
                    //赢了，关卡变成第一关并清除数据
                    GameObject.Find("player").GetComponent<player_s>().now_guanqia = 0;
                    // After a finished run the stage counter is 0 and the saved run data is
                    // deleted.
                    last_game_data.delete_last_game_data();
                    GameObject.Find("player").GetComponentInChildren<player>().start_pass_comeover();
                }
                else
                {
                    GameObject.Find("player").GetComponentInChildren<player>().start_iron_comeover();
                }
            }

        }
        if (gameObject.CompareTag("pass_door"))
        {
            // A pass door reaches the player component through this_player.creature_gameobject.
            GameObject.Find("player").GetComponent<player_s>().this_player.creature_gameobject.GetComponent<player>().start_start_comeover(0);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (gameObject.CompareTag("iron_door") || gameObject.CompareTag("pass_door"))
        {
            if (collision.gameObject.CompareTag("Player"))
            {
                //满足在铁门时需要才能进入
                if (rooms.room_haveenemy(GameObject.Find("selectmap").GetComponent<select_map>().map_rooms, GameObject.Find("player").GetComponent<player_s>().now_position))
                {
                    return;
                }
                // The animation plays only when the room is clear of enemies.
                GetComponent<Animator>().speed = 1;
            }
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (gameObject.CompareTag("iron_door") || gameObject.CompareTag("pass_door"))
        {
            if (collision.gameObject.CompareTag("Player"))
            {
                //满足在铁门时需要才能进入
                if (rooms.room_haveenemy(GameObject.Find("selectmap").GetComponent<select_map>().map_rooms, GameObject.Find("player").GetComponent<player_s>().now_position))
                {
                    return;
                }
                // This is raised on every physics step the player stays inside, which keeps
                // FixedUpdate counting.
                start_add_time_bool = true;
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (gameObject.CompareTag("iron_door") || gameObject.CompareTag("pass_door"))
        {
            if (collision.gameObject.CompareTag("Player"))
            {
                //满足在铁门时需要才能进入
                if (rooms.room_haveenemy(GameObject.Find("selectmap").GetComponent<select_map>().map_rooms, GameObject.Find("player").GetComponent<player_s>().now_position))
                {
                    return;
                }
                start_add_time_bool = false;
                // Turning the object off and back on restarts its Animator from the default state.
                // Speed 0 then holds it there until the next entry.
                gameObject.SetActive(false);
                GetComponent<Animator>().speed = 0;
                gameObject.SetActive(true);
            }
        }

    }
}
