/*
 * Drives the hero object that persists across scene loads. Start builds the playerclass from the
 * chosen character id, taking the id and items from the save when continuing, and then builds
 * either the magic-sprite map or a new floor. FixedUpdate runs buffs, spawns missing status icons,
 * shakes the camera on hits, shows queued pickup tips one at a time, moves and rotates the hero
 * and checks for death. The public methods back UI buttons: using and picking up items, switching
 * the held lingqi, selling, the rest-room shop, the 5x5 minimap, joystick layout and clearing the
 * blacksmith panels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using gameobjects;

/// <summary>
/// 地牢里的主角（"player"物体），跨房间保留
/// </summary>
public class player_s : MonoBehaviour
{
    public playerclass this_player;
    public Joystick right_handle;
    public int id;
    [Header("背包和物品")]
    public bag real_bag;
    public bag de_prop_bag;
    public making[] makings;
    public accessory[] accessorys;
    public prop[] props;
    public de_prop[] de_props;
    public no_point_prop[] no_point_props;
    public GameObject[] accessorys_perfab;
    public GameObject[] makings_perfab;
    public GameObject[] props_perfab;
    public GameObject[] de_props_perfab;
    public GameObject[] no_point_props_perfab;
    public GameObject money_gameobject;
    public GameObject enemy_perfab;
    public List<de_prop> de_prop_pool = new List<de_prop>();
    [Header("法宝和灵器")]
    public prop now_prop;
    public Image now_prop_image;
    public no_point_prop now_no_point_prop;
    public GameObject now_no_point_prop_object;
    public Image now_no_point_prop_image;
    public Image no_point_prop_cd_image;
    public bool is_use_no_point_prop;
    [Header("数字图片")]
    public Sprite[] numbers;
    public Sprite[] blod_numbers;
    [Header("铁匠")]
    public GameObject black_smith_item;
    public my_text black_smith_name;
    public my_text black_smith_info;
    public Sprite accessory_metrial_background_sprite;
    public int click_arm;
    public int click_accessory;
    [Header("地图")]
    public Vector2Int now_position;
    public int now_guanqia;
    public Sprite[] default_map_sprites;
    public Sprite[] boss_map_sprites;
    public Sprite[] event_map_sprites;
    public Sprite[] chest_map_sprites;
    public Sprite[] small_map_way_sprite;
    [Header("UI")]
    public Slider bow_slider;
    public Toggle reverse_bow_toggle;
    public Toggle helpline_toggle;
    public Toggle helpheart_toggle;
    public GameObject item_price;
    public GameObject salt_button;
    public GameObject setting_plan;
    public GameObject pick_sys_UI;
    public GameObject pain_red_image;
    public GameObject investigation_button;
    public GameObject update_boomerang_blade_button;
    public GameObject huanshuyaojing_button;
    public GameObject huanshuyaojing_add_object;
    public Image huanshuyaojing_add_image;
    public Text huanshuyaojing_add_text;
    public GameObject[] extra_pain_UI_position;
    public List<GameObject> now_UI_display_enemy = new List<GameObject>();
    public List<GameObject> can_pick_item_list = new List<GameObject>();
    public List<string> tanchuang_string_list = new List<string>();
    [Header("头像")]
    public Sprite[] fengu_head_picture;
    public Sprite[] wanhua_head_picture;
    public Sprite[] shenji_head_picture;
    public Sprite[] kui_head_picture;
    public Sprite jingjishizhe_head_picture;
    [Header("增益")]
    public playerzengyi this_zengyi = new playerzengyi();
    public summonzengyi player_summonzengyi = new summonzengyi();
    public extra_attack this_extra_attack = new extra_attack();
    //状态图标的标志位，1-7见buff.cs
    public bool[] buffs_bool = new bool[8];
    public GameObject buff_gameobject;      //状态图标（this_buff）
    [Header("击杀和金钱")]
    public int kill_power;
    public int kill_elite_num;
    public int kill_ordinary_num;
    public int kill_boss_num;
    public int money;
    public int update_times;
    [Header("标志")]
    public bool event_bool;
    public bool can_get_chest_fall;
    public bool tianshu_book_bool;
    public bool huodou_yaohunshi_bool;
    [Header("材质和音效")]
    public Material light_material;
    public Material default_material;
    public AudioClip deattack_clip;

    private Joystick left_handle;
    private Rigidbody2D player_rigidbody;

    void Start()
    {
        // The hero survives room scene loads, which is why dead and start_win_comeover destroy it
        // explicitly.
        DontDestroyOnLoad(gameObject);
        player_rigidbody = GetComponent<Rigidbody2D>();
        left_handle = GameObject.Find("left_handle").GetComponent<Joystick>();
        datatransf_script data = GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>();
        game_modes mode = data.game_mode;
        this_player = new playerclass();
        can_get_chest_fall = true;
        //继续上一局：先按存档里的人物设好主角，再把存档里的物品用到他身上
        last_game_data save = null;
        if (mode == game_modes.load_game)
        {
            save = last_game_data.load_last_game_data();
            // The saved id overwrites the transfer object's id before dataset, so the rebuilt hero
            // matches the saved character.
            data.id = save.id;
        }
        id = data.id;
        // dataset runs before load_data_to_player, so the saved items are applied to an already
        // built character.
        this_player.dataset(id, GetComponentInChildren<player>().gameObject);
        if (save != null)
        {
            last_game_data.load_data_to_player(save);
            GetComponentInChildren<select_map>().dual_eventtextasset();
        }
        //电脑上不显示摇杆
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            left_handle.gameObject.SetActive(false);
            right_handle.gameObject.SetActive(false);
        }
        //新的一局和新手教程从第一关开始
        if (mode == game_modes.ordinary || mode == game_modes.first_player)
        {
            // In load_game mode now_guanqia is left for the save loader, and Start builds no map
            // and loads no scene.
            now_guanqia = 1;
        }
        //幻术妖境
        if (mode == game_modes.world_of_magic_sprite)
        {
            GetComponentInChildren<select_map>().create_world_of_magic_sprite_map();
            data.game_mode = game_modes.ordinary;//只进一次，回家园后再出发是普通的一局
            // The magic-sprite map is entered through its first room.
            SceneManager.LoadScene(GetComponentInChildren<select_map>().map_rooms[0].name);
        }
        //新的一局：定下事件，生成第一层
        else if (mode == game_modes.ordinary)
        {
            GetComponentInChildren<select_map>().get_now_event();
            // Events are chosen before the first floor is generated by start_start_comeover.
            this_player.creature_gameobject.GetComponent<player>().start_start_comeover(0);
        }
    }

    void FixedUpdate()
    {
        buff.run_buff(this_player, gameObject);
        //身上的状态还没有图标时在Canvas下生成一个，槽位i是第i-1种状态
        for (int i = 1; i < 8; i++)
        {
            // Slot i stands for buff_type i-1: slot 3 is buff_type value 2. The flag stops a
            // second icon from spawning on later ticks while the buff lasts.
            if (!buffs_bool[i] && buff.exist_buff(this_player.buff_list, (buff_type)(i - 1)))
            {
                buffs_bool[i] = true;
                Instantiate(buff_gameobject, transform.Find("Canvas")).GetComponent<this_buff>().bufftype = (buff_type)(i - 1);
            }
        }
        //受伤时镜头抖动、屏幕泛红
        if (this_player.is_blink_bool)
        {
            // Clearing the flag makes the shake happen once per hit rather than every tick.
            this_player.is_blink_bool = false;
            GetComponentInChildren<camera_fllower>().camera_shoke();
        }
        //弹窗：获得物品的提示一条一条显示
        if (tanchuang_string_list.Count > 0 && !GameObject.Find("data_transf").GetComponent<datatransf_script>().tips_plan.activeSelf)
        {
            datatransf_script.global_tips_display(tanchuang_string_list[0]);
            tanchuang_string_list.RemoveAt(0);
        }
        //拾取范围里有物品时显示拾取界面
        pick_sys_UI.SetActive(can_pick_item_list.Count > 0);
        move();
        playerclass.all_rotate(left_handle, right_handle, this_player.creature_gameobject.transform, GameObject.Find("arm").transform);
        //死亡
        if (this_player.hp <= 0)
        {
            dead();
        }
    }

    //摇杆或键盘移动，速度同召唤物的算法
    void move()
    {
        // On platforms other than Android and Windows the direction stays zero and the hero cannot
        // move.
        Vector2 direction = Vector2.zero;
        if (Application.platform == RuntimePlatform.Android)
        {
            direction = new Vector2(left_handle.Horizontal, left_handle.Vertical);
        }
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            direction = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));
        }
        //麻痹和束缚时不能移动
        if (this_player.bool_palsy || this_player.bool_shackles)
        {
            direction = Vector2.zero;
        }
        // Normalising keeps diagonals from being faster. With movespeed 10 and a bonus of 0.5, the
        // speed is 0.17 × 10 × 1.5 = 2.55 in any direction.
        player_rigidbody.velocity = direction.normalized * 0.17f * (this_player.movespeed * (this_zengyi.movespeed + 1));
    }

    //死亡：记下除妖数，删掉本局存档，去死亡画面
    void dead()
    {
        player_data data = player_data.load_player_data();
        // All three kill counts add to the lifetime total.
        data.kill_monster_num += kill_ordinary_num + kill_elite_num + kill_boss_num;
        player_data.save_player_data(data);
        // The run's save is deleted so a dead run cannot be continued.
        last_game_data.delete_last_game_data();
        // The hero is destroyed explicitly because it persists across scene loads.
        Destroy(gameObject);
        SceneManager.LoadScene("dead");
    }

    //退出程序时保存本局（主线的一局，打完最后一关的不存）
    void OnApplicationQuit()
    {
        // Only ordinary-mode runs are saved, and never with now_guanqia at 0.
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().game_mode == game_modes.ordinary && now_guanqia != 0)
        {
            last_game_data.save_last_game_data();
        }
    }

    //使用当前法宝
    public void use_prop()
    {
        //没有法宝或没有充能时不能使用
        if (now_prop == null || now_prop.charge_point <= 0)
        {
            return;
        }
        // Ids other than 1 and 2 do nothing here apart from the icon refresh below.
        switch (now_prop.id)
        {
            case 1:
                now_prop.use_prop_1();
                break;
            case 2:
                now_prop.use_prop_2();
                break;
        }
        now_prop_image.sprite = now_prop.item_image;
    }

    //拾取：拾取范围里最先进来的物品，法宝和灵器拿在手上并放进背包，配件放进背包，被动道具放进被动背包并生效
    public void pick_item()
    {
        if (can_pick_item_list.Count == 0)
        {
            return;
        }
        // The earliest object to enter pickup range is taken, matching the order the list was
        // filled.
        GameObject pick_gameobject = can_pick_item_list[0];
        can_pick_item_list.RemoveAt(0);
        item pick = pick_gameobject.GetComponent<this_item>().thisitem;
        switch (pick.itemtype)
        {
            case item_type.prop:
                // props, no_point_props, accessorys and de_props are indexed by the picked item's
                // id.
                now_prop = props[pick.id];
                now_prop.charging_full(pick.id);
                now_prop_image.sprite = now_prop.item_image;
                now_prop_image.color = new Color(1, 1, 1, 1);
                bag.add_item_to_bag(real_bag.bag_item, 1, now_prop);
                break;
            case item_type.no_point_prop:
                now_no_point_prop = no_point_props[pick.id];
                now_no_point_prop.now_count = now_no_point_prop.get_count;
                now_no_point_prop_image.sprite = now_no_point_prop.item_image;
                // The previous lingqi object is destroyed before the new one is created under arm.
                // The new one is visible only if lingqi mode is already on.
                Destroy(now_no_point_prop_object);
                now_no_point_prop_object = Instantiate(now_no_point_prop.no_point_prop_gameobject, GameObject.Find("arm").transform.position, Quaternion.identity, GameObject.Find("arm").transform);
                now_no_point_prop_object.SetActive(is_use_no_point_prop);
                bag.add_item_to_bag(real_bag.bag_item, 1, now_no_point_prop);
                break;
            case item_type.accessory:
                bag.add_item_to_bag(real_bag.bag_item, 1, accessorys[pick.id]);
                break;
            case item_type.de_prop:
                bag.add_item_to_bag(de_prop_bag.bag_item, 1, de_props[pick.id]);
                // Passive props also take effect immediately through get_de_prop.
                de_prop.get_de_prop(pick.id);
                break;
        }
        // Builds a tip with the item name coloured by its rank and followed by its type text.
        // FixedUpdate shows it later.
        tanchuang_string_list.Add("获得一个<color=" + rank_color.get_rank_color_string_hexadecimal(pick.item_rank) + ">" + pick.name + "</color>" + item.get_item_type_str(pick));
        // The pickup object is removed from the scene once its item is in a bag.
        Destroy(pick_gameobject);
    }

    //灵器图标：在武器和手上的灵器之间切换，没有灵器时一直用武器
    public void change_no_point_prop()
    {
        // An id of 0 counts as holding no lingqi, so the toggle is ignored.
        if (now_no_point_prop.id == 0)
        {
            return;
        }
        // Exactly one of the lingqi object and the arm's weapon object is visible after the
        // switch.
        is_use_no_point_prop = !is_use_no_point_prop;
        now_no_point_prop_object.SetActive(is_use_no_point_prop);
        GameObject.Find("arm").GetComponent<arm>().this_arm_create_object.SetActive(!is_use_no_point_prop);
    }

    //出售：背包里点中的物品卖掉一个，卖完了隐藏出售选项
    public void salt_item()
    {
        if (bag_item.now_click_item.num > 0)
        {
            // Each call sells one unit at the item's price.
            money += bag_item.now_click_item.price;
            bag_item.now_click_item.num--;
        }
        // Once the count hits zero, the sell button and price hide and the selection is cleared,
        // so the next tap needs a new selection.
        if (bag_item.now_click_item.num <= 0)
        {
            salt_button.SetActive(false);
            item_price.SetActive(false);
            bag_item.now_click_item = null;
        }
    }

    //生成休息房间的商品：从被动道具里抽三个不同的，到了休息房间摆出来
    public void create_goods_item()
    {
        de_prop_pool.Clear();
        // Redraws until three distinct entries are found. Index 0 is never drawn, so de_props
        // needs at least four entries or the loop never ends.
        while (de_prop_pool.Count < 3)
        {
            de_prop d = de_props[Random.Range(1, de_props.Length)];
            if (!de_prop_pool.Contains(d))
            {
                de_prop_pool.Add(d);
            }
        }
        // The items are placed later, because the rest room may not be loaded yet.
        StartCoroutine(put_goods_item());
    }
    System.Collections.IEnumerator put_goods_item()
    {
        // Polls once per frame until the iron_room scene is active.
        while (SceneManager.GetActiveScene().name != "iron_room")
        {
            yield return null;
        }
        for (int i = 0; i < de_prop_pool.Count; i++)
        {
            // The three items sit at x = -4, 0 and 4, at height 4.
            Instantiate(de_props_perfab[de_prop_pool[i].id], new Vector3(-4 + 4 * i, 4, 0), Quaternion.identity);
        }
    }

    //刷新小地图：以当前房间为中心的5x5格子，每格的子物体依次是上下左右的路和当前标记
    public void UI_map()
    {
        // The small-map object is looked up by name, so a 5x5 grid of 25 cells is assumed under
        // it.
        Transform small_map = GameObject.Find("小地图").transform;
        List<rooms> map_rooms = GetComponentInChildren<select_map>().map_rooms;
        for (int i = 0; i < small_map.childCount; i++)
        {
            GameObject cell = small_map.GetChild(i).gameObject;
            for (int j = 0; j < cell.transform.childCount; j++)
            {
                // All road and marker children are hidden first; get_room_sprite receives the cell
                // so it can turn the right ones back on.
                cell.transform.GetChild(j).gameObject.SetActive(false);
            }
            // Cell i maps to column i % 5 - 2 and row 2 - i / 5 around the current room. Cell 0 is
            // (x-2, y+2) at the top left, cell 12 is the current room and cell 24 is (x+2, y-2).
            Sprite room_sprite = rooms.get_room_sprite(map_rooms, new Vector2Int(now_position.x + i % 5 - 2, now_position.y + 2 - i / 5), cell);
            // A cell with no sprite keeps its previous image and colour.
            if (room_sprite != null)
            {
                cell.GetComponent<Image>().sprite = room_sprite;
                cell.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            }
        }
    }

    //家园里的移动摇杆按设置里保存的位置和大小摆放
    public static void handle_wait_run(Joystick handle)
    {
        user_settings_data data = user_settings_data.load_user_settings_data();
        //还没保存过摇杆布局就用场景里的
        if (!data.handle_position_first_1)
        {
            return;
        }
        // The saved left-handle position and size are applied to whichever joystick is passed in.
        handle.GetComponent<RectTransform>().anchoredPosition = data.left_handle_position;
        handle.transform.localScale = new Vector3(data.left_handle_size, data.left_handle_size, 1);
    }

    //清空铁匠面板上武器升级的材料
    public void clear_arm_metrial()
    {
        // Destroys every material icon currently placed on the panel.
        foreach (Transform t in GameObject.Find("派生武器材料").transform)
        {
            Destroy(t.gameObject);
        }
    }

    //清空铁匠面板上配件的材料
    public void clear_accessory_metrial()
    {
        foreach (Transform t in GameObject.Find("合成配件材料").transform)
        {
            Destroy(t.gameObject);
        }
    }
}
