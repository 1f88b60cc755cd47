/*
 * Describes a chargeable item whose charge_point also serves as an index into prop_image, so each
 * use or recharge swaps the displayed sprite. Using the item heals the player or adds a buff.
 */
using UnityEngine;
using gameobjects;
[CreateAssetMenu(fileName = "新道具",menuName ="自定义/新物品/新道具")]
public class prop : item
{
    public Sprite[] prop_image;
    public int charge_point;
    public int max_charge_point;
    public prop()
    {
        itemtype = item_type.prop;
    }
    void ordinary_use()
    {
        charge_point--;
        // prop_image needs an entry for every charge value that can be reached. For example, a use
        // at 2 charges leaves 1 and shows prop_image[1].
        item_image = prop_image[charge_point];
    }
    public void charging_full(int _id)
    {
        switch (_id)
        {
            case 1:
            case 2:
                this.charge_point = 2;
                break;
            case 3:
                this.charge_point = 1;
                break;
        }
        item_image = prop_image[charge_point];
    }
    public void charging()
    {
        charge_point++;
        item_image = prop_image[charge_point];
        // Unlike ordinary_use, recharging also pushes the new sprite to the player's on-screen
        // prop image.
        GameObject.Find("player").GetComponent<player_s>().now_prop_image.sprite = item_image;
    }
    
    public void use_prop_1()
    {
        GameObject.Find("player").GetComponent<player_s>().this_player.hp += 8;
        ordinary_use();
    }
    public void use_prop_2()
    {
        buff.add_buff(GameObject.Find("player").GetComponent<player_s>().this_player.buff_list, buff_type.violentBreathe);
        ordinary_use();
    }
}
