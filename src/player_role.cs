/*
 * Runs the base scene's player character and the base's interaction panels. Start dresses the
 * character and hides the matching base companion, using the id and skin id held by the
 * data_transf object. Each physics step applies movement, runs player_s.handle_wait_run and
 * refreshes the kill count. Collisions with named objects show or hide the buttons that open the
 * panels for the chest, repair, rewards, upgrades, settings and dialogue. Those panels load
 * player_data, change it and save it back. Several panels open and close through a bool field that
 * flips on each button press.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using gameobjects;
using UnityEngine.SceneManagement;
using System;





/// <summary>
/// Attached to the controllable character. It expects a Rigidbody2D on the same object. It also
/// expects scene objects named "zhujue", "Camera" and "data_transf", and an object tagged
/// data_transf that carries datatransf_script and player_music.
/// </summary>
public class player_role : MonoBehaviour
{
    /// <summary>
    /// Read and written by move, and read by gameObject_rotate to pick the facing side.
    /// </summary>
    private Rigidbody2D playerrole_righody;//主角身体
    private Camera this_camera;

    //控制主角的转换的
    [Header("控制主角的转换")]
    public RuntimeAnimatorController[] player_roles_animator_controller;//更换人偶外观
    /// <summary>
    /// Only element 0 is used: it replaces the id 2 look when skin_id is 1.
    /// </summary>
    public RuntimeAnimatorController[] skin_animator_controller;//更换人偶皮肤

    [Header("虚拟摇杆")]

    public Joystick lefthandle;


    //百科事件
    [Header("百科事件")]
    public GameObject baike_canvers;
    public GameObject baike_collier_button;

    //修复系统UI
    [Header("修复系统UI")]
    public GameObject repair_button;
    public GameObject repair_plan;

    //修复
    [Header("修复人偶")]
    public Text soulname;
    public Text souldurability;
    public Text desouldurability;
    public Text need_;
    /// <summary>
    /// Which puppet the repair panel is showing: 1 to 4, set by the soul_button methods.
    /// soul_repair treats any value other than 1, 2 or 4 as the third puppet.
    /// </summary>
    public int now_soul_repair = 0;



    //基地箱子
    [Header("基地箱子")]
    public GameObject xiangzi_button;
    public GameObject xiangzi_plan;
    public Text xiangzi_text;





    //对话系统

    //布局
    public my_text talk_string;
    public Image talk_head_image;//对话角色头像
    public Sprite fengu_head_picture;
    public Sprite wanhua_head_picture;
    public Sprite shenji_head_picture;
    public Sprite kui_head_picture;
    /// <summary>
    /// Holds a conversation as alternating speaker and line entries: even positions are speakers,
    /// odd positions are lines. It ends with an "end","end" pair, which display_talkstring_button
    /// uses to close the box.
    /// </summary>
    private List<string> talk_text_list = new List<string>();
    public GameObject talk_text_box;
    //进入对话按钮
    public GameObject fengu_talk_button;
    public GameObject wanhua_talk_button;
    public GameObject shenji_talk_button;
    public GameObject kui_talk_button;
    public GameObject zhujue_talk_button;
    [Header("对话系统")]
    public int index = 1;


    //妖王系统
    [Header("妖王系统")]

    public GameObject big_spirit_plan;//大妖水晶打开界面
    public GameObject big_spirit_button;//按钮
    public GameObject world_of_magic_sprite_button;//幻术妖境大门打开按钮





    //兑换奖励
    [Header("兑换奖励面板")]
    public GameObject select_reward_plan;
    public GameObject select_reward_button;
    /// <summary>
    /// true means the next selectreward_button call opens the panel, false means it closes it. The
    /// value flips on every call.
    /// </summary>
    public bool select_reward_active = true;
    
    
    
    //兑换通关奖励系统
    [Header("兑换通关奖励系统")]
    public GameObject get_pass_reward_plan;
    /// <summary>
    /// Same toggle rule as select_reward_active, for the pass reward panel.
    /// </summary>
    public bool get_pass_reward_active = true;

    /// <summary>
    /// 0 means nothing is selected; sure_reward refuses to exchange in that state.
    /// </summary>
    public int now_get_reward_id = 0;// 当前需要兑换的物品id

    public my_text reward_info_text;//奖品介绍文本






    //兑换幻术秘境材料系统
    [Header("幻术妖境奖励")]
    public GameObject get_huanshuyaojing_reward_plan;
    public GameObject get_huanshuyaojing_reward_currency_small_plan;//小分类布局
    public GameObject get_huanshuyaojing_reward_character_small_plan;
    public Text now_huanshuyaojing_fargment_num;
    public Text[] display_huanshuyaojing_currency_reward_texts;
    public Text[] display_huanshuyaojing_character_reward_texts;
    /// <summary>
    /// Toggle flag for the illusion realm upgrade panel: true means the next press opens it.
    /// </summary>
    public bool get_huanshuyaojing_reward_active = true;


    //设置系统
    [Header("设置系统")]
    public GameObject setting_plan;
    /// <summary>
    /// true means the next setting_button press opens the settings panel and reloads the volume.
    /// </summary>
    private bool setting_planbool = true;
    public Slider volume_slider;


    /// <summary>
    /// Wiring order matters here: the look is chosen before the joystick is hidden. The Rigidbody2D
    /// is fetched here, and movement in FixedUpdate and Update needs it.
    /// </summary>
    void Start()
    {

        //更换人偶时同步到基地
        switch (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id)
        {
            // Ids 1, 4 and 6 share controller 0. The base NPC with that puppet's name is hidden,
            // so the player's puppet does not also stand in the base.
            case 1:
            case 4:
            case 6:
                GameObject.Find("zhujue").GetComponent<Animator>().runtimeAnimatorController = player_roles_animator_controller[0];
                GameObject.Find("焚谷").SetActive(false);
                break;
            // Id 2 first takes controller 1. A skin id of 1 then overrides it with the first skin
            // controller. Any other non-zero skin id keeps controller 1.
            case 2:
                GameObject.Find("zhujue").GetComponent<Animator>().runtimeAnimatorController = player_roles_animator_controller[1];
                //换皮肤
                if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().skin_id != 0)
                {
                    if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().skin_id == 1)
                    {
                        GameObject.Find("zhujue").GetComponent<Animator>().runtimeAnimatorController = skin_animator_controller[0];
                    }
                }
                

                // Runs for id 2 whatever the skin, so the 万华 NPC is always hidden for this id.
                GameObject.Find("万华").SetActive(false);
                break;
            case 3:
            case 5:
                GameObject.Find("zhujue").GetComponent<Animator>().runtimeAnimatorController = player_roles_animator_controller[2];
                GameObject.Find("神机").SetActive(false);
                break;
            case 7:
                GameObject.Find("zhujue").GetComponent<Animator>().runtimeAnimatorController = player_roles_animator_controller[3];
                GameObject.Find("葵").SetActive(false);
                break;
        }

        // On Windows builds and in the editor, this hides the on-screen joystick before play
        // starts.
        more_platform_start();//别的平台搜索组件

        //删除不用的箭矢

        if (GameObject.FindWithTag("arm_ob"))
        {
            // FindWithTag returns a single object, so only one arm_ob-tagged object is destroyed
            // per Start.
            Destroy(GameObject.FindWithTag("arm_ob"));
        }
        

        // Hands the encyclopedia UI its button, and makes a click on that button run its display
        // method.
        baike_canvers.GetComponent<UI_script>().collier_button = baike_collier_button;
        baike_collier_button.GetComponent<Button>().onClick.AddListener(baike_canvers.GetComponent<UI_script>().display_thisobject);
        playerrole_righody = GetComponent<Rigidbody2D>();
        this_camera = GameObject.Find("Camera").GetComponent<Camera>();

        //音量滑块变化时更新音量
        volume_slider.onValueChanged.AddListener(GameObject.FindGameObjectWithTag("data_transf").GetComponent<player_music>().change_volume);
    }

    /// <summary>
    /// Movement is driven here rather than in Update, so velocity changes line up with physics
    /// steps.
    /// </summary>
    private void FixedUpdate()
    {
        // Receives the joystick every physics step, before this script's own movement is applied.
        player_s.handle_wait_run(lefthandle);
        display_kill_monster_num();
        more_platform_input_change();
    }
    private void Update()
    {
        gameObject_rotate();

 
    }



   

    /// <summary>
    /// 转向函数
    /// </summary>
    private void gameObject_rotate()
    {
        
       

        // A velocity of exactly zero changes neither branch, so the character keeps facing the
        // last direction it moved.
        if (playerrole_righody.velocity.x > 0)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        else if (playerrole_righody.velocity.x < 0)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
    }
    /// <summary>
    /// 根据自己持有的刚体来移动
    /// </summary>
    /// <param name="this_rigidbody"></param>
    public void move(Rigidbody2D this_rigidbody)//移动控制代码
    {
        // Stay 0 on platforms other than Android and Windows. Neither branch then writes velocity,
        // so the body keeps whatever velocity it already had.
        float xaxis = 0;
        float yaxis = 0;
        // Joystick path: the analog axes drive both the animation and the speed.
        if (Application.platform == RuntimePlatform.Android)
        {
            xaxis = lefthandle.Horizontal;
            yaxis = lefthandle.Vertical;
            // Both branches write the same value, |x|+|y|, so the animator parameter is updated on
            // every Android call. For example, a joystick at (0.3, 0.4) gives running = 0.7.
            if (xaxis != 0 || yaxis != 0)
            {
                GameObject.Find("zhujue").GetComponent<Animator>().SetFloat("running", Mathf.Abs(xaxis) + Mathf.Abs(yaxis));
            }
            if (xaxis == 0 && yaxis == 0)
            {
                GameObject.Find("zhujue").GetComponent<Animator>().SetFloat("running", Mathf.Abs(xaxis) + Mathf.Abs(yaxis));
            }
            // Normalizing makes speed independent of how far the stick is pushed. (0.3, 0.4)
            // becomes (0.6, 0.8) * 13 = (7.8, 10.4), magnitude 13. A centred stick gives the zero
            // vector, which stays zero, so the body stops.
            this_rigidbody.velocity = new Vector2(lefthandle.Horizontal, lefthandle.Vertical).normalized * 13;
        }
        // Keyboard path for the Windows player and the editor.
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {

            
            // GetAxisRaw gives only -1, 0 or 1 per axis, with no smoothing.
            yaxis = Input.GetAxisRaw("Vertical");
            xaxis = Input.GetAxisRaw("Horizontal");

            // Because raw axes are only -1, 0 or 1, these two branches together cover every input.
            // Running becomes 0, 1 or 2; 2 is a diagonal press.
            if (Mathf.Abs(xaxis) == 1 || Mathf.Abs(yaxis) == 1)
            {
                GameObject.Find("zhujue").GetComponent<Animator>().SetFloat("running", Mathf.Abs(xaxis) + Mathf.Abs(yaxis));
            }
            else if (xaxis == 0 && yaxis == 0)
            {
                GameObject.Find("zhujue").GetComponent<Animator>().SetFloat("running", Mathf.Abs(xaxis) + Mathf.Abs(yaxis));
            }
        
            // A diagonal (1, 1) normalizes to about (0.707, 0.707) * 13 = (9.19, 9.19). Diagonal
            // speed therefore equals straight speed, 13.
            this_rigidbody.velocity = new Vector2(xaxis, yaxis).normalized * 13;
        }

        
        
    }
    /// <summary>
    /// 检测是否碰撞东西
    /// </summary>
    /// <param name="collision"></param>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        //箱子
        if (collision.gameObject.name == "xiangzi")
        {
            // Matching is by exact GameObject name. Each named object shows its own button, and
            // OnCollisionExit2D hides it again by the same name.
            xiangzi_button.SetActive(true);
        }
       
        //工具台
        if (collision.gameObject.name == "工具台")
        {
            repair_button.SetActive(true);
        }
        //大妖水晶
        if(collision.gameObject.name =="大妖水晶")
        {
            big_spirit_button.SetActive(true);
        }
        if(collision.gameObject.name =="小狐妖")
        {
            select_reward_button.SetActive(true);
        }

        //进入对话
        if(collision.gameObject.name =="焚谷")
        {
            fengu_talk_button.SetActive(true);
        }
        if (collision.gameObject.name == "万华")
        {
            wanhua_talk_button.SetActive(true);
        }
        if (collision.gameObject.name == "神机")
        {
            shenji_talk_button.SetActive(true);
        }
        if (collision.gameObject.name == "葵")
        {
            kui_talk_button.SetActive(true);
        }
        if (collision.gameObject.name == "主角")
        {
            zhujue_talk_button.SetActive(true);
        }
        
        //幻术妖境大门
        if (collision.gameObject.name == "幻术妖境大门")
        {
            world_of_magic_sprite_button.SetActive(true);
        }
        //幻术妖境出口大门
        if(collision.gameObject.name=="pass_door")
        {
            // The exit door has no button: touching it leaves the scene immediately.
            wait_door();
        }
    }
    //离开箱子时的响应
    private void OnCollisionExit2D(Collision2D collision)
    {
        // Mirrors OnCollisionEnter2D name for name, except pass_door, which leaves the scene on
        // contact.
        if (collision.gameObject.name == "xiangzi")
        {
            xiangzi_button.SetActive(false);
        }
        if (collision.gameObject.name == "工具台")
        {
            repair_button.SetActive(false);
        }
        if (collision.gameObject.name == "大妖水晶")
        {
            big_spirit_button.SetActive(false);
        }
        if (collision.gameObject.name == "小狐妖")
        {
            select_reward_button.SetActive(false);
        }
        if (collision.gameObject.name == "焚谷")
        {
            fengu_talk_button.SetActive(false);
        }
        if (collision.gameObject.name == "万华")
        {
            wanhua_talk_button.SetActive(false);
        }
        if (collision.gameObject.name == "神机")
        {
            shenji_talk_button.SetActive(false);
        }
        if (collision.gameObject.name == "葵")
        {
            kui_talk_button.SetActive(false);
        }
        if (collision.gameObject.name == "主角")
        {
            zhujue_talk_button.SetActive(false);
        }
        if (collision.gameObject.name == "幻术妖境大门")
        {
            world_of_magic_sprite_button.SetActive(false);
        }

    }


    /// <summary>
    /// Called every FixedUpdate. It currently only forwards the character's own body to move.
    /// </summary>
    private void more_platform_input_change()//别的平台适应
    {
        move(playerrole_righody);
    }
    //别的平台初始化
    private void more_platform_start()
    {
        if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            // Keyboard platforms don't need the virtual stick, so it is disabled. Its axes then
            // stay at rest.
            lefthandle.gameObject.SetActive(false);
        }
    }

    //等待退场
    private void wait_door()
    {
        // The object tagged MainCamera is destroyed before the next scene is requested.
        Destroy(GameObject.FindGameObjectWithTag("MainCamera"));
        // Loads the scene at build index 5, the same scene to_world_of_magic_sprite opens.
        SceneManager.LoadScene(5);
    }
    
    
    
    //显示现在的击杀数
    public void display_kill_monster_num()
    {
        // Only while the encyclopedia panel is open. Otherwise the save is not read on each
        // physics step.
        if(baike_canvers.activeSelf)
        {
            // Reads the count fresh from saved player data, so kills saved elsewhere show up while
            // the panel stays open.
            baike_canvers.GetComponent<UI_script>().kill_monster_num_text.text = "除妖数:" + player_data.load_player_data().kill_monster_num;
        }
    }
    
    
    
    //关闭修复界面
    public void repair_close()
    {
        repair_plan.SetActive(false);
    }
    //修复系统打开按钮
    public void repairbutton()
    {
        // Opening always shows the first puppet, so now_soul_repair is 1 before any repair can
        // run.
        repair_plan.SetActive(true);
        soul_button1();
    }


    //人偶修复时的界面显示
    public void soul_button1()
    {
        // Recorded so soul_repair knows which puppet's durability to restore.
        now_soul_repair = 1;
        player_data now_playerdata = player_data.load_player_data();
        soulname.text = "名称：焚谷";
        souldurability.text = "当前耐久：" + now_playerdata.fengu_durability;
        // Full durability is 50. Durability 35, for example, shows 15 missing.
        desouldurability.text = "修复好需要耐久：" + (50 - now_playerdata.fengu_durability);
        // The cost is 10 fragments per missing point: durability 35 needs (50 - 35) * 10 = 150
        // fragments.
        need_.text = "当前需要灵魂碎片：" + (50 - now_playerdata.fengu_durability) * 10;
    }
    //人偶修复时的界面显示
    public void soul_button2()
    {
        now_soul_repair = 2;
        player_data now_playerdata = player_data.load_player_data();
        soulname.text = "名称：万华";
        souldurability.text = "当前耐久：" + now_playerdata.wanhua_durability;
        desouldurability.text = "修复好需要耐久：" + (50 - now_playerdata.wanhua_durability);
        need_.text = "当前需要灵魂碎片：" + (50 - now_playerdata.wanhua_durability) * 10;
    }
    //人偶修复时的界面显示
    public void soul_button3()
    {
        now_soul_repair = 3;
        player_data now_playerdata = player_data.load_player_data();
        soulname.text = "名称：神机";
        souldurability.text = "当前耐久：" + now_playerdata.shenji_durability;
        desouldurability.text = "修复好需要耐久：" + (50 - now_playerdata.shenji_durability);
        need_.text = "当前需要灵魂碎片：" + (50 - now_playerdata.shenji_durability) * 10;
    }
    public void soul_button4()
    {
        now_soul_repair = 4;
        player_data now_playerdata = player_data.load_player_data();
        soulname.text = "名称：葵";
        souldurability.text = "当前耐久：" + now_playerdata.kui_durability;
        desouldurability.text = "修复好需要耐久：" + (50 - now_playerdata.kui_durability);
        need_.text = "当前需要灵魂碎片：" + (50 - now_playerdata.kui_durability) * 10;
    }




    //修复人偶
    public void soul_repair()
    {
        // Loaded again here rather than reused from the display methods, so the check uses the
        // current saved values.
        player_data data = player_data.load_player_data();

        string tips = null;
        // Values 1, 2 and 4 have their own cases. 3, and any other value, falls to the default
        // branch.
        switch (now_soul_repair)
        {
            case 1:
                {
                    if (data.fengu_durability == 50)
                    {
                        tips = "焚谷完整无缺，无需修复";
                    }
                    else
                    {
                        // Same cost rule as the panel: durability 40 needs 100 fragments. After a
                        // repair, durability is set to 50 and the fragments are reduced by that
                        // cost.
                        if(data.fragment_souls>=(50-data.fengu_durability)*10)
                        {
                            data.fragment_souls -= (50 - data.fengu_durability) * 10;
                            data.fengu_durability = 50;
                            tips = "修复成功";
                            // The save happens only on success. A puppet already at 50, or too few
                            // fragments, leaves the file untouched.
                            player_data.save_player_data(data);
                        }
                        else
                        {
                            tips = "灵魂碎片不足";
                        }
                    }
                    break;
                }
            case 2:
                {
                    if (data.wanhua_durability == 50)
                    {
                        tips = "万华完整无缺，无需修复";
                    }
                    else
                    {
                        if (data.fragment_souls >= (50 - data.wanhua_durability) * 10)
                        {
                            data.fragment_souls -= (50 - data.wanhua_durability) * 10;
                            data.wanhua_durability = 50;
                            tips = "修复成功";
                            player_data.save_player_data(data);
                        }
                        else
                        {
                            tips = "灵魂碎片不足";
                        }
                    }
                    break;
                }
            case 4:
                {
                    if (data.kui_durability == 50)
                    {
                        tips = "葵完整无缺，无需修复";
                    }
                    else
                    {
                        if (data.fragment_souls >= (50 - data.kui_durability) * 10)
                        {
                            data.fragment_souls -= (50 - data.kui_durability) * 10;
                            data.kui_durability = 50;
                            tips = "修复成功";
                            player_data.save_player_data(data);
                        }
                        else
                        {
                            tips = "灵魂碎片不足";
                        }
                    }
                    break;
                }
            // Handles the third puppet, 神机, which soul_button3 selects with 3.
            default:
                {
                    if (data.shenji_durability == 50)
                    {
                        tips = "神机完整无缺，无需修复";
                    }
                    else
                    {
                        if (data.fragment_souls >= (50 - data.shenji_durability) * 10)
                        {
                            data.fragment_souls -= (50 - data.shenji_durability) * 10;
                            data.shenji_durability = 50;
                            tips = "修复成功";
                            player_data.save_player_data(data);
                        }
                        else
                        {
                            tips = "灵魂碎片不足";
                        }
                    }
                    break;
                }
        }
        // Every outcome sets a message, so a tip is always shown after a repair attempt.
        datatransf_script.global_tips_display(tips);

        
    }




    //关闭箱子
    public void xiangziclose()
    {
        xiangzi_plan.SetActive(false);
    }
    //打开箱子
    public void xiangzibutton()
    {
        xiangzi_plan.SetActive(true);
        // Without a save file, zeros are shown and nothing is loaded.
        if (!File.Exists(Application.persistentDataPath + "/game_data/player_data.bin"))
        {
            // Seven lines are written in fixed order. The save-file branch below writes the same
            // seven labels.
            xiangzi_text.text = "灵魂碎片为:0\n";
            xiangzi_text.text += "妖怪精核为:0\n";
            xiangzi_text.text += "特别妖元为:0\n";
            xiangzi_text.text += "普通妖元为:0\n";
            xiangzi_text.text += "大妖之力碎片为:0\n";
            xiangzi_text.text += "幻术碎片为:0\n";
            xiangzi_text.text += "天地之证为:0\n";
        }
        else
        {
            player_data now_playerdata = player_data.load_player_data();

            // The first assignment replaces the old text, and each later line is appended.
            xiangzi_text.text = "灵魂碎片为:" + now_playerdata.fragment_souls + "\n";
            xiangzi_text.text += "妖怪精核为:" + now_playerdata.spirit_core + "\n";
            xiangzi_text.text += "特别妖元为:" + now_playerdata.elitespirit_soul + "\n";
            xiangzi_text.text += "普通妖元为:" + now_playerdata.ordinaryspirit_soul + "\n";
            xiangzi_text.text += "大妖之力碎片为:" + now_playerdata.bigspirit_power_fragment + "\n";
            xiangzi_text.text += "幻术碎片为:" + now_playerdata.huanshuyaojing_fragment + "\n";
            xiangzi_text.text += "天地之证为:" + now_playerdata.evidence_of_tiandi + "\n";
        }
    }
    //小狐妖兑换奖励
    public void selectreward_button()
    {
        // Shows or hides the panel using the current flag. The flag is then inverted, so presses
        // alternate between open and close.
        select_reward_plan.SetActive(select_reward_active);
        select_reward_active = !select_reward_active;
    }

    
    
    //通关兑换通行证面板开启
    public void getpassreward_button()
    {
        // Calls selectreward_button first, which flips the main reward panel as the pass panel
        // changes. With both flags in step, opening one closes the other.
        selectreward_button();
        // true here means this press opens the pass panel.
        if(get_pass_reward_active)
        {
            reward_info_text.text = "英雄你想兑换什么呢";
            
        }
        else
        {
            // Closing clears the selection, so the next opening starts with no item chosen.
            now_get_reward_id = 0;
        }
        get_pass_reward_plan.SetActive(get_pass_reward_active);
        get_pass_reward_active = !get_pass_reward_active;

    }
    /// <summary>
    /// 底下的各个奖励按钮触发后
    /// </summary>
    /// <param name="value"></param>
    public void reward_item_button(int value)
    {
        // Stored for sure_reward. The description below only informs the player; nothing is spent
        // here.
        now_get_reward_id = value;
        player_data data = player_data.load_player_data();
        // Ids 1 to 4 each have a text. Any other value keeps the id but leaves the text unchanged.
        switch (value)
        {
            case 1:
                {
                    reward_info_text.text = "随行宠物：飞猪";
                    if(data.fly_pig)
                    {
                        reward_info_text.text += "(已拥有)";
                    }
                    reward_info_text.text += "\n需要两个天地之证兑换";
                    break;
                }
            case 2:
                {
                    reward_info_text.text = "随行宠物：小蛇";
                    if(data.snake)
                    {
                        reward_info_text.text += "(已拥有)";
                    }
                    reward_info_text.text += "\n需要一个天地之证兑换";
                    break;
                }
            case 3:
                {
                    reward_info_text.text = "随行宠物：幽灵骨";
                    if (data.bone_head)
                    {
                        reward_info_text.text += "(已拥有)";
                    }
                    reward_info_text.text += "\n需要三个天地之证兑换";
                    break;
                }
            case 4:
                {
                    reward_info_text.text = "万华皮肤：仙紫";
                    if (data.wanhua_skin1_xianzi)
                    {
                        reward_info_text.text += "(已拥有)";
                    }
                    reward_info_text.text += "\n需要四个天地之证兑换";
                    break;
                }
        }
    }
    //确定兑换奖励
    public void sure_reward()
    {
        // Guards the unselected state set by getpassreward_button when it closes.
        if(now_get_reward_id==0)
        {
            reward_info_text.text = "请选择要兑换的物品";
            return;
        }
        // Costs in 天地之证 per id are 1→2, 2→1, 3→3 and 4→4, matching the texts in
        // reward_item_button.
        player_data data = player_data.load_player_data();
        
        switch (now_get_reward_id)
        {
            
            // With 3 in stock, id 1 leaves 1 and sets the pet flag. With 1 in stock, only the
            // shortage message is shown.
            case 1:
                {
                    if(data.evidence_of_tiandi>=2)
                    {
                        data.fly_pig = true;
                        data.evidence_of_tiandi -= 2;
                        reward_info_text.text = "兑换成功";
                    }
                    else
                    {
                        reward_info_text.text = "天地之证不足";
                    }
                    break;
                }
            case 2:
                {
                    if (data.evidence_of_tiandi >= 1)
                    {
                        data.snake = true;
                        data.evidence_of_tiandi -= 1;
                        reward_info_text.text = "兑换成功";
                    }
                    else
                    {
                        reward_info_text.text = "天地之证不足";
                    }
                    break;
                }
            case 3:
                {
                    if (data.evidence_of_tiandi >= 3)
                    {
                        data.bone_head= true;
                        data.evidence_of_tiandi -= 3;
                        reward_info_text.text = "兑换成功";
                    }
                    else
                    {
                        reward_info_text.text = "天地之证不足";
                    }
                    break;
                }
            case 4:
                {
                    if (data.evidence_of_tiandi >= 4)
                    {
                        data.wanhua_skin1_xianzi= true;
                        data.evidence_of_tiandi -= 4;
                        reward_info_text.text = "兑换成功";
                    }
                    else
                    {
                        reward_info_text.text = "天地之证不足";
                    }
                    break;
                }
        }
        // Saved in every branch. When nothing changed, the same values are written back.
        player_data.save_player_data(data);
    }

    /// <summary>
    /// 打开幻术秘境奖励界面
    /// </summary>
    public void gethuanshuyaojingreward_button()
    {
        //先将大面板关闭
        selectreward_button();
        // Toggle like selectreward_button. The first press opens the panel and sets the flag to
        // false for the next press.
        get_huanshuyaojing_reward_plan.SetActive(get_huanshuyaojing_reward_active);
        get_huanshuyaojing_reward_active = !get_huanshuyaojing_reward_active;
        //默认开启
        get_huanshuyaojing_reward_currency_small_button();
    }
    /// <summary>
    /// 打开货币布局
    /// </summary>
    public void get_huanshuyaojing_reward_currency_small_button()
    {
        // The two sub-panels are switched before the refresh, because
        // huanshuyaojing_reward_text_display picks its texts from which one is active.
        get_huanshuyaojing_reward_currency_small_plan.SetActive(true);
        get_huanshuyaojing_reward_character_small_plan.SetActive(false);
        huanshuyaojing_reward_text_display();
    }

    /// <summary>
    /// 打开人物布局
    /// </summary>
    public void get_huanshuyaojing_reward_character_small_button()
    {
        get_huanshuyaojing_reward_currency_small_plan.SetActive(false);
        get_huanshuyaojing_reward_character_small_plan.SetActive(true);
        huanshuyaojing_reward_text_display();
    }
    /// <summary>
    /// 进行强化
    /// </summary>
    public void get_huanshuyaojing_reward_add_button(string tag)
    {
        // The maximum levels and costs differ by tag: hp, attack, movespeed, attackspeed and
        // ballspeed go to level 10 at 2 fragments each. wanhua_life_power goes to 10 at 3,
        // launcher_count and launcher_recovery_speed go to 5 at 4, and gang_air goes to 2 at 5.
        player_data data = player_data.load_player_data();
        // A tag matching no case changes nothing. The data is still saved and the texts are still
        // refreshed below.
        switch (tag)
        {
            case "hp":
                {
                    // The level check comes before the fragment check, so a maxed stat reports
                    // full level even without fragments.
                    if(data.hp_lv<10)
                    {
                        if(data.huanshuyaojing_fragment>=2)
                        {
                            data.huanshuyaojing_fragment -= 2;
                            data.hp_lv += 1;
                        }
                        else
                        {
                            datatransf_script.global_tips_display("幻术碎片数量不足");
                        }
                    }
                    else
                    {
                        datatransf_script.global_tips_display("已到满级");
                    }
                    break;
                }
            case "attack":
                {
                    if (data.attack_lv < 10)
                    {
                        if (data.huanshuyaojing_fragment >= 2)
                        {
                            data.huanshuyaojing_fragment -= 2;
                            data.attack_lv += 1;
                        }
                        else
                        {
                            datatransf_script.global_tips_display("幻术碎片数量不足");
                        }
                    }
                    else
                    {
                        datatransf_script.global_tips_display("已到满级");
                    }
                    break;
                }
            case "movespeed":
                {
                    if (data.movespeed_lv < 10)
                    {
                        if (data.huanshuyaojing_fragment >= 2)
                        {
                            data.huanshuyaojing_fragment -= 2;
                            data.movespeed_lv += 1;
                        }
                        else
                        {
                            datatransf_script.global_tips_display("幻术碎片数量不足");
                        }
                    }
                    else
                    {
                        datatransf_script.global_tips_display("已到满级");
                    }
                    break;
                }
            case "attackspeed":
                {
                    if (data.attackspeed_lv < 10)
                    {
                        if (data.huanshuyaojing_fragment >= 2)
                        {
                            data.huanshuyaojing_fragment -= 2;
                            data.attackspeed_lv += 1;
                        }
                        else
                        {
                            datatransf_script.global_tips_display("幻术碎片数量不足");
                        }
                    }
                    else
                    {
                        datatransf_script.global_tips_display("已到满级");
                    }
                    break;
                }
            case "ballspeed":
                {
                    if (data.ballspeed_lv < 10)
                    {
                        if (data.huanshuyaojing_fragment >= 2)
                        {
                            data.huanshuyaojing_fragment -= 2;
                            data.ballspeed_lv += 1;
                        }
                        else
                        {
                            datatransf_script.global_tips_display("幻术碎片数量不足");
                        }
                    }
                    else
                    {
                        datatransf_script.global_tips_display("已到满级");
                    }
                    break;
                }
            case "wanhua_life_power":
                {
                    if (data.wanhua_lifepower_lv < 10)
                    {
                        if (data.huanshuyaojing_fragment >= 3)
                        {
                            data.huanshuyaojing_fragment -= 3;
                            data.wanhua_lifepower_lv += 1;
                        }
                        else
                        {
                            datatransf_script.global_tips_display("幻术碎片数量不足");
                        }
                    }
                    else
                    {
                        datatransf_script.global_tips_display("已到满级");
                    }
                    break;
                }
            case "launcher_count":
                {
                    if (data.launcher_count_lv < 5)
                    {
                        if (data.huanshuyaojing_fragment >= 4)
                        {
                            data.huanshuyaojing_fragment -= 4;
                            data.launcher_count_lv += 1;
                        }
                        else
                        {
                            datatransf_script.global_tips_display("幻术碎片数量不足");
                        }
                    }
                    else
                    {
                        datatransf_script.global_tips_display("已到满级");
                    }
                    break;
                }
            case "launcher_recovery_speed":
                {
                    if (data.launcher_recovery_speed_lv < 5)
                    {
                        if (data.huanshuyaojing_fragment >= 4)
                        {
                            data.huanshuyaojing_fragment -= 4;
                            data.launcher_recovery_speed_lv += 1;
                        }
                        else
                        {
                            datatransf_script.global_tips_display("幻术碎片数量不足");
                        }
                    }
                    else
                    {
                        datatransf_script.global_tips_display("已到满级");
                    }
                    break;
                }
            case "gang_air":
                {
                    if (data.gang_air_remove_attack_lv < 2)
                    {
                        if (data.huanshuyaojing_fragment >= 5)
                        {
                            data.huanshuyaojing_fragment -= 5;
                            data.gang_air_remove_attack_lv += 1;
                        }
                        else
                        {
                            datatransf_script.global_tips_display("幻术碎片数量不足");
                        }
                    }
                    else
                    {
                        datatransf_script.global_tips_display("已到满级");
                    }
                    break;
                }
        }
        // Saved after every press, whether or not the upgrade went through.
        player_data.save_player_data(data);
        // Refreshes the levels and the fragment count so the new values show at once.
        huanshuyaojing_reward_text_display();
    }

    /// <summary>
    /// 显示相对应布局的文本
    /// </summary>
    private void huanshuyaojing_reward_text_display()
    {
        // Called from the sub-panel switches and after each upgrade, so it always reads the latest
        // save.
        player_data data = player_data.load_player_data();
        // The currency sub-panel being active selects the general stat texts. Otherwise the
        // character texts are filled.
        if(get_huanshuyaojing_reward_currency_small_plan.activeSelf)
        {
            // Each array slot is tied to a fixed stat by its position: 0 is hp, up to 4 for
            // ballspeed. Slots beyond 4 are left untouched.
            for(int i = 0;i<display_huanshuyaojing_currency_reward_texts.Length;i++)
            {
                switch (i)
                {
                    case 0:
                        {
                            display_huanshuyaojing_currency_reward_texts[i].text = "人偶生命强化LV" + data.hp_lv + "(初始生命增加,需要两个幻术碎片)";
                            break;
                        }
                    case 1:
                        {
                            display_huanshuyaojing_currency_reward_texts[i].text = "人偶攻击强化LV" + data.attack_lv + "(初始攻击增加,需要两个幻术碎片)";
                            break;
                        }
                    case 2:
                        {
                            display_huanshuyaojing_currency_reward_texts[i].text = "人偶移动速度强化LV" + data.movespeed_lv + "(初始移动速度增加,需要两个幻术碎片)";
                            break;
                        }
                    case 3:
                        {
                            display_huanshuyaojing_currency_reward_texts[i].text = "人偶攻击速度强化LV" + data.attackspeed_lv + "(初始攻击速度增加,需要两个幻术碎片)";
                            break;
                        }
                    case 4:
                        {
                            display_huanshuyaojing_currency_reward_texts[i].text = "人偶弹道速度强化LV" + data.ballspeed_lv + "(初始弹道速度增加,需要两个幻术碎片)";
                            break;
                        }

                }
            }
        }
        else
        {
            // Slot 0 is 万华's life power, and slots 1 to 3 are 神机's upgrades. Slots beyond 3 are
            // left untouched.
            for (int i = 0; i < display_huanshuyaojing_character_reward_texts.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        {
                            display_huanshuyaojing_character_reward_texts[i].text = "万华生命能量强化LV" + data.wanhua_lifepower_lv + "(初始生命能量增加,需要三个幻术碎片)";
                            break;
                        }
                    case 1:
                        {
                            display_huanshuyaojing_character_reward_texts[i].text = "神机灵石灵气容量强化LV" + data.launcher_count_lv + "(灵气容量增加,需要四个幻术碎片)";
                            break;
                        }
                    case 2:
                        {
                            display_huanshuyaojing_character_reward_texts[i].text = "神机灵石灵气回复强化LV" + data.launcher_recovery_speed_lv + "(灵气回复速度增加,需要四个幻术碎片)";
                            break;
                        }
                    case 3:
                        {
                            display_huanshuyaojing_character_reward_texts[i].text = "神机罡气强化LV" + data.gang_air_remove_attack_lv + "(罡气抵消伤害增加,需要五个幻术碎片)";
                            break;
                        }
                }
            }
        }
        // Updated whichever sub-panel is shown.
        now_huanshuyaojing_fargment_num.text = "幻术碎片："+data.huanshuyaojing_fragment.ToString();
    }





   
    /// <summary>
    /// 设置界面打开与关闭
    /// </summary>
    public void setting_button()
    {
        // Only on opening is the saved volume pushed into the slider. When the new value differs,
        // setting Slider.value fires onValueChanged, which Start linked to
        // player_music.change_volume.
        if(setting_planbool)
        {
            //加载时更新
            volume_slider.value= user_settings_data.load_user_settings_data().music_volume;
        }
        // Opens or closes using the current flag, which is then inverted for the next press.
        setting_plan.SetActive(setting_planbool);

        setting_planbool = !setting_planbool;
    }
    //继续游戏按钮
    public void continue_game()
    {
        // The panel closes and the flag goes back to true, so the next setting_button call opens it again.
        setting_planbool = false;
        setting_plan.SetActive(setting_planbool);
        setting_planbool = true;
    }


    //直接关闭
    public void close_game()
    {
        // Application.Quit has no effect inside the editor; it ends the built player.
        Application.Quit();
    }



    /// <summary>
    /// 大妖水晶开启与关闭
    /// </summary>
    public void big_spiritbutton()
    {
        big_spirit_plan.SetActive(true);
    }

    public void big_spiritclose()
    {
        big_spirit_plan.SetActive(false);
    }

    //到达幻术妖境
    public void to_world_of_magic_sprite()
    {
        GameObject old_camera = GameObject.FindGameObjectWithTag("MainCamera");

        // Looks the object up by name, while Start found it by tag. The game mode is set before
        // the scene loads, so the next scene can read it.
        GameObject.Find("data_transf").GetComponent<datatransf_script>().game_mode = game_modes.world_of_magic_sprite;
        // Build index 5, the same scene the exit door in wait_door loads.
        SceneManager.LoadScene(5);
        // The camera found before the load call is destroyed afterwards.
        Destroy(old_camera);
    }

    //点击开始打开对话方框
    public void display_talkstring_button()
    {
        // Each press shows one speaker and line pair, then moves index to the next pair or closes
        // the box.
        string playername;

        // The speaker sits one position before the line, so index 1 pairs entry 0 with entry 1.
        playername = get_player_name(talk_text_list[index - 1]);
        // An unknown speaker, such as the player's own name, leaves the previous portrait in
        // place.
        change_head_image(talk_text_list[index-1]);
        // The speaker's name, six spaces, then the line.
        talk_string.text = playername  + "      " + talk_text_list[index];

        //全局空格会缩短，替换成可打印的无损空格就能解决这个问题
        talk_string.text = talk_string.text.Replace(" ", "\u00A0");

        //显示完毕最后的方框消失
        if (talk_text_list[index].Contains("end"))
        {
            // Any line whose text contains "end" closes the box. The conversation builders add an
            // "end","end" pair as the last pair for this.
            index = 1;
            talk_text_box.SetActive(false);
        }
        else
        {
            // Moves to the next pair. With ["wanhua", line, "end", "end"], the first press shows
            // the line at 1, and the second press reaches the "end" line at 3 and closes.
            index += 2;
        }

    }
    /// <summary>
    /// 更换名字颜色的程序
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    string get_player_name(string name)
    {
        // Wraps the four companion names in rich-text colour tags. 神机 and 葵 share the same colour.
        string now_name;
        switch (name)
        {
            case "fengu":
                {
                    now_name = "<color=#fc5e5eff>焚谷</color>";
                    break;
                }
            case "wanhua":
                {
                    now_name = "<color=#b7ee6f>万华</color>";
                    break;
                }
            case "shenji":
                {
                    now_name = "<color=#5ee6fc>神机</color>";
                    break;
                }
            case "kui":
                {
                    now_name = "<color=#5ee6fc>葵</color>";
                    break;
                }
            default:
                {
                    // Any other name, including the player's, is returned as given without colour.
                    // "end" is one such name.
                    now_name = name;
                    break;
                }
        }
        return now_name;
    }

    //更换头像函数
    void change_head_image(string name)
    {
        // Only the four companion keys change the portrait and reset its scale. Other names leave
        // the image as it was.
        switch (name)
        {
            case "fengu":
                {
                    talk_head_image.sprite = fengu_head_picture;
                    //更改大小
                    talk_head_image.transform.localScale = new Vector3(1, 1, 1);
                    break;
                }
            case "wanhua":
                {
                    talk_head_image.sprite = wanhua_head_picture;
                    //更改大小
                    talk_head_image.transform.localScale = new Vector3(1, 1, 1);
                    break;
                }
            case "shenji":
                {
                    talk_head_image.sprite = shenji_head_picture;
                    //更改大小
                    talk_head_image.transform.localScale = new Vector3(1, 1, 1);
                    break;
                }
            case "kui":
                {
                    talk_head_image.sprite = kui_head_picture;
                    //更改大小
                    talk_head_image.transform.localScale = new Vector3(1, 1, 1);
                    break;
                }
        }
    }

   /// <summary>
   ///按钮进入对话系统
   /// </summary>
    public void wanhua_talk()
    {
        // The list is cleared and index goes back to its first line before each conversation, so
        // index positions always refer to this conversation's pairs.
        talk_text_list.Clear();
        index = 1;
        talk_text_box.SetActive(true);
        // Entry 0 is the speaker of the first pair.
        talk_text_list.Add("wanhua");
        // The integer Range excludes its upper bound, so this picks 0, 1 or 2, matching the three
        // cases.
        switch (UnityEngine.Random.Range(0, 3))
        {
            case 0:
                {
                    talk_text_list.Add("每次看到生命凋零就会很难受，但是如果不杀死妖物，就无法拯救更多的人");
                    break;
                }
            case 1:
                {
                    talk_text_list.Add("有时候不太喜欢焚谷的做事方式，一个女孩子整天打打杀杀和吃吃吃真是太奇怪了");
                    break;
                }
            case 2:
                {
                    talk_text_list.Add("或许我可以在这里用生命之力来种一小片花园改善下生活环境。");
                    break;
                }
        }
        // The closing "end","end" pair that display_talkstring_button stops on.
        talk_text_list.Add("end");
        talk_text_list.Add("end");
        // The first line is shown at once, at index 1; pressing the button afterwards advances
        // through the rest.
        display_talkstring_button();
    }
    //神机对话
    public void shenji_talk()
    {
        talk_text_list.Clear();
        index = 1;
        talk_text_box.SetActive(true);
        talk_text_list.Add("shenji");
        switch (UnityEngine.Random.Range(0, 4))
        {
            case 0:
                {
                    talk_text_list.Add("连弩射击速度太慢了，还是需要更多的改良。");
                    break;
                }
            case 1:
                {
                    talk_text_list.Add("有一次我在除妖时看到过一只妖力强大的荆棘妖长的好像万华.");
                    // A second line needs its own speaker entry before it, so that lines stay at
                    // odd positions.
                    talk_text_list.Add("shenji");
                    talk_text_list.Add("她们是不是有什么关联，要不要告诉万华呢");
                    break;
                }
            case 2:
                {
                    // The player's name is read from the global save when the line is built.
                    talk_text_list.Add("（自言自语）听说那个来自东方的伙伴还不会说我们的话，"+global_data.load_global_data().player_name+"叫我后面负责教她，该怎么办呢？");
                    break;
                }
            case 3:
                {
                    talk_text_list.Add("听说葵利用东瀛秘术创造了一个秘境，将妖物以式神的形式复活在其中供我们试炼");
                    talk_text_list.Add("shenji");
                    talk_text_list.Add("快去试试吧");
                    break;
                }
        }
        talk_text_list.Add("end");
        talk_text_list.Add("end");
        display_talkstring_button();
    }
    //焚谷对话
    public void fengu_talk()
    {
        talk_text_list.Clear();
        index = 1;
        talk_text_box.SetActive(true);
        talk_text_list.Add("fengu");
        switch (UnityEngine.Random.Range(0,4))
        {
            case 0:
                {
                    talk_text_list.Add("好想去吃小猪排啊，不知道什么时候才能出战打猎");
                    break;
                }
            case 1:
                {
                    talk_text_list.Add("你信仰焚谷之神吗，虽然他被别人称为邪神，但并不邪恶哦。");
                    break;
                }
            case 2:
                {
                    talk_text_list.Add("最近感应焚谷之神的力量变弱了，难道是因为我献祭的贡品变少的缘故吗.");
                    talk_text_list.Add("fengu");
                    talk_text_list.Add("这可不行，"+global_data.load_global_data().player_name+"快安排我出战吧!");
                    break;
                }
            case 3:
                {
                    talk_text_list.Add("式神……虽然葵给我讲解了很多遍，但我觉得这不就是妖怪嘛，而且还不能吃的那种……");
                    break;
                }
        }
        talk_text_list.Add("end");
        talk_text_list.Add("end");
        display_talkstring_button();
    }
    //葵对话
    public void kui_talk()
    {
        talk_text_list.Clear();
        index = 1;
        talk_text_box.SetActive(true);
        talk_text_list.Add("kui");
        switch (UnityEngine.Random.Range(0, 3))
        {
            case 0:
                {
                    talk_text_list.Add("在东瀛这个季节是有好多樱花的……");
                    break;
                }
            case 1:
                {
                    talk_text_list.Add("感觉有负家族的使命，明明已经修炼了那么久，却还是没有帮到多少的人");
                    break;
                }
            case 2:
                {
                    talk_text_list.Add("有时仍会在梦中见到恐怖的红影和他那锐利的长剑，已经成了我的心魔了么");
                    talk_text_list.Add("kui");
                    talk_text_list.Add("再次见到他定要将他降伏");
                    break;
                }
        }
        talk_text_list.Add("end");
        talk_text_list.Add("end");
        display_talkstring_button();
    }
    //神偶对话
    public void zhujue_talk()
    {
        string player_name = global_data.load_global_data().player_name;

        talk_text_list.Clear();
        index = 1;
        talk_text_box.SetActive(true);
        // The speaker is the player's stored name. get_player_name shows it without colour, and
        // change_head_image keeps the current portrait for it.
        talk_text_list.Add(player_name);
        // The integer Range(2, 3) can only return 2, so the single case always runs.
        switch (UnityEngine.Random.Range(2, 3))
        {
            case 2:
                {
                    talk_text_list.Add("无论是高高在上的天庭还是阴暗无边的地府都不允许亡者复生的事情发生。");
                    talk_text_list.Add(player_name);
                    talk_text_list.Add("但是，若没有她们的力量又怎么守护妖魔肆虐下的众生呢");
                    break;
                }

        }
        talk_text_list.Add("end");
        talk_text_list.Add("end");
        display_talkstring_button();
    }

}
