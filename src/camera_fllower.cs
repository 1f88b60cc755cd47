/*
 * Positions the camera each physics step by easing toward the player (or an assigned target) and
 * adding a shake offset, and sets the background color from the active scene's name once at start.
 * A shake is requested through camera_shoke, which restarts a shared counter; FixedUpdate advances
 * that counter while a coroutine reads it to set shake_x and to flash the player's red pain image.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Follows the target with a lerp each fixed step and adds the shake offset in shake_x. It keeps z at -10.
/// </summary>
public class camera_fllower : MonoBehaviour
{

    //摄像机跟踪的对象
    public Transform trage_transform;
    //速度变量
    private float speed = 5f;
    /// <summary>
    /// Shared shake counter, +1 per physics step; only values 0 to 18 produce an offset, so the
    /// starting 25 means no shake.
    /// </summary>
    [Header("摄像机抖动效果")]
    public int camera_shoke_time = 25;
    private float shake_x;
    private float shake_y;

    // Use this for initialization    
    void Start()
    {
        if (trage_transform == null)
        {
            trage_transform = GameObject.Find("player").transform;
        }
        set_camera_background();
    }

    // Update is called once per frame    
    void FixedUpdate()
    {
        // The target is found again by name if it was destroyed or never assigned.
        if (trage_transform == null)
        {
            trage_transform = GameObject.Find("player").transform;
        }
        //每帧执行摄像机抖动
        camera_shoke_time += 1;
        // In FixedUpdate Time.deltaTime is the fixed step, so at 0.02 the camera covers 10% of the
        // remaining distance each step. Vector2.Lerp leaves z at 0, so the second assignment
        // restores -10; the shake is added after easing, so the next lerp starts from the shaken
        // position.
        try
        {
            //摄像机移动的平缓程度，这里用了插值，使用的是 Lerp 线性插值，即让摄像机平缓移动到目标位置
            transform.position = Vector2.Lerp(transform.position, trage_transform.position, speed * Time.deltaTime);
            //摄像机移动逻辑                          
            transform.position = new Vector3(transform.position.x + shake_x, transform.position.y + shake_y, -10);

        }
        catch { }
    }

    /// <summary>
    /// The first matching substring wins, Contains is case sensitive, and scenes matching none keep
    /// the camera's existing color.
    /// </summary>
    void set_camera_background()
    {
        string scene_name = SceneManager.GetActiveScene().name;
        if (scene_name.Contains("caoyuan") || scene_name.Contains("bailangwang") || scene_name.Contains("jingjishizhe") || scene_name.Contains("yezhuwang")
            || scene_name.Contains("first_player") || scene_name.Contains("iron_room"))
        {
            gameObject.GetComponent<Camera>().backgroundColor = new Color(78 / 255f, 153 / 255f, 73 / 255f);
        }
        else if (scene_name.Contains("huoshan") || scene_name.Contains("huodou"))
        {
            gameObject.GetComponent<Camera>().backgroundColor = new Color(79f / 255f, 62 / 255f, 52 / 255f);
        }
        else if (scene_name.Contains("duanjianshanzhuang"))
        {
            gameObject.GetComponent<Camera>().backgroundColor = new Color(36 / 255f, 48 / 255f, 50 / 255f);
        }
        else if (scene_name.Contains("senlin"))
        {
            gameObject.GetComponent<Camera>().backgroundColor = new Color(73 / 255f, 112 / 255F, 23 / 255F);
        }
        else if (scene_name.Contains("bingchuan"))
        {
            gameObject.GetComponent<Camera>().backgroundColor = new Color(196 / 255F, 223 / 255F, 242 / 255F);
        }
        else if(scene_name.Contains("huangye") || scene_name.Contains("power_broke_out") || scene_name.Contains("通关房"))//黄色
        {
            gameObject.GetComponent<Camera>().backgroundColor = new Color(209 / 255F, 204 / 255F, 186 / 255F);
        }
        else if (scene_name.Contains("sprider"))//褐色
        {
            gameObject.GetComponent<Camera>().backgroundColor = new Color(39 / 255F, 41 / 255F, 41 / 255F);
        }
        else if (scene_name.Contains("wannianshuyao"))
        {
            gameObject.GetComponent<Camera>().backgroundColor = new Color(112 / 255F, 116 / 255F, 98 / 255F);
        }
        else if (scene_name.Contains("Home"))
        {
            gameObject.GetComponent<Camera>().backgroundColor = new Color(59 / 255F, 96 / 255F, 88/ 255F);
        }
    }

    public void camera_shoke()
    {
        // Restarting the counter at 0 makes the shake pattern begin at once.
        camera_shoke_time = 0;
        // Each call starts its own coroutine, and all of them write shake_x. Overlapping shakes follow
        // the shared counter, not their own loop index.
        StartCoroutine(camera_shoke_IE());
    }

    IEnumerator camera_shoke_IE()
    {
        // 21 iterations 0.02 s apart; the red image is shown on the ninth iteration and hidden on
        // the thirteenth.
        for (int i = 0; i < 21; i++)
        {
            if(i == 8)
            {
                GameObject.Find("player").GetComponent<player_s>().pain_red_image.SetActive(true);
            }
            if (i == 12)
            {
                GameObject.Find("player").GetComponent<player_s>().pain_red_image.SetActive(false);
            }
            // Counter values 0, 4, 8, 12, 16 give +0.1 and 2, 6, 10, 14, 18 give -0.1, while odd
            // values and values past 18 give 0, so the camera alternates right, center, left,
            // center.
            switch (camera_shoke_time)
            {
                case 0:
                case 4:
                case 8:
                case 12:
                case 16:
                    shake_x = 0.1f;
                    break;
                case 2:
                case 6:
                case 10:
                case 14:
                case 18:
                    shake_x = -0.1f;
                    break;
                case 20:
                default:
                    shake_x = 0;
                    break;
            }
            yield return new WaitForSeconds(0.02f);
        }
    }
}
