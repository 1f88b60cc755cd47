using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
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

    //使用当前法宝
    public void use_prop()
    {
    }

    //生成休息房间的商品
    public void create_goods_item()
    {
    }

    //刷新小地图
    public void UI_map()
    {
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
        handle.GetComponent<RectTransform>().anchoredPosition = data.left_handle_position;
        handle.transform.localScale = new Vector3(data.left_handle_size, data.left_handle_size, 1);
    }

    //清空铁匠面板上武器升级的材料
    public void clear_arm_metrial()
    {
    }

    //清空铁匠面板上配件的材料
    public void clear_accessory_metrial()
    {
    }
}
