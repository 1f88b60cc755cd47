using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[AddComponentMenu("mycomponent/prop_button")]
public class prop_button : Button {

    /// <summary>
    /// Counts FixedUpdate steps while the pointer is held; more than 25 steps counts as a long
    /// press.
    /// </summary>
    int click_time;
    bool is_click_down;
    public bool prop_on;
    public player_s this_playerscript;
    private void FixedUpdate()
    {
        this_playerscript = GameObject.Find("player").GetComponent<player_s>();
        GetComponentInParent<Animator>().SetBool("prop_on", prop_on);
        if (is_click_down)
        {
            click_time++;
        }
        if (click_time> 25)
        {
            prop_on = true;
            GetComponentInParent<Animator>().speed = 1;
        }
    }
    private void Update()
    {
        // A click is down for one frame only, so it is read every frame, not every physics step.
        if (Input.GetMouseButtonDown(0) && prop_on)
        {
            prop_on = false;
        }
    }
    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        // A release within 25 held steps is a tap and uses the item; longer holds only open the
        // menu.
        if (click_time <= 25)
        {
            this_playerscript.use_prop();
        }
        is_click_down = false;
        click_time = 0;
    }
    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        is_click_down = true;
    }
}
