/*
 * A Slider that, on pointer release, makes the player's setting_plan image, its first child and
 * that child's first six children fully opaque; with slide_type 1 it also hides pick_sys_UI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[AddComponentMenu("mycomponent/my_slider")]
public class my_slider : Slider{
    public int slide_type;//1=配置选择器
    public override void OnPointerUp(PointerEventData eventData){
        // Normal slider release handling runs before the extra UI changes.
        base.OnPointerUp(eventData);
        player_s player_script=GameObject.Find("player").GetComponent<player_s>();
        player_script.setting_plan.GetComponent<Image>().color=new Color(1,1,1,1);
        player_script.setting_plan.transform.GetChild(0).GetComponent<Image>().color=new Color(1,1,1,1);
        for(int i=0;i<6;i++){
            player_script.setting_plan.transform.GetChild(0).GetChild(i).GetComponent<Image>().color=new Color(1,1,1,1);
        }
        if(slide_type==1){
            player_script.pick_sys_UI.SetActive(false);
        }
    }
}
