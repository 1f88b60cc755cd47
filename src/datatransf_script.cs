/*
 * Keeps one persistent object tagged data_transf across scene loads that holds the chosen game
 * setup values, shows timed and closable tip panels and an FPS readout, and sends sound effects to
 * idle audio sources. Static helpers reach the surviving instance by tag or by object name on
 * every call, so that object must also be named data_transf. Timers count physics steps: a tip
 * hides after 100 steps and the FPS text refreshes every 50.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class datatransf_script : MonoBehaviour
{
    //职业类型
    public int id;
    //开场进入角色的使用武器id
    public gameobjects.arm_types first_arm;
    //游戏类型
    //都是负数，小于0；大于等于0的数的都是主线
    public gameobjects.game_modes game_mode;
    //皮肤id
    public int skin_id;
    //伤害数字预设体
    public GameObject pain_text;
    //跟随型宠物id
    public int follower_pet_id;
    /// <summary>
    /// farme_num counts rendered frames in Update, while FPS_time counts physics steps.
    /// </summary>
    [Header("FPS显示")]
    public int FPS_time;
    public int farme_num;
    public Text FPS_text;
    [Header("提示ui")]
    public Text tips_ui;
    public GameObject tips_plan;
    public GameObject can_close_tips_plan;
    public Text can_close_tips_plan_text;
    public Text can_close_tips_plan_title_text;
    /// <summary>
    /// Static so global_tips_display can restart it from a static context.
    /// </summary>
    static public int tips_time;
    [Header("效果音播放器")]
    public AudioSource[] effect_audios;
    [Header("材质机制")]
    public int now_meta_id;
    [HideInInspector]
    public player_s this_player;
    [HideInInspector]
    public arm this_arm;
    [HideInInspector]
    public bool is_load_game;
    // Start is called before the first frame update
    private void Awake()
    {
        // Resets id on creation; a second copy arriving with a new scene sees two tagged objects
        // and destroys itself.
        id = 0;
        if (GameObject.FindGameObjectsWithTag("data_transf").Length > 1)
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {
        // Kept across scene loads; FPS text visibility is read from saved settings once here.
        DontDestroyOnLoad(gameObject);
        FPS_text.gameObject.SetActive(gameobjects.user_settings_data.load_user_settings_data().FPS_bool);
        first_name();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        tips();
        FPS_display();
        debug_all_data();
    }
    public void tips()
    {
        // Counts only while the panel shows; at exactly 100 steps it hides and resets.
        if (tips_plan.activeSelf == true)
        {
            tips_time += 1;
        }
        if (tips_time == 100)
        {
            tips_plan.SetActive(false);
            tips_time = 0;
        }
    }
    private void Update()
    {
        // Frames are counted only while the FPS setting is on.
        if (gameobjects.user_settings_data.load_user_settings_data().FPS_bool)
        {
            farme_num += 1;
        }
    }
    void FPS_display()
    {
        if (gameobjects.user_settings_data.load_user_settings_data().FPS_bool)
        {
            FPS_time += 1;
            // Every 50 physics steps the frames counted since the last refresh are shown; at a
            // 0.02 s step that is frames per second.
            if (FPS_time == 50)
            {
                FPS_text.text = ("FPS:" + farme_num);
                farme_num = 0;
                FPS_time = 0;
            }
        }
    }

    //飘字函数，display_text：飘字内容
    public static void global_tips_display(string display_text)
    {
        GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().tips_plan.SetActive(true);
        // Resetting the timer gives each new tip a full 100 steps, even if a tip was already
        // showing.
        tips_time = 0;
        GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().tips_ui.text = display_text;
    }
    //大型飘字
    public static void can_close_tips_plan_display(string display_text)
    {
        GameObject.Find("data_transf").GetComponent<datatransf_script>().can_close_tips_plan.SetActive(true);
        GameObject.Find("data_transf").GetComponent<datatransf_script>().can_close_tips_plan_text.text = display_text;
        // The title is cleared so a previous title does not stay visible.
        GameObject.Find("data_transf").GetComponent<datatransf_script>().can_close_tips_plan_title_text.text = null;
    }
    //大型飘字函数，title为显示标题
    public static void can_close_tips_plan_display(string display_text, string title)
    {
        GameObject.Find("data_transf").GetComponent<datatransf_script>().can_close_tips_plan.SetActive(true);
        GameObject.Find("data_transf").GetComponent<datatransf_script>().can_close_tips_plan_text.text = display_text;
        GameObject.Find("data_transf").GetComponent<datatransf_script>().can_close_tips_plan_title_text.text = title;
    }
    public void can_close_tips_plan_hide()
    {
        can_close_tips_plan.SetActive(false);
    }
    //显示游戏内debug信息
    public static void debug_UI_display(string debug_text)
    {
        GameObject.Find("debug_text").GetComponent<my_text>().text = debug_text;
    }
    void debug_all_data()
    {
    }
    /// <summary>
    /// 检测是否输入玩家名字，没输入的话，就提示输入
    /// </summary>
    void first_name()
    {
        // An empty or missing name opens the naming panel, searched among Canvas children because
        // GameObject.Find does not return inactive objects.
        if(gameobjects.global_data.load_global_data().player_name == null || gameobjects.global_data.load_global_data().player_name == "")
        {
            for (int i = 0; i < GameObject.Find("Canvas").transform.childCount; i++)
            {
                if (GameObject.Find("Canvas").transform.GetChild(i).gameObject.name == "自定义名称")
                {
                    GameObject.Find("Canvas").transform.GetChild(i).gameObject.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// 获得空闲效果音播放器
    /// </summary>
    public static void effect_audio_play(AudioClip clip)
    {
        // The clip goes to the first source not playing; if all are busy it is not played.
        for (int i = 0; i < GameObject.Find("data_transf").GetComponent<datatransf_script>().effect_audios.Length; i++)
        {
            if(GameObject.Find("data_transf").GetComponent<datatransf_script>().effect_audios[i].isPlaying == false)
            {
                GameObject.Find("data_transf").GetComponent<datatransf_script>().effect_audios[i].clip = clip;
                GameObject.Find("data_transf").GetComponent<datatransf_script>().effect_audios[i].Play();
                Debug.Log(clip.name);
                break;
            }
        }
    }
    /// <summary>
    /// 玩家自定义名称设置
    /// </summary>
    public void player_name_set()
    {
        gameobjects.global_data g = gameobjects.global_data.load_global_data();
        // Saves the typed name; the panel is found by name, so it must be active when this runs.
        g.player_name = GameObject.Find("输入名字框").GetComponent<InputField>().text;
        gameobjects.global_data.save_global_data(g);
        GameObject.Find("自定义名称").SetActive(false);
    }
    public void get_error()
    {
        // Each call adds another handler, so calling twice shows each error twice; errors and
        // exceptions replace the debug text with the message and stack trace.
        Application.logMessageReceived += new Application.LogCallback(delegate (string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Exception || type == LogType.Error)
            {
                debug_UI_display(string.Format("{0}\n{1}", condition, stackTrace));
            }
        });

    }
}
