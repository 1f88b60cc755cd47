/*
 * Runs a twelve-wave arena at the origin. Awake shows the wave UI and draws 11 wave prefabs at
 * random, and Start moves the player to the origin and starts the first wave. Each fixed step then
 * refreshes the counter text and fill and advances the room. now_enemy_num rises when a wave
 * spawns and falls through enemy_dead_wave_enemy_num, and at 0 the next wave starts, the twelfth
 * being a boss. Clearing the boss opens the door, and the room's first clear saves 12 fragments.
 */
using System.Collections.Generic;
using UnityEngine;
using gameobjects;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class huanshuyaojing_map_manager : MonoBehaviour
{
    [Header("波数显示")] public GameObject transform_door;
    private Image huanshuyaojing_add_image;
    private Text huanshuyaojing_add_text;
    /// <summary>
    /// Number of waves started so far. It is 12 after the boss spawns and 13 once the room is
    /// cleared.
    /// </summary>
    private int wave_num;
    private int now_enemy_num;
    private bool room_state;
    public GameObject enemy_perfab;
    [Header("控制敌人出现")] public List<GameObject> all_creat_enemy_gameobjects;
    private GameObject now_creat_enemy_gameobjects;
    /// <summary>
    /// Eleven slots, one for each regular wave from 0 to 10.
    /// </summary>
    private GameObject[] creat_enemy_gameobjects_array = new GameObject[11];
    private void Awake()
    {
        transform_door.SetActive(false);
        map_manager.change_map_grid_layout();
        GameObject.Find("player").GetComponent<player_s>().huanshuyaojing_add_object.SetActive(true);
        GameObject.Find("player").GetComponent<player_s>().huanshuyaojing_button.SetActive(true);
        huanshuyaojing_add_image = GameObject.Find("player").GetComponent<player_s>().huanshuyaojing_add_image;
        huanshuyaojing_add_text = GameObject.Find("player").GetComponent<player_s>().huanshuyaojing_add_text;
        creat_creat_enemy_gameobjects();
    }
    private void Start()
    {
        GameObject.Find("player").transform.position=new Vector3(0f,0f,0f);
        GameObject.Find("selectmap").GetComponent<select_map>().change_player_material(SceneManager.GetActiveScene().name);
        //进入妖境就开始第一波
        start_waves();
    }
    private void Update()
    {
        // The L key raises the wave count without spawning anything, which skips ahead.
        if(Input.GetKeyDown(KeyCode.L))
        {
            wave_num++;
        }
    }
    private void FixedUpdate()
    {
        display_wave_UI();
        run_thisroom();

    }
    private void display_wave_UI()
    {
        // The text is capped at 12/12 even though the count reaches 13. Image clamps fillAmount to
        // 0..1, so the bar also stays full.
        if (wave_num <= 12)
        {
            huanshuyaojing_add_text.text = wave_num + "/12";
        }
        else
        {
            huanshuyaojing_add_text.text = "12/12";
        }
        huanshuyaojing_add_image.fillAmount = (float)wave_num / 12;
        if (wave_num > 12)
        {
            transform_door.SetActive(true);
        }
    }
    private void creat_creat_enemy_gameobjects()
    {
        for (int i =0; i < creat_enemy_gameobjects_array.Length; i++)
        {
            // Draws without replacement by removing each chosen prefab from the list. The list
            // therefore needs at least 11 entries and ends up 11 shorter.
            int number =Random.Range(0, all_creat_enemy_gameobjects.Count);
            creat_enemy_gameobjects_array[i] = all_creat_enemy_gameobjects[number];
            all_creat_enemy_gameobjects.RemoveAt(number);
        }
    }
    public void enemy_dead_wave_enemy_num()
    {
        now_enemy_num--;
    }
    public void start_waves()
    {
        add_wave();
        room_state = true;
    }
    private void add_wave()
    {

        if (wave_num < 11)
        {
            now_creat_enemy_gameobjects = creat_enemy_gameobjects_array[wave_num];
            Instantiate(now_creat_enemy_gameobjects, new Vector3(0f, 0f, 0f), Quaternion.identity);
            // One enemy is counted per child of the group, before any enemy exists, so
            // run_thisroom cannot see 0 in between. A group with no children adds 0, so the next
            // wave starts on the following step.
            now_enemy_num += now_creat_enemy_gameobjects.transform.childCount;
            now_creat_enemy_gameobjects = null;
        }
        else
        {
            // Wave index 11 spawns a single boss whose id depends on the selected boss name. A
            // name not listed leaves id 0.
            int id = 0;
            switch (GameObject.Find("selectmap").GetComponent<select_map>().boss_name)
            {
                case "bailangwang":
                    id = 12;
                    break;
                case "huodou":
                    id = 5;
                    break;
                case "yezhuwang":
                    id = 4;
                    break;
                case "jingjishizhe":
                    id = 15;
                    break;
                case "wannianshuyao":
                    id = 41;
                    break;
            }
            GameObject boss_enemy = Instantiate(enemy_perfab, new Vector3(0f, 0f, 0f), Quaternion.identity);
            boss_enemy.GetComponent<enemy>().id= id;
            now_enemy_num++;
        }
        wave_num++;
    }
    public void run_thisroom()
    {
        if (room_state)
        {
            // The next wave starts only when every counted enemy is gone, and regular spawning
            // stops once 12 waves have started.
            if (wave_num < 12)
            {
                if (now_enemy_num == 0)
                {
                    add_wave();
                }
            }
            else
            {
                // After the boss dies wave_num becomes 13, which opens the door in display_wave_UI,
                // and the room stops running.
                if (now_enemy_num == 0)
                {
                    wave_num++;
                    //第一次清空时得到幻术碎片，一波一个
                    if (rooms.room_haveenemy(GameObject.Find("selectmap").GetComponent<select_map>().map_rooms, new Vector2Int(0, 0)))
                    {
                        // The reward is given only while the room at (0,0) is still flagged as
                        // having enemies. set_noenemy then clears that flag, so later clears give
                        // nothing.
                        player_data data = player_data.load_player_data();
                        data.huanshuyaojing_fragment += 12;
                        player_data.save_player_data(data);
                    }
                    rooms.set_noenemy(GameObject.Find("selectmap").GetComponent<select_map>().map_rooms, new Vector2Int(0, 0));
                    room_state = false;
                }
            }
        }
    }
}
