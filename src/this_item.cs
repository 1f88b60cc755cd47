/*
 * Handles pickups lying in the world through 2D trigger events. Touching the player collects money
 * or crafting items at once. A pack_up trigger pulls those items toward the player each physics
 * step, and lists other items as manually pickable on the player only while they stay inside it.
 */
using System.Collections.Generic;
using UnityEngine;
public class this_item : MonoBehaviour
{
    public item thisitem;
    public bag thisbag;
    public int money_num;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            if (gameObject.CompareTag("money"))
            {
                if (GameObject.Find("player").GetComponent<player_s>().this_player.id == 7&&GameObject.Find("player").GetComponent<skill>().player_right2)
                {
                    // Gives a 20 percent chance of one extra coin when the player's id is 7 and
                    // the player_right2 skill flag is set.
                    if (Random.Range(0, 1f) < 0.2f)
                    {
                        money_num++;
                    }
                }
                collision.GetComponentInParent<player_s>().money += money_num;
                Destroy(gameObject);
            }
            if (thisitem != null)
            {
                if (thisitem.itemtype == item_type.making)
                {
                    // Crafting items go straight into the bag, while other kinds go through the
                    // pack_up list below.
                    bag.add_item_to_bag(thisbag.bag_item, 1, thisitem);
                    collision.gameObject.GetComponentInParent<player_s>().tanchuang_string_list.Add("获得一个" + thisitem.name);
                    Destroy(gameObject);
                }
            }
        }
        if (collision.gameObject.CompareTag("pack_up"))
        {
            if (thisitem != null)
            {
                if (thisitem.itemtype != item_type.making)
                {
                    // Works with the Remove in OnTriggerExit2D, so the list holds only items
                    // currently inside the pickup area.
                    GameObject.Find("player").GetComponent<player_s>().can_pick_item_list.Add(this.gameObject);
                }
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("pack_up"))
        {
            if (thisitem != null)
            {
                if (thisitem.itemtype != item_type.making)
                {
                    GameObject.Find("player").GetComponent<player_s>().can_pick_item_list.Remove(this.gameObject);
                }
            }
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("pack_up"))
        {
            if (gameObject.CompareTag("money")||thisitem.itemtype == item_type.making)
            {
                // Moves at most 0.4 units per call toward the object tagged Player, without
                // overshooting it.
                transform.position = Vector2.MoveTowards(this.transform.position
                , GameObject.FindGameObjectWithTag("Player").transform.position, 0.4f);
            }
         
        }
    }
}
