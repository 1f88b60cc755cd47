/*
 * On scene load it reads the current event name from the selectmap object and applies the scene's
 * player material. In Start, and only while the player's event_bool is false, it launches the
 * coroutine for that event. Each coroutine waits half a second before acting. Event names other
 * than the two handled here start nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using gameobjects;
using UnityEngine.SceneManagement;

public class event_mapmanager : MonoBehaviour
{
    private string now_event;
    private void Awake()
    {
        now_event = GameObject.Find("selectmap").GetComponent<select_map>().now_event;
        GameObject.Find("selectmap").GetComponent<select_map>().change_player_material(SceneManager.GetActiveScene().name);
    }
    private void Start()
    {
        //活动触发开关
        if (!GameObject.Find("player").GetComponent<player_s>().event_bool)
        {
            switch (now_event)
            {
                case "event_spider":
                    StartCoroutine(event_spider_trigger());
                    break;
                case "power_broke_out":
                    StartCoroutine(power_broke_out_trigger());
                    break;
            }
        }
    }
    IEnumerator power_broke_out_trigger()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("selectmap").GetComponent<select_map>().send_event_string();
    }
    IEnumerator event_spider_trigger()
    {
        yield return new WaitForSeconds(0.5f);
        // At progress 0 the opening dialogue is shown and the event string is not sent. Any later
        // progress sends the string straight away instead.
        if (GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 0)
        {
            GameObject.Find("selectmap").GetComponent<select_map>().talk_text.GetComponent<text_talk>().display_talkstring_button_one("前面有一个奇怪的茧，去调查一下吧", "player");
            GameObject.Find("selectmap").GetComponent<select_map>().talk_text.SetActive(true);
        }
        else
            GameObject.Find("selectmap").GetComponent<select_map>().send_event_string();
    }

}
