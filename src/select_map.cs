/*
 * Builds and tracks the room layout of each floor (a start room, randomly walked branches, a boss
 * room, one chest room and one event room), drawing map types and bosses from pools that shrink
 * with each draw. It also keeps the on-screen area label in step with the active scene's name. It
 * marks rooms cleared, shows the one-time "cleared" tip and charges the held prop. It swaps sprite
 * materials to fit the scene. It loads the current event's dialog lines and hands them to
 * text_talk. Every frame it refreshes the label, and every physics step it copies the player's
 * now_guanqia.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class select_map : MonoBehaviour
{
    /// <summary>
    /// Copied from this_play_s every physics step, so it lags the player's value by up to one
    /// FixedUpdate.
    /// </summary>
    int now_guanqia;
    public player_s this_play_s;

    /// <summary>
    /// Assigned in Awake by name, so any value set in the Inspector is replaced at startup.
    /// </summary>
    public GameObject talk_text;
    /// <summary>
    /// Pool of map types still available. create_map and create_world_of_magic_sprite_map each
    /// remove one entry, so they use a different type per call until the list is empty. The list
    /// must be non-empty when either is called.
    /// </summary>
    [UnityEngine.HeaderAttribute("地图系统")]
    [HideInInspector]
    List<string> map_type = new List<string>() { "huangye", "huoshan", "duanjianshanzhuang", "bingchuan", "senlin", "caoyuan"};
    /// <summary>
    /// Boss names still available for drawing. Each draw removes one entry, but "jingjishizhe"
    /// appears twice, so it can be drawn on two different floors.
    /// </summary>
    [HideInInspector]
    List<string> boss_pool = new List<string>() { "wannianshuyao", "bailangwang", "jingjishizhe", "yezhuwang", "huodou", "jingjishizhe"};
    /// <summary>
    /// Room list of the current floor. Index 0 is always the start room at (0,0), and create_map's
    /// chest and event draws skip it by starting their random index at 1.
    /// </summary>
    public List<gameobjects.rooms> map_rooms = new List<gameobjects.rooms>();
    public Text display_nowguanqia;
    /// <summary>
    /// Set only by create_world_of_magic_sprite_map; create_map writes its boss straight into a
    /// room name instead.
    /// </summary>
    [HideInInspector]
    public string boss_name;//当前boss的名字


    /// <summary>
    /// Candidate events for get_now_event. The order matches the two cases in dual_eventtextasset,
    /// which reads TextAssets 0 and 1.
    /// </summary>
    [UnityEngine.HeaderAttribute("事件系统")]
    string[] events = new string[] { "event_spider","power_broke_out" };
    public string now_event;
    /// <summary>
    /// Progress through the current event. The event room is named with this value plus one, and
    /// the intro dialog in event_starttips only appears while it is 0.
    /// </summary>
    public int event_progress;
    public TextAsset[] event_talk_textasset_array;
    List<string> talk_stringlist = new List<string>();
    /// <summary>
    /// Passed to text_talk.continue_talk together with the loaded lines by send_event_string.
    /// </summary>
    public int stringlist_index=1;

    void Awake()
    {
       
            // GameObject.Find only returns active objects, so the dialog box must be active when
            // the scene loads. It is hidden right after it is found.
            talk_text = GameObject.Find("对话框");
        talk_text.SetActive(false);
        
    }

    // Update is called once per frame
    void Update()
    {
       
        // Recomputed every frame because the label depends only on the active scene, which can
        // change at any time.
        display_now_guanqia();
    }
    void FixedUpdate()
    {
        // this_play_s must be assigned in the Inspector, or this line throws every physics step.
        now_guanqia = this_play_s.now_guanqia;
    }
    void display_now_guanqia()
    {
        Vector2Int nowposition = GameObject.Find("player").GetComponent<player_s>().now_position;
        // The exact scene names are checked before the substring tests, so those named rooms keep
        // their own labels.
        if (SceneManager.GetActiveScene().name == "Home")
        {
            display_nowguanqia.text = "庇护之所";
        }
        else if (SceneManager.GetActiveScene().name == "iron_room")
        {
            display_nowguanqia.text = "休息之间";
        }
        else if (SceneManager.GetActiveScene().name == "通关房")
        {
            display_nowguanqia.text = "通关";
        }
        else if (SceneManager.GetActiveScene().name.Contains("huangye"))
        {
            display_nowguanqia.text = "风啸荒原";
        }
        else if (SceneManager.GetActiveScene().name.Contains("duanjianshanzhuang"))
        {
            display_nowguanqia.text = "断剑山庄";
        }
        else if (SceneManager.GetActiveScene().name.Contains("bingchuan"))
        {
            display_nowguanqia.text = "极寒雪原";
        }
        else if (SceneManager.GetActiveScene().name.Contains("huoshan"))
        {
            display_nowguanqia.text = "炽热之墟";
        }
        else if (SceneManager.GetActiveScene().name.Contains("senlin"))
        {
            display_nowguanqia.text = "迷失森林";
        }
        else if (SceneManager.GetActiveScene().name.Contains("caoyuan"))
        {
            display_nowguanqia.text = "碧顷草原";
        }
        else
        {
            display_nowguanqia.text = "";

        }



    }
    //发送敌人数量，不算宠物
    public void send_enemy_num()
    {
        // Uses GetComponentInParent, so this component must sit on or under the player object.
        // Pets are not counted, as noted above, because only the "Enemy" tag is counted.
        int enemy_num = 0;
        // The count is 0 whenever the current room is marked as having no enemies. Otherwise it
        // counts every object tagged "Enemy" in the scene.
        if (gameobjects.rooms.room_haveenemy(map_rooms, GetComponentInParent<player_s>().now_position)) { enemy_num = GameObject.FindGameObjectsWithTag("Enemy").Length; }
        // The result is written into map_manager instead of being returned, so that object must
        // exist by name in the scene.
        GameObject.Find("map_manager").GetComponent<map_manager>().enemy_num = enemy_num;
    }
    //设置房间是否有敌人
    public void haveenemy()
    {
        
        Vector2Int now_position = GameObject.Find("player").GetComponent<player_s>().now_position;
        // The room is marked enemy-free in every scene, before any of the scene checks below, so
        // send_enemy_num reports 0 for this position from now on.
        gameobjects.rooms.set_noenemy(map_rooms, now_position);
        // The map refresh, the tip and the charging are skipped in the rest, waiting, test and
        // clear scenes, in any scene whose name contains "first" (the start rooms) and in the
        // first_player game mode.
        if (SceneManager.GetActiveScene().name != "iron_room"&&
            SceneManager.GetActiveScene().name != "wait_room"&&
            SceneManager.GetActiveScene().name != "测试场" &&
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().game_mode!= gameobjects.game_modes.first_player
            && !SceneManager.GetActiveScene().name.Contains("first")
            &&SceneManager.GetActiveScene().name!= "通关房")
        {
            GameObject.Find("player").GetComponent<player_s>().UI_map();
            // The tips flag is set before the tip is shown, so the message appears only on the
            // first clear of each room. Chest rooms set the flag without showing it.
            if (!gameobjects.rooms.find_room(map_rooms, now_position).tips)
            {
                gameobjects.rooms.find_room(map_rooms, now_position).tips = true;
                if (!SceneManager.GetActiveScene().name.Contains("chest"))
                {
                    datatransf_script.global_tips_display("此处妖物斩杀殆尽");
                }
            }

            // This call sits outside the tips check, so every call of haveenemy in a qualifying
            // scene charges the prop again.
            charging_point();
        }
    }

    void charging_point()
    {
        // Charging is attempted only when a prop is held and its charge is below its maximum.
        // charging() itself decides how much is added.
        if (GameObject.Find("player").GetComponent<player_s>().now_prop != null&&GameObject.Find("player").GetComponent<player_s>().now_prop.charge_point < GameObject.Find("player").GetComponent<player_s>().now_prop.max_charge_point)
        {
            GameObject.Find("player").GetComponent<player_s>().now_prop.charging();
        }
    }

    //修改地图的材质
    public static void change_light_material(string mapname, GameObject target_object)
    {
        // Only map names containing "duanjianshanzhuang" use the player's light_material; every
        // other name restores default_material. The target must have a SpriteRenderer, and an
        // object named "player" with player_s must exist.
        if (mapname.Contains("duanjianshanzhuang")) 
        { 
            target_object.GetComponent < SpriteRenderer >().material = GameObject.Find("player").GetComponentInParent<player_s>().light_material; 
        }
        else
        {
            target_object.GetComponent<SpriteRenderer>().material = GameObject.Find("player").GetComponentInParent<player_s>().default_material;

        }
    }




    //切换场景时修改主体材质
    public void change_player_material(string scenename)
    {

        // Each of the three targets (player body, the arm's spawned object, follower pet) is
        // checked on its own, so a missing one only skips that target.
        if (GetComponentInParent < player_s >().this_player.creature_gameobject != null)
        {
            change_light_material(scenename, GetComponentInParent<player_s>().this_player.creature_gameobject);

        }
        if (GameObject.Find("arm").GetComponent<arm>().this_arm_create_object != null)
        {
            change_light_material(scenename, GameObject.Find("arm").GetComponent<arm>().this_arm_create_object);
        }
        // The pet's sprite is taken from its first child. The empty catch discards any exception
        // from this step, such as a pet with no children, so the method still returns normally.
        try { if (GameObject.FindGameObjectWithTag("follower_pet")){ change_light_material(scenename, GameObject.FindGameObjectWithTag("follower_pet").transform.GetChild(0).gameObject); }
        }
        catch { }

    }

    /// <summary>
    /// Returns and replaces the live list, so changes made by a caller change the pool that
    /// create_map draws from.
    /// </summary>
    public List<string> map_type_read { get { return map_type; } set { map_type = value; } }//地图类型;
    //创建一层
    public void create_map()
    {
        // Random.Range with int arguments excludes its maximum, so the floor has 7 to 13 rooms
        // besides the start room.
        int guanqiashu = UnityEngine.Random.Range(7, 14);//确定房间的数量
        int bossmapid=UnityEngine.Random.Range(0,map_type.Count);//取随机的地图类型
       string now_maptype=  map_type[bossmapid];//确定当前地图类型
        map_type.RemoveAt(bossmapid);//移除一个地图类型

        int left, down, right, up;
      // Integer division gives average 1 for 7 rooms, 2 for 8 to 11, and 3 for 12 or 13. left and
      // down each fall in [average-1, 2*average-1], so they can be 0 when there are 7 rooms.
      int average=guanqiashu/4;
       left = UnityEngine.Random.Range(average-1,2*average);
        down = UnityEngine.Random.Range(average - 1, 2 * average);
        // right lies in [1, rooms minus (left+down)] and up takes the rest, so the four counts
        // always add up to guanqiashu. Example with 9 rooms: average 2, left 2, down 3, right
        // drawn from 1 to 4, say 2, so up = 9 − 7 = 2.
        right = UnityEngine.Random.Range(1, guanqiashu - (left + down) + 1);
        // The remainder can never be negative because right's upper bound already leaves it at
        // least 0. The else branch only covers the case where it is exactly 0.
        if(guanqiashu- (left + down+right) > 0)
        {
            up = guanqiashu - (left + down + right);
        }
        else { up = 0; }
        
        Vector2Int next_position = new Vector2Int(0, 0);
        Vector2Int position = new Vector2Int(0, 0);
        // The list is cleared before the start room is added, so index 0 is always the start room
        // at the origin, named with the map type plus "_first".
        map_rooms.Clear();
        map_rooms.Add(new gameobjects.rooms(new Vector2Int(0, 0), now_maptype + "_first"));
        // Random walk from the start room. i counts only newly created rooms, so the loop keeps
        // trying until exactly left rooms exist, however many steps land on occupied cells.
        for (int i = 0; i < left; )
        {
            bool havethisroom = true;
            // The first room of this walk is always (0,1), and it cannot already exist, because
            // only the origin is present at this point.
            if (i == 0)
            {
                map_rooms.Add(new gameobjects.rooms(new Vector2Int(0, 1)));
                position = new Vector2Int(0, 1);
                i++;
            }
            else
            {
                // Picks an axis (0 = x, otherwise y) and then a sign, giving one of the four
                // neighbours of the current position.
                int directions = UnityEngine.Random.Range(0, 2);

                if (directions == 0)
                {
                    int horvertical = UnityEngine.Random.Range(0, 2);
                    if (horvertical == 1)
                    {
                        next_position = new Vector2Int(position.x + 1, position.y);


                        foreach (gameobjects.rooms roomit in map_rooms)
                        {
                            if (roomit.position == next_position)
                            {
                                havethisroom = false;
                                // When the step hits an existing room, the walk moves onto that
                                // room and continues from there. It never does this for the
                                // origin, so the walk's position never returns to the start room.
                                if (roomit.position != new Vector2(0, 0))
                                {
                                    position = new Vector2Int(roomit.position.x, roomit.position.y);

                                }
                                break;
                            }

                        }

                    }
                    else
                    {
                        next_position = new Vector2Int(position.x - 1, position.y);

                        foreach (gameobjects.rooms roomit in map_rooms)
                        {
                            if (roomit.position == next_position)
                            {
                                havethisroom = false;
                                if (roomit.position != new Vector2(0, 0))
                                {
                                    position = new Vector2Int(roomit.position.x, roomit.position.y);

                                }
                                break;
                            }
                        }
                    }

                }
                else
                {
                    int horvertical = UnityEngine.Random.Range(0, 2);

                    if (horvertical == 1)
                    {
                        next_position = new Vector2Int(position.x, position.y + 1);

                        foreach (gameobjects.rooms roomit in map_rooms)
                        {
                            if (roomit.position == next_position)
                            {
                                havethisroom = false;
                                if (roomit.position != new Vector2Int(0, 0))
                                {
                                    position = new Vector2Int(roomit.position.x, roomit.position.y);

                                }
                                break;
                            }
                        }

                    }
                    else
                    {
                        next_position = new Vector2Int(position.x, position.y - 1);


                        foreach (gameobjects.rooms roomit in map_rooms)
                        {
                            if (roomit.position == next_position)
                            {
                                havethisroom = false;
                                if (roomit.position != new Vector2Int(0, 0))
                                {
                                    position = new Vector2Int(roomit.position.x, roomit.position.y);

                                }
                                break;
                            }
                        }
                    }


                }
                // A room is added only on an empty cell, and the walk then continues from the new
                // room. Every room therefore touches one created before it.
                if (havethisroom)
                {
                    i++;
                    map_rooms.Add(new gameobjects.rooms(next_position));
                    position = new Vector2Int(next_position.x, next_position.y);
                }



            }

        }
        // Same walk as the left branch, starting from (0,-1).
        // 该分支的第一格已有房间时，从那一格接着走
        position = new Vector2Int(0, -1);
        for (int i = 0; i < down; )
        {
            bool havethisroom = true;
            // The first cell of this walk is created only if an earlier walk has not reached it.
            // Otherwise i stays 0, this test repeats on the next pass, and the else branch walks
            // on from the preset position at (0,-1).
            if (i == 0 && !gameobjects.rooms.exist_room(map_rooms, new Vector2Int(0, -1)))
            {
                map_rooms.Add(new gameobjects.rooms(new Vector2Int(0, -1)));
                position = new Vector2Int(0, -1);
                i++;
            }

            else
            {
                int directions = UnityEngine.Random.Range(0, 2);

                if (directions == 0)
                {
                    int horvertical = UnityEngine.Random.Range(0, 2);
                    if (horvertical == 1)
                    {
                        next_position = new Vector2Int(position.x + 1, position.y);


                        foreach (gameobjects.rooms roomit in map_rooms)
                        {
                            if (roomit.position == next_position)
                            {
                                havethisroom = false;
                                if (roomit.position != new Vector2(0, 0))
                                {
                                    position = new Vector2Int(roomit.position.x, roomit.position.y);

                                }
                                break;
                            }
                        }

                    }
                    else
                    {
                        next_position = new Vector2Int(position.x - 1, position.y);

                        foreach (gameobjects.rooms roomit in map_rooms)
                        {
                            if (roomit.position == next_position)
                            {
                                havethisroom = false;
                                if (roomit.position != new Vector2Int(0, 0))
                                {
                                    position = new Vector2Int(roomit.position.x, roomit.position.y);

                                }
                                break;
                            }
                        }
                    }

                }
                else
                {
                    int horvertical = UnityEngine.Random.Range(0, 2);

                    if (horvertical == 1)
                    {
                        next_position = new Vector2Int(position.x, position.y + 1);

                        foreach (gameobjects.rooms roomit in map_rooms)
                        {
                            if (roomit.position == next_position)
                            {
                                havethisroom = false;
                                if (roomit.position != new Vector2Int(0, 0))
                                {
                                    position = new Vector2Int(roomit.position.x, roomit.position.y);

                                }
                                break;
                            }
                        }


                    }
                    else
                    {
                        next_position = new Vector2Int(position.x, position.y - 1);

                        foreach (gameobjects.rooms roomit in map_rooms)
                        {
                            if (roomit.position == next_position)
                            {
                                havethisroom = false;
                                if (roomit.position != new Vector2Int(0, 0))
                                {
                                    position = new Vector2Int(roomit.position.x, roomit.position.y);

                                }
                                break;
                            }
                        }
                    }


                }
                if (havethisroom)
                {
                    i++;
                    map_rooms.Add(new gameobjects.rooms(next_position));
                    position = new Vector2Int(next_position.x, next_position.y);
                }




            }


        }
        // Same walk as the left branch, starting from (1,0).
        // 该分支的第一格已有房间时，从那一格接着走
        position = new Vector2Int(1, 0);
        for (int i = 0; i < right;)
        {
            bool havethisroom = true;
            if (i == 0 && !gameobjects.rooms.exist_room(map_rooms, new Vector2Int(1, 0)))
            {
                map_rooms.Add(new gameobjects.rooms(new Vector2Int(1, 0)));
                position = new Vector2Int(1, 0);
                i++;
            }

            else
            {
                int directions = UnityEngine.Random.Range(0, 2);

                if (directions == 0)
                {
                    int horvertical = UnityEngine.Random.Range(0, 2);
                    if (horvertical == 1)
                    {
                        next_position = new Vector2Int(position.x + 1, position.y);


                        foreach (gameobjects.rooms roomit in map_rooms)
                        {
                            if (roomit.position == next_position)
                            {
                                havethisroom = false;
                                if (roomit.position != new Vector2Int(0, 0))
                                {
                                    position = new Vector2Int(roomit.position.x, roomit.position.y);

                                }
                                break;
                            }
                        }

                    }
                    else
                    {
                        next_position = new Vector2Int(position.x - 1, position.y);


                        foreach (gameobjects.rooms roomit in map_rooms)
                        {
                            if (roomit.position == next_position)
                            {
                                havethisroom = false;
                                if (roomit.position != new Vector2Int(0, 0))
                                {
                                    position = new Vector2Int(roomit.position.x, roomit.position.y);

                                }
                                break;
                            }
                        }
                    }

                }
                else
                {
                    int horvertical = UnityEngine.Random.Range(0, 2);

                    if (horvertical == 1)
                    {
                        next_position = new Vector2Int(position.x, position.y + 1);


                        foreach (gameobjects.rooms roomit in map_rooms)
                        {
                            if (roomit.position == next_position)
                            {
                                havethisroom = false;
                                if (roomit.position != new Vector2Int(0, 0))
                                {
                                    position = new Vector2Int(roomit.position.x, roomit.position.y);

                                }
                                break;
                            }
                        }


                    }
                    else
                    {
                        next_position = new Vector2Int(position.x, position.y - 1);


                        foreach (gameobjects.rooms roomit in map_rooms)
                        {
                            if (roomit.position == next_position)
                            {
                                havethisroom = false;
                                if (roomit.position != new Vector2Int(0, 0))
                                {
                                    position = new Vector2Int(roomit.position.x, roomit.position.y);

                                }
                                break;
                            }
                        }

                    }


                }
                if (havethisroom)
                {
                    i++;
                    map_rooms.Add(new gameobjects.rooms(next_position));
                    position = new Vector2Int(next_position.x, next_position.y);
                }




            }



        }
        // Same walk as the left branch, starting from (-1,0).
        // 该分支的第一格已有房间时，从那一格接着走
        position = new Vector2Int(-1, 0);
        for (int i = 0; i < up;)
        {
            bool havethisroom = true;
            if (i == 0 && !gameobjects.rooms.exist_room(map_rooms, new Vector2Int(-1, 0)))
            {
                map_rooms.Add(new gameobjects.rooms(new Vector2Int(-1, 0)));
                position = new Vector2Int(-1, 0);
                i++;
            }

            else
            {
                int directions = UnityEngine.Random.Range(0, 2);

                if (directions == 0)
                {
                    int horvertical = UnityEngine.Random.Range(0, 2);
                    if (horvertical == 1)
                    {
                        next_position = new Vector2Int(position.x + 1, position.y);


                        foreach (gameobjects.rooms roomit in map_rooms)
                        {
                           if(roomit.position==next_position)
                            {
                                havethisroom =false;
                                if (roomit.position != new Vector2Int(0, 0))
                                {
                                    position = new Vector2Int(roomit.position.x, roomit.position.y);

                                }
                                break;
                            }
                        }

                    }
                    else
                    {
                        next_position = new Vector2Int(position.x - 1, position.y);


                        foreach (gameobjects.rooms roomit in map_rooms)
                        {
                            if (roomit.position == next_position)
                            {
                                havethisroom = false;
                                if (roomit.position != new Vector2Int(0, 0))
                                {
                                    position = new Vector2Int(roomit.position.x, roomit.position.y);

                                }
                                break;
                            }
                        }
                    }

                }
                else
                {
                    int horvertical = UnityEngine.Random.Range(0, 2);

                    if (horvertical == 1)
                    {
                        next_position = new Vector2Int(position.x, position.y + 1);


                        foreach (gameobjects.rooms roomit in map_rooms)
                        {
                            if (roomit.position == next_position)
                            {
                                havethisroom = false;
                                if (roomit.position != new Vector2Int(0, 0))
                                {
                                    position = new Vector2Int(roomit.position.x, roomit.position.y);

                                }
                                break;
                            }
                        }


                    }
                    else
                    {
                        next_position = new Vector2Int(position.x, position.y - 1);


                        foreach (gameobjects.rooms roomit in map_rooms)
                        {
                            if (roomit.position == next_position)
                            {
                                havethisroom = false;
                                if (roomit.position != new Vector2Int(0, 0))
                                {
                                    position = new Vector2Int(roomit.position.x, roomit.position.y);

                                }
                                break;
                            }
                        }

                    }


                }
                if (havethisroom)
                {
                    i++;
                    map_rooms.Add(new gameobjects.rooms(next_position));
                    position = new Vector2Int(next_position.x, next_position.y);
                }

                
            }
            

        }
        // Fifteen numbers cover at most 13 non-start rooms, so drawing without replacement can
        // never empty the pool.
        List<int> roombianhao_pool = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 };
        // The walks add exactly guanqiashu rooms, so the list holds 8 to 14 entries. Every room
        // except the start gets a distinct name such as map type + "7".
        for (int i = 1; i<map_rooms.Count; i++)
        {
            int r = UnityEngine.Random.Range(0, roombianhao_pool.Count);
            map_rooms[i].name = now_maptype + roombianhao_pool[r];
            roombianhao_pool.RemoveAt(r);
            
        }
        Vector2 boss_position = new Vector2(0, 0);//boss房间的坐标
        // The boss room is the room with the greatest Manhattan distance from the origin. The
        // strict > keeps the earliest room on a tie. For example, (0,2) comes before (1,1); both
        // have distance 2, so (0,2) stays the boss room.
        foreach (gameobjects.rooms roomit in map_rooms)
        {
            if (Mathf.Abs(roomit.position.x) + Mathf.Abs( roomit.position.y) >  Mathf.Abs(boss_position.x)+ Mathf.Abs( boss_position.y))
            {
                boss_position = roomit.position;
            }
        }
        string this_boss=null;

        // The boss is drawn from boss_pool and removed, so later floors cannot repeat it, except
        // for the duplicated name. The boss pool must not be empty.
        int boss_chouqian= UnityEngine.Random.Range(0, boss_pool.Count);
        this_boss = boss_pool[boss_chouqian];
        boss_pool.RemoveAt(boss_chouqian);
        foreach (gameobjects.rooms roomit in map_rooms)
        {
            if (roomit.position== boss_position )
            {
                roomit.name = this_boss+"_boss";
            }
        }
        //生成宝箱
        int chouqiannum=0;
        // Retries until a non-boss room is hit. Index 0 is excluded by the range, so the start
        // room never becomes the chest room. There are always at least 8 rooms, so a candidate
        // exists.
        while (chouqiannum == 0)
        {
            // The room that is drawn loses its numbered name and becomes map type + "_chest".
            int result = UnityEngine.Random.Range(1, map_rooms.Count);
            if (!map_rooms[result].name.Contains("boss"))
            {
                map_rooms[result].name =   now_maptype +"_chest";
                chouqiannum++;
            }
        }
        //生成事件房
        int chouqiannum1 = 0;
        // Same retry draw as for the chest, but it also skips the chest room. This leaves at least
        // 6 candidates.
        while (chouqiannum1 == 0)
        {
            int result = UnityEngine.Random.Range(1, map_rooms.Count);
            if (!map_rooms[result].name.Contains("boss")&&!map_rooms[result].name.Contains("chest"))
            {
                // The event room's name is the event name plus the next progress step. For example
                // "event_spider" at progress 0 gives "event_spider1". now_event should be set by
                // get_now_event before this runs.
                map_rooms[result].name = now_event + (event_progress+1);
                chouqiannum1++;
            }
        }
        // Runs as a coroutine, so the intro dialog appears one second after the floor is built and
        // create_map returns at once.
        StartCoroutine(event_starttips());
    }
    public void create_world_of_magic_sprite_map()
    {

        map_rooms.Clear();
        // Uses the same map type pool as create_map, so this floor also uses up one type.
        int bossmapid = UnityEngine.Random.Range(0, map_type.Count);//取随机的地图类型
        string now_maptype = map_type[bossmapid];//确定当前地图类型
        map_type.RemoveAt(bossmapid);//移除一个地图类型
        // This layout has only the start room, with a "_huanshuyaojing" suffix and no branches.
        map_rooms.Add(new gameobjects.rooms(new Vector2Int(0, 0), now_maptype + "_huanshuyaojing"));
        // Here the boss is only stored in boss_name and not placed in any room.
        int bossid = UnityEngine.Random.Range(0, boss_pool.Count);//取随机的boss
        boss_name = boss_pool[bossid];//确定当前boss
        boss_pool.RemoveAt(bossid);//移除一个boss
    }
    IEnumerator event_starttips()
    {
        // WaitForSeconds uses scaled time, so this delay stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(1);
        // Reads the select_map on the object named "selectmap", not this instance. The intro only
        // appears for the two known events at progress 0.
        if (GameObject.Find("selectmap").GetComponent<select_map>().now_event == "event_spider"&& GameObject.Find("selectmap").GetComponent<select_map>().event_progress==0)
        {
            talk_text.GetComponent<text_talk>().display_talkstring_button_one("周围的地面上有许多白色的丝状物", "player");
            talk_text.SetActive(true);
            // Setting timeScale to 0 pauses the game while the dialog is shown. Whatever closes
            // the dialog has to restore it.
            Time.timeScale = 0;
        }
        else if (GameObject.Find("selectmap").GetComponent<select_map>().now_event == "power_broke_out" && GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 0)
        {
            talk_text.GetComponent<text_talk>().display_talkstring_button_one("这附近弥漫着浓浓的妖力，不像是寻常妖怪的力量，不妨调查下看看吧", "player");
            talk_text.SetActive(true);
            Time.timeScale = 0;
        }
    }
    /// <summary>
     /// 数据接口
     /// </summary>
     /// <param name="maptype_name"></param>
     /// 换地图的接口
     public void change_this_maptype_array(string maptype_name)
    {
        // maptype_array refers to the same list as map_type, so the changes below happen in place
        // on the real pool.
        List<string> maptype_array = map_type;
    
        int count_maxtype = maptype_array.Count;
        // The length is saved before clearing, so the pool keeps its size but every entry becomes
        // the given name. For example, four remaining types called with "huoshan" give four
        // "huoshan" entries, so every later draw yields that type.
        maptype_array.Clear();
        for (int i = 0; i < count_maxtype; i++)
        {
            maptype_array.Add(maptype_name);
        }
    // Joins the new entries with no separator for the debug log only. It does not change the pool.
    string result = "";
        for (int j = 0; j < count_maxtype; j++)
        {
            result += maptype_array[j];
        }
        Debug.Log(result);
}
    public List < string > get_boss_pool()
    {
        // Returns the live list, so a caller that changes it changes this pool directly.
        return boss_pool;
    }
    public void set_boss_pool(List<string> _boss_pool)
    {
        // Stores the caller's list by reference, so later draws remove entries from that same
        // list.
        boss_pool = _boss_pool;
    }
    //设置本地图的事件
    public void get_now_event()
    {
        // Only picks the event and loads its lines. The event room is placed later by create_map,
        // which reads now_event.
        int ran = UnityEngine.Random.Range(0, events.Length);
        now_event = events[ran];
        dual_eventtextasset();
    }
    public void dual_eventtextasset()
    {
        talk_stringlist.Clear();
        string[] stringsplit1=new string[0];
        switch (now_event)
        {
            // Splitting on '\n' alone leaves a trailing '\r' on each line of a CRLF file. Any
            // now_event outside the two cases leaves the list empty.
            case "event_spider": stringsplit1 = event_talk_textasset_array[0].text.Split(new char[] { '\n' });break;
                case"power_broke_out": stringsplit1 = event_talk_textasset_array[1].text.Split(new char[] { '\n' }); break;

        }
        // The list was cleared first, so it holds only the current event's lines.
        for (int i = 0; i < stringsplit1.Length; i++)
        {
            talk_stringlist.Add(stringsplit1[i]);
        }
    }
    public void send_event_string()
    {

        // continue_talk is called on the text_talk type itself, with the loaded lines and the
        // current stringlist_index. The instance on talk_text is then marked as showing event
        // text.
        text_talk.continue_talk(this.talk_stringlist, this.stringlist_index);
        talk_text.GetComponent<text_talk>().stringindex_type = gameobjects.stringindex_types.event_string;
        // Pauses the game the same way event_starttips does while the dialog is open.
        Time.timeScale = 0f;
    }


}
