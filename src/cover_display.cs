/*
 * Puts this sprite in front of or behind the player by height. When the player is above the
 * object's y plus this_center_off_y, the sorting order is 10; otherwise it is 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

[RequireComponent (typeof (SpriteRenderer))]
[AddComponentMenu("mycomponent/cover_display")]//可以当成遮挡物被玩家挡住的物体脚本
public class cover_display : MonoBehaviour{
    public float this_center_off_y;
    private Transform player_transform;
    private SpriteRenderer this_pariterender;
    private void Start(){
        if(GameObject.Find("player")){
            player_transform=GameObject.Find("player").transform;
        }
        // Checked second, so player_role wins when both objects exist.
        if(GameObject.Find("player_role")){
            player_transform=GameObject.Find("player_role").transform;
        }
        this_pariterender=GetComponent<SpriteRenderer>();
    }
    void FixedUpdate(){
        if(player_transform.position.y>transform.position.y+this_center_off_y){
            this_pariterender.sortingOrder=10;
        }else{
            this_pariterender.sortingOrder=1;
        }
    }
}
