/*
 * Keeps the player's now_UI_display_enemy list in step with whether this enemy is on screen. The
 * parent enemy object is added when it leaves view and removed when it comes back. The static
 * tag_id counter gives each addition a fresh id, and removal finds the entry whose child script
 * holds the matching this_tag_id. The file also runs a short-lived flag for hits from the fenguaxe
 * skill and has small setters that change the parent enemy's shuyao or lvyaowa state.
 */
using UnityEngine;
using gameobjects;
using Pathfinding;

public class enemy_childobject : MonoBehaviour
{
    //-----------------------------------一下为ui提示生成
    [Header("UI显示敌人位置")]
    public bool is_on_camera;
    /// <summary>
    /// Shared by every instance, and each addition to the list bumps it, so ids stay distinct
    /// across all enemies.
    /// </summary>
    public static int tag_id;
    public int this_tag_id;
    public bool start_add_about_enemy;
    //------------------------------------
    [Header("标记被焚谷战斧技能攻击")]
    public bool is_attack_from_fenguaxeskill;
    private int is_attack_from_fenguaxeskill_time;
    private void FixedUpdate()
    {
        //---------------被焚谷战斧技能攻击标记-------------
        if (is_attack_from_fenguaxeskill == true)
        {
            // The counter runs only while the flag is set, and the flag clears once the count
            // passes 100, on the 101st fixed step. Setting the flag again partway through does not
            // restart the count.
            is_attack_from_fenguaxeskill_time++;
            if (is_attack_from_fenguaxeskill_time > 100)
            {
                is_attack_from_fenguaxeskill_time = 0;
                is_attack_from_fenguaxeskill = false;
            }
        }
        //------------------------UI提示------------------
        if (start_add_about_enemy == false && is_on_camera == false)
        {
            // This runs once per object, so an enemy spawned off screen is listed without waiting
            // for a visibility change.
            start_add_about_enemy = true;
            tag_id++;
            this_tag_id = tag_id;
            GameObject.Find("player").GetComponent<player_s>().now_UI_display_enemy.Add(gameObject.transform.parent.gameObject);
        }
    }
    private void OnBecameVisible()
    {
        is_on_camera = true;
        for (int i = 0; i < GameObject.Find("player").GetComponent<player_s>().now_UI_display_enemy.Count; i++)
        {
            // List entries are the parent objects, so this script is looked up in their children
            // to compare ids. Only the first match is removed.
            if (GameObject.Find("player").GetComponent<player_s>().now_UI_display_enemy[i].GetComponentInChildren<enemy_childobject>().this_tag_id == this_tag_id)
            {
                GameObject.Find("player").GetComponent<player_s>().now_UI_display_enemy.RemoveAt(i);
                break;
            }
        }
    }
    private void OnBecameInvisible()
    {
        is_on_camera = false;
        tag_id++;
        this_tag_id = tag_id;
        if (GameObject.Find("player"))
        { GameObject.Find("player").GetComponent<player_s>().now_UI_display_enemy.Add(gameObject.transform.parent.gameObject); }
    }
    //妖荧窟boss动画时间调控---------------------------------
    public void shuyao_attack_set()
    {
        (GetComponentInParent<enemy>().this_enemy as shuyao).can_pain_player = true;
    }
    public void shuyao_skill_end()
    {
        (GetComponentInParent<enemy>().this_enemy as shuyao).have_onehand = true;
        GetComponent<Animator>().SetBool("longattack_bool", false);
    }

    //履妖娃的两个关闭移动方法-------------------------------
    public void lvyaowa_move_reset()
    {
        (GetComponentInParent<enemy>().this_enemy as lvyaowa).is_move = false;
        (GetComponentInParent<enemy>().this_enemy as lvyaowa).canmove = false;
        // Zeroing the parent body's velocity stops the enemy at once, instead of letting it slide
        // after movement is switched off.
        GetComponentInParent<Rigidbody2D>().velocity = new Vector2(0, 0);
    }
    public void lvyaowa_move_start()
    {
        (GetComponentInParent<enemy>().this_enemy as lvyaowa).canmove = true;
    }
}
