/*
 * Drives a dialogue box that reads a list of alternating speaker and line entries, one pair per
 * button press. continue_talk loads a list into select_map's talk_text and shows the first pair.
 * Each later press advances two entries until a line containing "end" closes the box, saves the
 * index for event dialogue, raises select_map.event_progress and may show a progress tip.
 * display_boss_talk and display_talkstring_button_one switch to the other modes, and this_talkmode
 * decides what a press does.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using gameobjects;
using System;


public class text_talk : MonoBehaviour
{
    /// <summary>
    /// A flat list read in pairs: a speaker entry, then its line. The "player" and "end" checks are
    /// substring matches, so any entry containing those letters triggers that handling.
    /// </summary>
    public List<string> now_talk_string;
    /// <summary>
    /// In continue_string mode this points at the current line, with its speaker at index - 1. In
    /// boss_start_talk mode it points at the speaker, with the line at index + 1.
    /// </summary>
    public int index;
    public my_text talk_string;
    public Image talk_head_image;
    public stringindex_types stringindex_type = stringindex_types.normalQuest_stringindex;
    public talk_mode this_talkmode = talk_mode.continue_string;
    public void display_talkstring_button()
    {
        // A single line from display_talkstring_button_one is already on screen, so this press
        // only closes the box and sets time back to normal speed.
        if (this_talkmode == talk_mode.a_string)
        {
            gameObject.SetActive(false);
            Time.timeScale = 1f;
            return;
        }

        if (this_talkmode == talk_mode.continue_string)
        {
            string name = null;
            // The speaker sits just before the current line. A speaker containing "player" is
            // replaced by the coloured name of the current player type.
            if (now_talk_string[index - 1].Contains("player"))
            {
                name = get_player_name();

            }
            else
            {
                name = now_talk_string[index - 1];
            }

            //添加头像
            change_head_image(now_talk_string[index - 1]);

            talk_string.text = name + "      " + now_talk_string[index];
            // Every space, including the gap after the name, becomes a non-breaking space, so the
            // UI text does not wrap the line at those points.
            talk_string.text = talk_string.text.Replace(" ", "\u00A0");

            // Reads index + 2, the next line entry, only on a line that is not itself "end", so the
            // closing "end" may be the last entry of the list. The reward fires on the line just
            // before the closing "end".
            if (GameObject.Find("data_transf").GetComponent<datatransf_script>().game_mode != game_modes.first_player && !now_talk_string[index].Contains("end") && now_talk_string[index + 2].Contains("end"))
            {
                // The reward needs event_spider in now_event and an event_progress of 0, so it can
                // only fire before this handler has first raised the progress.
                if (GameObject.Find("selectmap").GetComponent<select_map>().now_event.Contains("event_spider")
                    && GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 0)
                {
                    //达到进度给予奖励
                    var accessorys = GameObject.Find("player").GetComponent<player_s>().accessorys;
                    // Random.Range with integer bounds excludes the upper one, so the reward is
                    // one of accessorys entries 1 to 4, and entry 0 is never picked.
                    var reward_accessory = accessorys[UnityEngine.Random.Range(1, 5)];
                    bag.add_item_to_bag(GameObject.Find("player").GetComponent<player_s>().real_bag.bag_item, 1, reward_accessory);
                    // This overwrites the dialogue line built above, so the reward message is what
                    // this press shows.
                    talk_string.text = "得到了一个" + reward_accessory.name;
                }

            }

            // Trace for [npc, hello, player, hi, end, end] from index 1. The first press shows
            // npc's hello and moves to index 3. The second shows hi, finds "end" at index 5 and
            // moves to 5. The third shows entry 5, closes the box and leaves index at 7.
            if (now_talk_string[index].Contains("end"))
            {
                // Stepping past the "end" pair before saving lets the event's next conversation
                // (select_map.stringlist_index) start at the following pair.
                index += 2;
                if (stringindex_type == stringindex_types.event_string)
                {
                    GameObject.Find("selectmap").GetComponent<select_map>().stringlist_index = index;
                }

                // Time.timeScale is only restored here, never lowered. event_progress rises after
                // every finished conversation in every game mode, while the reward above and the
                // tips below are skipped in first_player mode.
                gameObject.SetActive(false);
                Time.timeScale = 1f;
                //进度变化
                GameObject.Find("selectmap").
                        GetComponent<select_map>().event_progress += 1;
                GameObject.Find("player").
                        GetComponent<player_s>().event_bool = true;
                // A tip is chosen by the exact now_event name and the progress just reached after
                // the increment, so progress above 6 or any other event shows no tip.
                if (GameObject.Find("data_transf").GetComponent<datatransf_script>().game_mode != game_modes.first_player)
                {
                    if (GameObject.Find("selectmap").GetComponent<select_map>().now_event == "event_spider"
                        && GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 1)
                    {
                        //达到进度信息提示
                        datatransf_script.global_tips_display("看来这周围不只有普通妖怪出现，还有某种昆虫类妖怪出没");
                    }
                    else if (GameObject.Find("selectmap").GetComponent<select_map>().now_event == "event_spider"
                        && GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 2)
                    {
                        //达到进度信息提示
                        datatransf_script.global_tips_display("看来作乱的妖怪是蜘蛛精了，往后可能还会出现更多，到底要不要管呢");
                    }
                    else if (GameObject.Find("selectmap").GetComponent<select_map>().now_event == "event_spider"
                        && GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 3)
                    {
                        //达到进度信息提示
                        datatransf_script.global_tips_display("刚刚那个小蜘蛛精好像说过首领什么的，看来它们是有一个群体呢");
                    }
                    else if (GameObject.Find("selectmap").GetComponent<select_map>().now_event == "event_spider"
                        && GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 4)
                    {
                        //达到进度信息提示
                        datatransf_script.global_tips_display("从情况上来看他们在附近应该有一个巢穴");
                    }
                    else if (GameObject.Find("selectmap").GetComponent<select_map>().now_event == "event_spider"
                        && GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 5)
                    {
                        //达到进度信息提示
                        datatransf_script.global_tips_display("已经确定了它们的巢穴就在下一个区域");
                    }
                    else if (GameObject.Find("selectmap").GetComponent<select_map>().now_event == "event_spider"
                        && GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 6)
                    {
                        //达到进度信息提示
                        datatransf_script.global_tips_display("看来只要解决了他就能处理这一方的妖患了");
                    }
                    else if (GameObject.Find("selectmap").GetComponent<select_map>().now_event == "power_broke_out"
                        && GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 1)
                    {
                        //达到进度信息提示
                        datatransf_script.global_tips_display("这一片区域都散发着相同的妖力，看来类似的水晶不止一个");
                    }
                    else if (GameObject.Find("selectmap").GetComponent<select_map>().now_event == "power_broke_out"
                        && GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 2)
                    {
                        //达到进度信息提示
                        datatransf_script.global_tips_display("大妖经过战斗产生过剩的妖力影响了这一片的妖物呢，事情有点棘手了");
                    }
                    else if (GameObject.Find("selectmap").GetComponent<select_map>().now_event == "power_broke_out"
                        && GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 3)
                    {
                        //达到进度信息提示
                        datatransf_script.global_tips_display("接下来还有几个水晶要处理");
                    }
                    else if (GameObject.Find("selectmap").GetComponent<select_map>().now_event == "power_broke_out"
                        && GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 4)
                    {
                        //达到进度信息提示
                        datatransf_script.global_tips_display("水晶越来越纯净了，看来前面可能就是大妖的战场");
                    }
                    else if (GameObject.Find("selectmap").GetComponent<select_map>().now_event == "power_broke_out"
                        && GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 5)
                    {
                        //达到进度信息提示
                        datatransf_script.global_tips_display("这里看来不是大妖的战场，看来判断有误呢");
                    }
                    else if (GameObject.Find("selectmap").GetComponent<select_map>().now_event == "power_broke_out"
                        && GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 6)
                    {
                        //达到进度信息提示
                        datatransf_script.global_tips_display("这里的水晶终于处理完了，拿着收集到的大妖水晶回去问问" + global_data.load_global_data().player_name + "怎么处理吧");
                    }
                }
                return;
            }
            // This is not an end line, so move to the next speaker and line pair for the following
            // press.
            index += 2;
            return;
        }

        // Boss talk keeps index on the speaker entry. display_boss_talk already showed entries 0
        // and 1, so each press first moves two entries on.
        if (this_talkmode == talk_mode.boss_start_talk)
        {
            index = index + 2;
            string name = null;
            if (now_talk_string[index].Contains("player"))
            {
                name = get_player_name();
            }
            else
            {
                name = now_talk_string[index];
            }

            change_head_image(now_talk_string[index]);

            talk_string.text = name + "      " + now_talk_string[index + 1];
            talk_string.text = talk_string.text.Replace(" ", "\u00A0");
            // The box closes during the same press that displays a line containing "end". index is
            // not reset here.
            if (now_talk_string[index + 1].Contains("end"))
            {


                gameObject.SetActive(false);
                Time.timeScale = 1f;
            }

        }
    }
    /// <summary>
    /// Shows one line outside any list and switches to a_string mode, so the next press just closes
    /// the box. It neither activates the object nor changes index or now_talk_string.
    /// </summary>
    public void display_talkstring_button_one(string text, string name)
    {
        this_talkmode = talk_mode.a_string;
        string _name = null;
        if (name.Contains("player"))
        {
            _name = get_player_name();

        }
        else
        {
            _name = name;
        }


        // The raw name, not the coloured one, goes to change_head_image so that its "player" check
        // still matches.
        change_head_image(name);

        talk_string.text = _name + "      " + text;
        talk_string.text = talk_string.text.Replace(" ", "\u00A0");
    }

    /// <summary>
    /// Replaces now_talk_string with the boss list and shows its first speaker and line. The list
    /// needs at least two entries, and later presses walk it in boss_start_talk mode.
    /// </summary>
    public void display_boss_talk(List<string> boss_talk_string_list)
    {
        this_talkmode = talk_mode.boss_start_talk;
        now_talk_string = boss_talk_string_list;
        index = 0;
        string name = null;
        if (now_talk_string[index].Contains("player"))
        {
            name = get_player_name();

        }
        else
        {
            name = now_talk_string[index];
        }

        change_head_image(now_talk_string[index]);
        talk_string.text = name + "      " + now_talk_string[index + 1];
        talk_string.text = talk_string.text.Replace(" ", "\u00A0");
    }
    /// <summary>
    /// Returns null for any player type not listed, which then prints as an empty name.
    /// </summary>
    string get_player_name()
    {
        string return_text = null;
        if (GameObject.Find("player").GetComponent<player_s>().this_player.player_type == player_types.fengu)
        {
            return_text = "<color=#fc5e5eff>焚谷</color>";
        }
        else if (GameObject.Find("player").GetComponent<player_s>().this_player.player_type == player_types.wanhua)
        {
            return_text = "<color=#b7ee6f>万华</color>";
        }
        else if (GameObject.Find("player").GetComponent<player_s>().this_player.player_type == player_types.shenji)
        {
            return_text = "<color=#5ee6fc>神机</color>";
        }
        else if (GameObject.Find("player").GetComponent<player_s>().this_player.player_type == player_types.kui)
        {
            return_text = "<color=#5ee6fc>葵</color>";
        }
        return return_text;
    }

    /// <summary>
    /// Sets the head sprite and scale from a speaker entry. A speaker that matches neither case
    /// leaves the previous sprite and scale in place.
    /// </summary>
    void change_head_image(string name)
    {
        // This speaker has its own picture on player_s and a non-uniform scale, unlike the player
        // heads, which are reset to a scale of 1.
        if (name.Contains("荆棘使者"))
        {
            //更换角色头像
            talk_head_image.sprite = GameObject.Find("player").GetComponent<player_s>().jingjishizhe_head_picture;
            //缩放
            talk_head_image.transform.localScale = new Vector3(1.08f, 1.32f, 1);

        }
        else if (name.Contains("player"))
        {

            // Only the first picture of each player type's head array is used. An unlisted type
            // falls to default and changes nothing.
            switch (GameObject.Find("player").GetComponent<player_s>().this_player.player_type)
            {
                case player_types.fengu:
                    //更换角色头像
                    talk_head_image.sprite =
                        GameObject.Find("player").GetComponent<player_s>().fengu_head_picture[0];
                    //缩放
                    talk_head_image.transform.localScale = new Vector3(1, 1, 1);
                    break;
                case player_types.wanhua:
                    //更换角色头像
                    talk_head_image.sprite =
                        GameObject.Find("player").GetComponent<player_s>().wanhua_head_picture[0];
                    //缩放
                    talk_head_image.transform.localScale = new Vector3(1, 1, 1);
                    break;
                case player_types.shenji:
                    //更换角色头像
                    talk_head_image.sprite =
                        GameObject.Find("player").GetComponent<player_s>().shenji_head_picture[0];
                    //缩放
                    talk_head_image.transform.localScale = new Vector3(1, 1, 1);
                    break;
                case player_types.kui:
                    //更换角色头像
                    talk_head_image.sprite =
                        GameObject.Find("player").GetComponent<player_s>().kui_head_picture[0];
                    //缩放
                    talk_head_image.transform.localScale = new Vector3(1, 1, 1);
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Works on select_map's talk_text rather than on the calling object. The mode is set before
    /// the list and index, so the final display call takes the continue_string path. The default
    /// index of 1 shows the pair at entries 0 and 1.
    /// </summary>
    public static void continue_talk(List<string> ts, int index = 1)
    {
        GameObject.Find("selectmap").GetComponent<select_map>().talk_text.
               GetComponent<text_talk>().this_talkmode = talk_mode.continue_string;

        GameObject.Find("selectmap").GetComponent<select_map>().talk_text.SetActive(true);
        GameObject.Find("selectmap").GetComponent<select_map>().talk_text.
                GetComponent<text_talk>().now_talk_string = ts;

        GameObject.Find("selectmap").GetComponent<select_map>().talk_text.
                GetComponent<text_talk>().index = index;
        GameObject.Find("selectmap").GetComponent<select_map>().talk_text.
               GetComponent<text_talk>().display_talkstring_button();
    }
}
