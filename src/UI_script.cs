/*
 * Handles the button callbacks for the menus and the character screen: quitting, opening and
 * closing panels, starting, continuing or deleting a save, and picking a character, weapon, pet
 * and skin. Choices are written to the datatransf_script component on the object tagged
 * data_transf and read back from it, so button_yesselect can check and adjust the id before it
 * loads the next scene. A character button must be pressed before any armselect method, because
 * base_get, which those buttons call, is what assigns the cached Image, Text and Slider fields.
 * The panel toggles keep a bool that flips on each call, so repeated presses alternate between
 * showing and hiding.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using gameobjects;

public class UI_script : MonoBehaviour
{
    [Header("通用事件")]
    public GameObject collier_button;
    /// <summary>
    /// Looked up by name on the first button_aboutus call and cached; update_plan_display and
    /// music_plan_display dereference it, so button_aboutus must run before either of them.
    /// </summary>
    private GameObject update_plan;
    private GameObject music_plan;
    [Header("人物选择页面")]
    public GameObject select_follow_pet_skin_plan;
    public GameObject select_follow_pet_plan;
    public GameObject select_skin_plan;
    /// <summary>
    /// This field and the Image and Slider fields below are null until base_get runs from one of
    /// the character buttons.
    /// </summary>
    private Text select_text;
    private Text skill_text;
    private Image arm_image1;
    private Image arm_image2;
    private Image arm_image3;
    private Image arm_image1_background;
    private Image arm_image2_background;
    private Image arm_image3_background;
    private Slider hp_slider;
    private Slider movespeed_slider;
    private Slider attackspeed_slider;
    private Slider attack_slider;
    private Slider durability_slider;
    /// <summary>
    /// Reloaded by every base_get call and read only for the four per-character durability values.
    /// </summary>
    private player_data user_player_data;
    /// <summary>
    /// Indexes 0 to 6 are read by the character buttons, so the inspector array needs at least
    /// seven sprites.
    /// </summary>
    public Sprite[] arm_image_array;
    /// <summary>
    /// Flipped by select_follow_pet; true means the pet and skin panel is being shown.
    /// </summary>
    public bool display1;
    /// <summary>
    /// The active state the next delete_save_UI call applies to the popup. Starting at true makes
    /// the first call open it.
    /// </summary>
    private bool delete_save_UI_active = true;
    /// <summary>
    /// Same toggle pattern as delete_save_UI_active, applied to the about panel by button_aboutus.
    /// </summary>
    private bool about_game_active = true;
    [Header("伏魔录UI事件")]
    public GameObject[] fumolu_small_tag_scroll;
    public Text kill_monster_num_text;
    /// <summary>
    /// 退出游戏
    /// </summary>
    public void exit_game()
    {
        // Application.Quit has no effect inside the editor; it only closes a built player.
        Application.Quit();
    }
    /// <summary>
    /// 显示该物体
    /// </summary>
    public void display_thisobject()
    {
        this.gameObject.SetActive(true);
        if (this.gameObject.name.Contains("baike_canvas"))
        {
            // player_role (Home) must exist in the scene for the kill count to be refreshed before
            // the encyclopedia is shown.
            GameObject.Find("player_role").GetComponent<player_role>().display_kill_monster_num();
            // Setting timeScale to 0 stops time-scaled updates while the encyclopedia canvas is
            // open; hide_thisobject sets it back to 1.
            Time.timeScale = 0;
        }
        collier_button.SetActive(false);
    }
    /// <summary>
    /// 隐藏该物体
    /// </summary>
    public void hide_thisobject()
    {
        this.gameObject.SetActive(false);
        if (this.gameObject.name.Contains("baike_canvas"))
        {
            // Restores a fixed 1 rather than any earlier value, so a slowed time scale set before
            // opening is not kept.
            Time.timeScale = 1;
        }
        collier_button.SetActive(true);
    }
    /// <summary>
    /// 进入游戏按键
    /// </summary>
    public void button_entergame()
    {
        user_settings_data.save_user_settings_data(user_settings_data.load_user_settings_data());
        // The is_new_player flag picks the route: a new player gets character id 1 with the bow
        // and first_player mode in the named scene; everyone else goes to build index 1 in
        // ordinary mode.
        if (global_data.load_global_data().is_new_player)
        {
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id = 1;
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm = arm_types.bow;
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().game_mode = game_modes.first_player;
            SceneManager.LoadScene("first_player_caoyuan");
        }
        else
        {
            SceneManager.LoadScene(1);
            // SceneManager.LoadScene finishes on the next frame, so the data_transf object found
            // here is still the one in the current scene.
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().game_mode = game_modes.ordinary;
        }
    }
    /// <summary>
    /// 继续游戏
    /// </summary>
    public void continue_game()
    {
        // Creating the directory here means the existence check below only decides whether a
        // resume file is present.
        if (!System.IO.Directory.Exists(Application.persistentDataPath + "/game_data")){
            System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/game_data");
        }
        if (System.IO.File.Exists(Application.persistentDataPath + "/game_data/last_game_data.bin")){
            // This looks the object up by name rather than by tag, so it must be named data_transf
            // as well as tagged.
            GameObject.Find("data_transf").GetComponent<datatransf_script>().game_mode = game_modes.load_game;
            GameObject.Find("data_transf").GetComponent<datatransf_script>().is_load_game = true;
            SceneManager.LoadScene(5);
        }else{
            datatransf_script.global_tips_display("没有检测到继续游戏的存档");
        }
    }
    /// <summary>
    /// 删除存档
    /// </summary>
    public void delete_save()
    {
        // File.Delete does nothing for a missing file but throws if the game_data directory is
        // missing; continue_game is the method here that creates that directory.
        System.IO.File.Delete(Application.persistentDataPath + "/game_data/player_data.bin");
        System.IO.File.Delete(Application.persistentDataPath + "/game_data/global_data.bin");
        System.IO.File.Delete(Application.persistentDataPath + "/game_data/user_settings_data.bin");
        datatransf_script.global_tips_display("删除成功");
        // Toggles the popup with the current flag. Trace: opening the popup sets the flag to
        // false, so this call closes it and sets the flag back to true.
        delete_save_UI();
    }
    public void delete_save_UI()
    {
        // Searches the Canvas children by name because GameObject.Find skips inactive objects, and
        // the popup is inactive while closed. The Canvas itself has to be active for Find to
        // return it.
        for (int i = 0; i < GameObject.Find("Canvas").transform.childCount; i++)
        {
            if (GameObject.Find("Canvas").transform.GetChild(i).gameObject.name == "删除存档弹窗")
            {
                GameObject.Find("Canvas").transform.GetChild(i).gameObject.SetActive(delete_save_UI_active);
            }
        }
        // Flips the flag so the next press applies the opposite state.
        delete_save_UI_active = !delete_save_UI_active;
    }
    /// <summary>
    /// 关于游戏按钮
    /// </summary>
    public void button_aboutus()
    {
        // Same child scan and toggle as delete_save_UI, applied to the about panel.
        for (int i = 0; i < GameObject.Find("Canvas").transform.childCount; i++)
        {
            if (GameObject.Find("Canvas").transform.GetChild(i).gameObject.name == "关于游戏面板")
            {
                GameObject.Find("Canvas").transform.GetChild(i).gameObject.SetActive(about_game_active);
            }
        }
        about_game_active = !about_game_active;
        // On the first press the about panel has just been made active, so its child panels can be
        // found by GameObject.Find and are cached for later calls.
        if (update_plan == null)
        {
            update_plan = GameObject.Find("更新面板");
        }
        if (music_plan == null)
        {
            music_plan = GameObject.Find("音乐面板");
        }
        // Every press of the about button resets the view to the update panel.
        update_plan_display();
    }
    public void close_about()
    {
        // GameObject.Find only finds this panel while it is active, which holds whenever its close
        // button is clickable.
        GameObject.Find("关于游戏面板").SetActive(false);
        //下次按关于游戏按钮时重新打开
        about_game_active = true;
    }
    /// <summary>
    /// Shows one panel and hides the other. Both panels have to be cached by button_aboutus first.
    /// </summary>
    public void update_plan_display()
    {
        update_plan.SetActive(true);
        music_plan.SetActive(false);
    }
    public void music_plan_display()
    {
        update_plan.SetActive(false);
        music_plan.SetActive(true);
    }
    public void button_click1()
    {
        // Refreshes every UI reference and reloads player data on each press, so the durability
        // shown is the saved value.
        base_get();
        durability_slider.value = user_player_data.fengu_durability;
        // A durability of zero shows a broken message, makes all three weapon icons transparent,
        // resets their backgrounds and returns. The id from any earlier pick is left unchanged.
        if (durability_slider.value == 0)
        {
            select_text.text = "(焚谷已经残破不堪，无法出战)";
            arm_image1.color = new Color(1, 1, 1, 0);
            arm_image2.color = new Color(1, 1, 1, 0);
            arm_image3.color = new Color(1, 1, 1, 0);
            arm_image1_background.color = new Color(1, 1, 1);
            arm_image2_background.color = new Color(1, 1, 1);
            arm_image3_background.color = new Color(1, 1, 1);
            return;
        }
        // Character id 1 shows three weapon icons from sprites 0, 3 and 5.
        GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id = 1;
        arm_image1.sprite = arm_image_array[0];
        arm_image2.sprite = arm_image_array[3];
        arm_image3.sprite = arm_image_array[5];
        arm_image1.color = new Color(1, 1, 1, 1);
        arm_image2.color = new Color(1, 1, 1, 1);
        arm_image3.color = new Color(1, 1, 1, 1);
        select_text.text = "在小时因为妖物肆虐而失去双亲后流离失所，后被焚谷教的人收养。在教中她学会了诸多武艺，同时也掌握了如何更好地向焚谷邪神献祭的方法。虽然之前不慎死于妖物手中，但这次她将为邪神带来更多的杀戮和鲜血。";
        skill_text.text = "";
        arm_image1_background.color = new Color(1, 1, 1);
        arm_image2_background.color = new Color(1, 1, 1);
        arm_image3_background.color = new Color(1, 1, 1);
        hp_slider.value = 150f;
        movespeed_slider.value = 80f;
        // Attack speed and attack stay at zero until a weapon is picked; armselect1 to armselect3
        // fill them in.
        attackspeed_slider.value = 0f;
        attack_slider.value = 0f;
        // Resetting first_arm makes button_yesselect ask for a weapon again after the character
        // changes.
        GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm = arm_types.none;
    }
    public void button_click2()
    {
        base_get();
        durability_slider.value = user_player_data.wanhua_durability;
        if (durability_slider.value == 0)
        {
            select_text.text = "(万华已经残破不堪，无法出战)";
            arm_image1.color = new Color(1, 1, 1, 0);
            arm_image2.color = new Color(1, 1, 1, 0);
            arm_image3.color = new Color(1, 1, 1, 0);
            arm_image1_background.color = new Color(1, 1, 1);
            arm_image2_background.color = new Color(1, 1, 1);
            arm_image3_background.color = new Color(1, 1, 1);
            return;
        }
        // Character id 2 shows only the first icon, sprite 1; the other two are made transparent.
        GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id = 2;
        arm_image1.sprite = arm_image_array[1];
        arm_image1.color = new Color(1, 1, 1, 1);
        arm_image2.color = new Color(1, 1, 1, 0);
        arm_image3.color = new Color(1, 1, 1, 0);
        arm_image1_background.color = new Color(1, 1, 1);
        arm_image2_background.color = new Color(1, 1, 1);
        arm_image3_background.color = new Color(1, 1, 1);
        select_text.text = "在很久之前的一次人妖大战中因为小妖的诡计而被俘，最终因为不愿背叛师门而被杀害。对妖怪具有极大的怨恨，誓要以人偶之躯杀尽世间妖魔";
        skill_text.text = "";
        hp_slider.value = 120f;
        movespeed_slider.value = 85f;
        attackspeed_slider.value = 0f;
        attack_slider.value = 0f;
        // As with the other characters, the weapon choice is cleared so a new one has to be
        // picked.
        GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm = arm_types.none;
    }
    public void button_click3()
    {
        base_get();
        durability_slider.value = user_player_data.shenji_durability;
        if (durability_slider.value == 0)
        {
            select_text.text = "(神机已经残破不堪，无法出战)";
            arm_image1.color = new Color(1, 1, 1, 0);
            arm_image2.color = new Color(1, 1, 1, 0);
            arm_image3.color = new Color(1, 1, 1, 0);
            arm_image1_background.color = new Color(1, 1, 1);
            arm_image2_background.color = new Color(1, 1, 1);
            arm_image3_background.color = new Color(1, 1, 1);
            return;
        }
        // Character id 3 shows two icons, sprites 2 and 4, and hides the third.
        GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id = 3;
        arm_image1.sprite = arm_image_array[2];
        arm_image2.sprite = arm_image_array[4];
        arm_image1.color = new Color(1, 1, 1, 1);
        arm_image2.color = new Color(1, 1, 1, 1);
        arm_image3.color = new Color(1, 1, 1, 0);
        arm_image1_background.color = new Color(1, 1, 1);
        arm_image2_background.color = new Color(1, 1, 1);
        arm_image3_background.color = new Color(1, 1, 1);
        select_text.text = "与其他赫赫有名的门派相比，神机在世人的传闻中更多了几分神秘。神机不仅有灵活百变的机关术，更有修身养灵的护体罡气，在百战之中从不懈怠。";
        skill_text.text = "";
        hp_slider.value = 100f;
        movespeed_slider.value = 77f;
        attackspeed_slider.value = 0f;
        attack_slider.value = 0f;
        GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm = arm_types.none;
    }
    public void button_click4()
    {
        base_get();
        durability_slider.value = user_player_data.kui_durability;
        if (durability_slider.value == 0)
        {
            select_text.text = "(葵已经残破不堪，无法出战)";
            arm_image1.color = new Color(1, 1, 1, 0);
            arm_image2.color = new Color(1, 1, 1, 0);
            arm_image3.color = new Color(1, 1, 1, 0);
            arm_image1_background.color = new Color(1, 1, 1);
            arm_image2_background.color = new Color(1, 1, 1);
            arm_image3_background.color = new Color(1, 1, 1);
            return;
        }
        // This character uses id 7, which is also the id button_yesselect writes for a fast_sword
        // weapon.
        GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id = 7;
        arm_image1.sprite = arm_image_array[6];
        arm_image1.color = new Color(1, 1, 1, 1);
        arm_image2.color = new Color(1, 1, 1, 0);
        arm_image3.color = new Color(1, 1, 1, 0);
        arm_image1_background.color = new Color(1, 1, 1);
        arm_image2_background.color = new Color(1, 1, 1);
        arm_image3_background.color = new Color(1, 1, 1);
        select_text.text = "在遥远的东瀛有一支多年前从九州因避战乱而迁移过去的道门家族，他们潜心学习东瀛的异术武道并将其与家族世代相传的道剑秘术相结合进行除妖活动。听闻九州妖魔乱世后家族长辈决定派出家族中比较强的后辈去九州诛除邪魔，拯救更多的天下苍生。";
        skill_text.text = "";
        hp_slider.value = 100f;
        movespeed_slider.value = 77f;
        attackspeed_slider.value = 0f;
        attack_slider.value = 0f;
        GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm = arm_types.none;
    }
    /// <summary>
    /// 进入准备页面是否开启
    /// </summary>
    public void button_yesselect()
    {
        // Looked up again here because select_text is only otherwise set by base_get, which may
        // not have run if no character was chosen.
        select_text = GameObject.Find("介绍").GetComponent<Text>();
        //id为0则无人物
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id == 0)
        {
            select_text.text = "请选择人物";
            return;
        }
        //为0则无武器
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm == arm_types.none)
        {
            select_text.text = "请选择武器";
            return;
        }
        //修改id
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm == arm_types.axe)
        {
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id = 4;//流浪斧法师
        }
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm == arm_types.magic_stone)
        {
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id = 5;//探索者无限石
        }
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm == arm_types.boomerang_blade)
        {
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id = 6;//神武者利刃王
        }
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm == arm_types.fast_sword)
        {
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id = 7;//葵流流剑主
        }
        // Build index 2 is loaded with the final id and weapon left on data_transf.
        SceneManager.LoadScene(2);
    }
    public void button_backfirst()
    {
        // Returns to build index 0.
        SceneManager.LoadScene(0);
    }
    public void armselect1()
    {
        // Each branch matches one character id and sets that character's first weapon, its attack
        // stats and its skill text. An id with no branch changes nothing except the highlight
        // below.
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id == 1)//焚谷弓法师
        {
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm = arm_types.bow;
            attackspeed_slider.value = 0.3f;
            attack_slider.value = 10;
            skill_text.text = "焚身令：每秒受到一点火属性伤害，持续十秒，期间弓武器蓄力产生的额外伤害倍率为双倍，且攻击属性变为火属性  CD：20s";
        }
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id == 2)//万蛇蛇后
        {
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm = arm_types.magic_plant;
            attackspeed_slider.value = 0.8f;
            attack_slider.value = 7;
            skill_text.text = "荆棘噬心：召唤伤害性藤条攻击全场所有敌人，造成10点伤害并吸取造成伤害20%生命 CD：20s 生命能量消耗：30 ";
        }
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id == 3)//神机天女
        {
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm = arm_types.shenji_crossbow;
            attackspeed_slider.value = 1.2f;
            attack_slider.value = 2;
            skill_text.text = "千针雨：向自身周围发射八枚针包，在过一秒后爆炸发射出八根细针，所有技能子弹的伤害是武器伤害的二倍,物理属性。CD：20s";
        }
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id == 7)//葵流流剑主
        {
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm = arm_types.fast_sword;
            attackspeed_slider.value = 0.1f;
            attack_slider.value = 10;
            skill_text.text = "一剑若河：短暂蓄力后向前方发射一道剑光对敌人造成三段连击总和的物理伤害。CD：9s";
        }
        // The chosen slot's background is greyed to half brightness and the other two reset to
        // white. These fields are null unless a character button has already run base_get.
        arm_image1_background.color = new Color(0.5f, 0.5f, 0.5f);
        arm_image2_background.color = new Color(1, 1, 1);
        arm_image3_background.color = new Color(1, 1, 1);
    }
    public void armselect2()
    {
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id == 1)//焚谷弓法师
        {
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm = arm_types.axe;
            attackspeed_slider.value = 1f;
            attack_slider.value = 12;
            skill_text.text = "盘古令：减少2hp,发出一道攻击为15的冲击波攻击冲击波方向上的敌人，如果敌人死亡-2s冷却，攻击方向为最近敌人,无属性。CD：10s";
        }
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id == 2)//万蛇蛇后
        {
            // For character 2 this slot sets the weapon to none, so button_yesselect will ask for
            // a weapon.
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm = arm_types.none;
        }
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id == 3)//神机天女
        {
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm = arm_types.none;
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm = arm_types.magic_stone;
            // Example: character 3 picking this slot stores magic_stone, and button_yesselect
            // later turns id 3 into id 5.
            attackspeed_slider.value = 0.15f;
            attack_slider.value = 3;
            skill_text.text = "灵生术：分裂灵石的力量产生两个持续十秒攻击为 1 属性为物理的灵石衍生物，灵石衍生物会持续攻击敌人直至消失(灵石衍生物为召唤物，增加召唤物属性的道具可以对其生效，但是无法增加攻速) CD：20s";
        }
        arm_image2_background.color = new Color(0.5f, 0.5f, 0.5f);
        arm_image1_background.color = new Color(1, 1, 1);
        arm_image3_background.color = new Color(1, 1, 1);
    }
    public void armselect3()
    {
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id == 1)//焚谷弓法师
        {
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm = arm_types.boomerang_blade;
            attackspeed_slider.value = 0f;
            attack_slider.value = 10;
            skill_text.text = "谷神令：向焚谷邪神许以鲜血的祈祷得到回应的祝福，接下来五秒内使攻击可以发出两个旋刃。 CD：25s";
        }
        // Character 2 gets none here as well. Ids 3 and 7 have no branch, so their earlier weapon
        // choice is kept.
        if (GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().id == 2)//万蛇蛇后
        {
            GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().first_arm = arm_types.none;
        }
        // Same highlight pattern as armselect1, applied to the third slot.
        arm_image3_background.color = new Color(0.5f, 0.5f, 0.5f);
        arm_image2_background.color = new Color(1, 1, 1);
        arm_image1_background.color = new Color(1, 1, 1);
    }
    public void select_follow_pet()
    {
        // Reloads player data on every press, including presses that close the panel.
        player_data player_data1 = player_data.load_player_data();
        display1 = !display1;
        // When opening, each pet slot 0 to 3 and skin slot 0 is hidden if its unlock flag is
        // false. Nothing here turns a slot back on, so a hidden slot stays hidden while this
        // object exists.
        if (display1)
        {
            if (!player_data1.small_pig)
            {
                select_follow_pet_plan.transform.GetChild(0).gameObject.SetActive(false);
            }
            if (!player_data1.fly_pig)
            {
                select_follow_pet_plan.transform.GetChild(1).gameObject.SetActive(false);
            }
            if (!player_data1.bone_head)
            {
                select_follow_pet_plan.transform.GetChild(2).gameObject.SetActive(false);
            }
            if (!player_data1.snake)
            {
                select_follow_pet_plan.transform.GetChild(3).gameObject.SetActive(false);
            }
            if (!player_data1.wanhua_skin1_xianzi)
            {
                select_skin_plan.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        // One object holds both panels, and its visibility follows the toggled flag.
        select_follow_pet_skin_plan.SetActive(display1);
    }
    /// <summary>
    /// 获取按键对象
    /// </summary>
    private void base_get()
    {
        // GameObject.Find only returns active objects, so every named weapon icon, text and slider
        // must be active when a character button is pressed, or GetComponent is called on null.
        arm_image1 = GameObject.Find("武器1").GetComponent<Image>();
        arm_image2 = GameObject.Find("武器2").GetComponent<Image>();
        arm_image3 = GameObject.Find("武器3").GetComponent<Image>();
        arm_image1_background = GameObject.Find("武器1背景").GetComponent<Image>();
        arm_image2_background = GameObject.Find("武器2背景").GetComponent<Image>();
        arm_image3_background = GameObject.Find("武器3背景").GetComponent<Image>();
        select_text = GameObject.Find("介绍").GetComponent<Text>();
        skill_text = GameObject.Find("技能介绍").GetComponent<Text>();
        hp_slider = GameObject.Find("生命进度条").GetComponent<Slider>();
        movespeed_slider = GameObject.Find("移速进度条").GetComponent<Slider>();
        attackspeed_slider = GameObject.Find("攻速进度条").GetComponent<Slider>();
        attack_slider = GameObject.Find("攻击进度条").GetComponent<Slider>();
        durability_slider = GameObject.Find("耐久进度条").GetComponent<Slider>();
        // The durability values read by the character buttons come from this freshly loaded copy.
        user_player_data = player_data.load_player_data();
    }
    /// <summary>
    /// 选择跟随宠物
    /// </summary>
    /// <param name="value"></param>
    public void select_follower_pet(int value)
    {
        // The index is stored as given, with no range check against the available pets.
        GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().follower_pet_id = value;
    }
    /// <summary>
    /// 选择皮肤
    /// </summary>
    /// <param name="value"></param>
    public void select_skin(int value)
    {
        // Stored as given, like follower_pet_id; no unlock check is made here.
        GameObject.FindGameObjectWithTag("data_transf").GetComponent<datatransf_script>().skin_id = value;
    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    public void dead_start()
    {
        // Removes the object tagged MainCamera right away, before build index 2 is loaded.
        UnityEngine.Object.DestroyImmediate(GameObject.FindGameObjectWithTag("MainCamera"));
        SceneManager.LoadScene(2);
    }
    /// <summary>
    /// 伏魔录人偶按钮监听
    /// </summary>
    public void fumolu_renou_button()
    {
        // Tab switching: turns off every scroll and then turns on one. Tab indexes run in button
        // order from 0 to 6: puppet, weapon, debuff, skill, map, monster, system.
        foreach (GameObject tag_scroll in fumolu_small_tag_scroll)
        {
            tag_scroll.SetActive(false);
        }
        // Index 0 is the puppet tab.
        fumolu_small_tag_scroll[0].SetActive(true);
    }
    /// <summary>
    /// 伏魔录武器按钮监听
    /// </summary>
    public void fumolu_arm_button()
    {
        foreach (GameObject tag_scroll in fumolu_small_tag_scroll)
        {
            tag_scroll.SetActive(false);
        }
        // Index 1 is the weapon tab.
        fumolu_small_tag_scroll[1].SetActive(true);
    }
    /// <summary>
    /// 伏魔录debuff按钮监听
    /// </summary>
    public void fumolu_deskill_button()
    {
        foreach (GameObject tag_scroll in fumolu_small_tag_scroll)
        {
            tag_scroll.SetActive(false);
        }
        // Index 2 is the debuff tab.
        fumolu_small_tag_scroll[2].SetActive(true);
    }
    /// <summary>
    /// 伏魔录技能按钮监听
    /// </summary>
    public void fumolu_skill_button()
    {
        foreach (GameObject tag_scroll in fumolu_small_tag_scroll)
        {
            tag_scroll.SetActive(false);
        }
        // Index 3 is the skill tab.
        fumolu_small_tag_scroll[3].SetActive(true);
    }
    /// <summary>
    /// 伏魔录地图按钮监听
    /// </summary>
    public void fumolu_map_button()
    {
        foreach (GameObject tag_scroll in fumolu_small_tag_scroll)
        {
            tag_scroll.SetActive(false);
        }
        // Index 4 is the map tab.
        fumolu_small_tag_scroll[4].SetActive(true);
    }
    /// <summary>
    /// 伏魔录怪物按钮监听
    /// </summary>
    public void fumolu_monster_button()
    {
        foreach (GameObject tag_scroll in fumolu_small_tag_scroll)
        {
            tag_scroll.SetActive(false);
        }
        // Index 5 is the monster tab.
        fumolu_small_tag_scroll[5].SetActive(true);
    }
    /// <summary>
    /// 伏魔录系统按钮监听
    /// </summary>
    public void fumolu_system_button()
    {
        foreach (GameObject tag_scroll in fumolu_small_tag_scroll)
        {
            tag_scroll.SetActive(false);
        }
        // Index 6 is the last entry the methods use, the system tab.
        fumolu_small_tag_scroll[6].SetActive(true);
    }
}
