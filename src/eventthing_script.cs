/*
 * Event props pick their behaviour from their own object name. The object named 茧 removes itself
 * once the spider event has progressed. While progress is still 0, it shows the player's
 * investigation button while a Player_s-tagged object touches it and hides the button when contact
 * ends. The object named 妖力爆发妖王水晶 checks every frame and destroys itself as soon as the player's
 * event_bool is set.
 */
using UnityEngine;
using gameobjects;

public class eventthing_script : MonoBehaviour
{
    /// <summary>
    /// Only read here, and its starting value of 0 is needed for the button to show or hide.
    /// </summary>
    private int event_trigger;
    private void Awake()
    {
        spiderevent_awake();
    }
    private void Update()
    {
        power_broke_out_update();
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        spiderevent_collisionenter(collision);
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        spiderevent_collisionexit(collision);
    }
    //------------------------------蜘蛛事件
    private void spiderevent_awake()
    {
        if (this.gameObject.name == "茧")
        {
            // This is checked once in Awake, so a cocoon loaded after the event has started never
            // appears.
            if (GameObject.Find("selectmap").GetComponent<select_map>().event_progress > 0)
            {
                Destroy(this.gameObject);
            }
        }
    }
    private void spiderevent_collisionenter(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player_s") && event_trigger == 0 && this.gameObject.name == "茧")
        {
            if (GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 0)
            {
                GameObject.Find("player").GetComponent<player_s>().investigation_button.SetActive(true);
            }
        }
    }
    private void spiderevent_collisionexit(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player_s") && event_trigger == 0 && this.gameObject.name == "茧")
        {
            if (GameObject.Find("selectmap").GetComponent<select_map>().event_progress == 0)
            {
                GameObject.Find("player").GetComponent<player_s>().investigation_button.SetActive(false);
            }
        }
    }
    //------------------------------------
    //---------------------------水晶事件
    private void power_broke_out_update()
    {
        if (this.gameObject.name == "妖力爆发妖王水晶")
        {
            if (GameObject.Find("player").GetComponent<player_s>().event_bool)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
