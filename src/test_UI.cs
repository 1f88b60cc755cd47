/*
 * Debug panel whose public methods are wired to UI controls. It kills enemies, swaps the current
 * arm for one of its next_arms, spawns items by typed code, picks the next map type, opens the
 * skill selections, edits saved player data and jumps to the boss room. Scene objects such as
 * player, arm and selectmap are found by name on every call. Item spawning takes two steps. First
 * a category button writes its prefix into additem_text and lists that category's ids and names.
 * Then add_item parses the prefix and index and instantiates the matching prefab at the player,
 * slider-value times. Edits to saved player data follow a load, change, save pattern.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class test_UI : MonoBehaviour
{
    public GameObject select_update_arm_plan;
    public GameObject[] update_arm_buttons;

    public my_text item_text_list;
    public InputField additem_text;
    public GameObject add_item_plan;
    public Slider add_item_num_slider;
    public Text add_item_num_text;

    public GameObject next_map_plan;
    /// <summary>
    /// Mirrors the next-map panel's visibility and starts false to match Start hiding it.
    /// </summary>
    bool next_map_plan_bool = false;

    public void hide_test_UI()
    {
        // GameObject.Find skips inactive objects, so once hidden, that button can no longer be
        // found by name.
        GameObject.Find("测试按钮").SetActive(false);
        gameObject.SetActive(false);
    }

    private void Start()
    {
        // The listener keeps the count label in step with the slider.
        add_item_num_slider.onValueChanged.AddListener(add_item_num_change);
        // Start runs only once, so showing the panel later does not hide it again.
        gameObject.SetActive(false);
        add_item_plan.SetActive(false);
        next_map_plan.SetActive(false);
    }

    public void all_enemy_dead()
    {
        GameObject[] enemys = null;
        try
        {
            enemys = GameObject.FindGameObjectsWithTag("Enemy");
        }
        catch
        {
            return;
        }
        if (enemys == null)
            return;

        foreach (GameObject enemy in enemys)
            enemy.GetComponentInParent<enemy>().this_enemy.hp = 0;
    }

    public void update_thisarm()
    {
        select_update_arm_plan.SetActive(!select_update_arm_plan.activeSelf);
        int next_arm_count = GameObject.Find("arm").GetComponent<arm>().this_armobject.next_arms.Length;
        // Six buttons are handled: entries past the sixth next_arm get no button, and unused
        // buttons are hidden.
        for (int i = 0; i < 6; i++)
        {
            if (i < next_arm_count)
            {
                update_arm_buttons[i].SetActive(true);
                update_arm_buttons[i].transform.GetChild(0).GetComponent<Text>().text = GameObject.Find("arm").GetComponent<arm>().this_armobject.next_arms[i].name;
            }
            else
                update_arm_buttons[i].SetActive(false);
        }
    }

    public void update_arm_button(int next_arm_index)
    {
        // this_armobject must be replaced first, so the instantiation below uses the new arm's
        // model. The old instance is then destroyed, and the launch point is taken from the new
        // model's first child.
        GameObject.Find("arm").GetComponent<arm>().this_armobject = GameObject.Find("arm").GetComponent<arm>().this_armobject.next_arms[next_arm_index];
        Destroy(GameObject.Find("arm").GetComponent<arm>().this_arm_create_object);
        GameObject.Find("arm").GetComponent<arm>().this_arm_create_object = Instantiate(GameObject.Find("arm").GetComponent<arm>().this_armobject.arm_gameobject, GameObject.Find("arm").transform.position, Quaternion.identity, GameObject.Find("arm").transform);
        GameObject.Find("arm").GetComponent<arm>().launcher_create_point = GameObject.Find("arm").GetComponent<arm>().this_arm_create_object.transform.GetChild(0).gameObject;
        select_update_arm_plan.SetActive(false);
    }

    public void add_item_num_change(float value)
    {
        add_item_num_text.text = value.ToString();
    }

    public void add_item_button()
    {
        add_item_plan.SetActive(!add_item_plan.activeSelf);
    }

    public void prop_button()
    {
        item_text_list.text = "";
        // The prefix written here is what add_item matches, so the index is typed after it.
        additem_text.text = "P-";
        foreach (prop this_prop in GameObject.Find("player").GetComponent<player_s>().props)
        {
            if (this_prop != null)
            {
                item_text_list.text += this_prop.id + " " + this_prop.name + "\n";
            }
        }
    }

    public void no_point_prop_button()
    {
        item_text_list.text = "";
        additem_text.text = "N-";
        foreach (no_point_prop this_no_point_prop in GameObject.Find("player").GetComponent<player_s>().no_point_props)
        {
            if (this_no_point_prop != null)
            {
                item_text_list.text += this_no_point_prop.id + " " + this_no_point_prop.name + "\n";
            }
        }
    }

    public void de_prop_button()
    {
        item_text_list.text = "";
        additem_text.text = "D-";
        foreach (de_prop this_de_prop in GameObject.Find("player").GetComponent<player_s>().de_props)
        {
            if (this_de_prop != null)
            {
                item_text_list.text += this_de_prop.id + " " + this_de_prop.name + "\n";
            }
        }
    }

    public void making_button()
    {
        item_text_list.text = "";
        additem_text.text = "M-";
        foreach (making this_making in GameObject.Find("player").GetComponent<player_s>().makings)
        {
            if (this_making != null)
            {
                item_text_list.text += this_making.id + " " + this_making.name + "\n";
            }
        }
    }

    public void accessory_button()
    {
        item_text_list.text = "";
        additem_text.text = "A-";
        foreach (accessory this_accessory in GameObject.Find("player").GetComponent<player_s>().accessorys)
        {
            if (this_accessory != null)
            {
                item_text_list.text += this_accessory.id + " " + this_accessory.name + "\n";
            }
        }
    }

    public void add_item()
    {
        string input = additem_text.text;
        int id = 0;
        item_type itemtype;
        // Prefixes are tested with Contains in the order A, P, D, M, N, and the first match wins.
        if (input.Contains("A-"))
        {
            itemtype = item_type.accessory;
        }
        else if (input.Contains("P-"))
        {
            itemtype = item_type.prop;
        }
        else if (input.Contains("D-"))
        {
            itemtype = item_type.de_prop;
        }
        else if (input.Contains("M-"))
        {
            itemtype = item_type.making;
        }
        else if (input.Contains("N-"))
        {
            itemtype = item_type.no_point_prop;
        }
        else
        {
            itemtype = item_type.de_prop;
            additem_text.text = "请选择正确的物品类型";
            return;
        }
        // Only the prefix, such as "P-", has no index and is rejected.
        if (input.Length > 2)
        {
            try
            {
                // Everything after the first two characters must be the index, as in "P-3"; on a
                // parse failure the error is shown and nothing is spawned.
                id = int.Parse(input.Remove(0, 2));
            }
            catch
            {
                additem_text.text = "序号错误";
                return;
            }
        }
        else
        {
            additem_text.text = "请选择正确的物品类型或选择正确的物品号";
            return;
        }
        // The slider value is truncated: 2.7 spawns 2 copies, and 0 spawns none.
        int num = (int)add_item_num_slider.value;
        // Each copy is instantiated at the player's position from the player's prefab array for
        // that category, at index id.
        for (int i = 0; i < num; i++)
            switch (itemtype)
            {
                case item_type.accessory:
                    Instantiate(GameObject.Find("player").GetComponent<player_s>().accessorys_perfab[id], GameObject.Find("player").transform.position, Quaternion.identity);
                    break;
                case item_type.making:
                    Instantiate(GameObject.Find("player").GetComponent<player_s>().makings_perfab[id], GameObject.Find("player").transform.position, Quaternion.identity);
                    break;
                case item_type.prop:
                    Instantiate(GameObject.Find("player").GetComponent<player_s>().props_perfab[id], GameObject.Find("player").transform.position, Quaternion.identity);
                    break;
                case item_type.de_prop:
                    Instantiate(GameObject.Find("player").GetComponent<player_s>().de_props_perfab[id], GameObject.Find("player").transform.position, Quaternion.identity);
                    break;
                case item_type.no_point_prop:
                    Instantiate(GameObject.Find("player").GetComponent<player_s>().no_point_props_perfab[id], GameObject.Find("player").transform.position, Quaternion.identity);
                    break;
                default:
                    break;
            }
    }

    public void next_map_plan_display()
    {
        next_map_plan_bool = !next_map_plan_bool;
        next_map_plan.SetActive(next_map_plan_bool);
    }

    public void next_map_select(int value)
    {
        string maptype_name = "";
        // Values outside 1 to 6 pass an empty name.
        switch (value)
        {
            case 1:
                maptype_name = "senlin";
                break;

            case 2:
                maptype_name = "caoyuan";
                break;

            case 3:
                maptype_name = "bingchuan";
                break;

            case 4:
                maptype_name = "huangye";
                break;

            case 5:
                maptype_name = "duanjianshanzhuang";
                break;

            case 6:
                maptype_name = "huoshan";
                break;
        }
        GameObject.Find("selectmap").GetComponent<select_map>().change_this_maptype_array(maptype_name);
    }

    public void deskill_all_open()
    {
        skill skill = GameObject.Find("player").GetComponent<skill>();
        // now_guanqia is set to each stage from 1 to 5 before each open_select call, then left at
        // 1 whatever it was before.
        skill.thisplayer_s.now_guanqia = 1;
        skill.open_select();
        skill.thisplayer_s.now_guanqia = 2;
        skill.open_select();
        skill.thisplayer_s.now_guanqia = 3;
        skill.open_select();
        skill.thisplayer_s.now_guanqia = 4;
        skill.open_select();
        skill.thisplayer_s.now_guanqia = 5;
        skill.open_select();
        skill.thisplayer_s.now_guanqia = 1;
    }

    public void all_follow_pet_get()
    {
        // The saved data is loaded, changed and written back through save_player_data.
        gameobjects.player_data data = gameobjects.player_data.load_player_data();
        data.bone_head = true;
        data.fly_pig = true;
        data.snake = true;
        gameobjects.player_data.save_player_data(data);
    }

    public void max_kill_power()
    {
        GameObject.Find("player").GetComponent<player_s>().kill_power = 999;
    }

    public void max_evdience_of_tiandi()
    {
        gameobjects.player_data data = gameobjects.player_data.load_player_data();
        data.evidence_of_tiandi = 9999;
        gameobjects.player_data.save_player_data(data);
    }

    public void max_huanshuyaojing_fragment()
    {
        gameobjects.player_data data = gameobjects.player_data.load_player_data();
        data.huanshuyaojing_fragment = 9999;
        gameobjects.player_data.save_player_data(data);
    }

    public void go_to_testroom()
    {
        // find_bossroom runs twice on the same room list: once for the scene name, once for the
        // position stored on the player before the load.
        string boss_room_name = gameobjects.rooms.find_bossroom(GameObject.Find("selectmap").GetComponent<select_map>().map_rooms).name;
        GameObject.Find("player").GetComponent<player_s>().now_position = gameobjects.rooms.find_bossroom(GameObject.Find("selectmap").GetComponent<select_map>().map_rooms).position;
        SceneManager.LoadScene(boss_room_name);
        // Sets the main camera's orthographic zoom to 21 right after requesting the scene load.
        Camera.main.orthographicSize = 21;
    }
}
