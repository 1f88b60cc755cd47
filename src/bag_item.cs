/*
 * A bag slot button that shows an item's sprite and a two-digit count, fades out when empty, and
 * turns a double tap on an accessory into equipping it or returning it to the bag. Start finds the
 * child images and the player script. FixedUpdate redraws the count, hides empty slots and counts
 * steps to expire a pending double tap. Pressing a slot shows the name and description and, for
 * sellable items, a price and sell button through the shared now_click_item. Equipping adds a
 * fixed bonus per accessory id to the weapon and fills a free weapon slot, and removing subtracts
 * that same bonus.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


[AddComponentMenu("mycomponent/bag_item")]
public class bag_item : Button
{
    public Image item_image;
    public Image ge_num;
    public Image shi_num;
    public item this_item;
    public arm_object this_armobject;
    public int bag_tag;//袋子里物品的标志，0在背包里，1在背包当前武器配件框里
    /// <summary>
    /// The values 1 and 2 name the weapon accessory slot this button shows, which is cleared on
    /// removal; 0 marks a slot that fades when its accessory stack runs out.
    /// </summary>
    public int accessory_index;
    private player_s this_playerscript;
    /// <summary>
    /// Counts FixedUpdate steps since the first tap; at 25 the pending double tap is dropped.
    /// </summary>
    private int double_click_time;
    private int click_num;
    private bool able_double_click;

    /// <summary>
    /// Shared by every slot: the item last pressed whose sell options are shown, or null when
    /// nothing is offered for sale.
    /// </summary>
    public static item now_click_item;
    protected override void Start()
    {

        //获得子物体
        ge_num = this.transform.GetChild(1).gameObject.GetComponent<Image>();
        shi_num = this.transform.GetChild(2).gameObject.GetComponent<Image>();
        item_image = this.transform.GetChild(0).gameObject.GetComponent<Image>();
        this_playerscript = GameObject.Find("player").GetComponent<player_s>();

    }

    void FixedUpdate()
    {
        if (this_item != null)
        {
            //显示物体的数量
            display_num();
        }

        if (this_item == null && this_armobject == null)
        {
            item_image.color = new Color(1f, 1f, 1f, 0f);
            ge_num.color = new Color(1f, 1f, 1f, 0f);
            shi_num.color = new Color(1f, 1f, 1f, 0f);

        }
        // Runs every step, so a non-accessory stack that reaches zero leaves the player's bag list
        // on the next physics step.
        no_item_remove();
        if (able_double_click)
        {
            double_click_time++;
        }
        // With Unity's default fixed step of 0.02 s, 25 steps give roughly half a second for the
        // second tap.
        if (double_click_time >= 25)
        {
            double_click_time = 0;
            able_double_click = false;
            click_num = 0;
        }

    }
    //如果物体的数量为0，则除透明度为零
    private void no_item_remove()
    {
        if (this_item != null)
        {
            if (this_item.num <= 0)
            {
                // Non-accessory items at zero are removed and faded. Accessories stay listed, and
                // only slots with index 0 fade, so equipped slots keep showing them.
                if (this_item.itemtype != item_type.accessory)
                {
                    //从实际的背包里移除
                    this_playerscript.real_bag.bag_item.Remove(this_item);
                    item_image.color = new Color(1f, 1f, 1f, 0f);
                    ge_num.color = new Color(1f, 1f, 1f, 0f);
                    shi_num.color = new Color(1f, 1f, 1f, 0f);
                }
                else
                {
                    if (accessory_index == 0)
                    {
                        item_image.color = new Color(1f, 1f, 1f, 0f);
                        ge_num.color = new Color(1f, 1f, 1f, 0f);
                        shi_num.color = new Color(1f, 1f, 1f, 0f);
                    }
                }
            }
        }
    }
    //双击配件，添加到武器或从武器移出
    public override void OnPointerUp(PointerEventData eventData)
    {
        if (this_item != null)
        {
            if (this_item.itemtype == item_type.accessory)
            {
                // The first tap starts the step counter, and a second tap before it expires
                // performs the action.
                if (click_num == 0)
                {
                    able_double_click = true;
                }
                click_num++;
                if (click_num == 2)
                {
                    //把配件添加到武器
                    if (bag_tag == 0)
                    {
                        add_accessory();
                    }
                    //把配件删除并返回到背包
                    if (bag_tag == 1)
                    {
                        remove_accessory();
                    }
                    // Resetting here makes a third tap start a new double tap instead of acting
                    // again.
                    double_click_time = 0;
                    able_double_click = false;
                    click_num = 0;
                }
            }
        }
    }

    //双击，物体添加到武器配件
    public void add_accessory()
    {
        // Only a stack with at least one left can be equipped, and one is consumed before the
        // bonus is applied.
        if (this_item.num > 0)
        {
            // A weapon slot holding 0 is free. With both slots taken, a tip is shown and nothing
            // changes.
            if (GameObject.Find("arm").GetComponent<arm>().accessory1 == 0 || GameObject.Find("arm").GetComponent<arm>().accessory2 == 0)
            {
                int accessory_id = this_item.id;
                this_item.num = this_item.num - 1;
                gameobjects.armzengyi arm_zengyi = GameObject.Find("arm").GetComponent<arm>().this_zengyi;

                // Each id adds a fixed amount that remove_accessory later subtracts. Ids without a
                // case, such as 5, still take a slot but add nothing.
                switch (accessory_id)
                {
                    //CD减少
                    case 1:
                        arm_zengyi.ballspeed += 0.1f;
                        break;
                    //攻击减速强度
                    case 2:
                        arm_zengyi.poison += 1;
                        break;
                    //武器攻击力
                    case 3:
                        arm_zengyi.attack += 0.1f;
                        break;
                    //武器攻击速度
                    case 4:
                        arm_zengyi.attackspeed += 0.1f;
                        break;
                    //增加武器暴击概率
                    case 6:
                        GameObject.Find("arm").GetComponent<arm>().crit_probability += 0.05f;
                        break;
                    //吸血
                    case 7:
                        arm_zengyi.get_blood += 0.03f;
                        break;




                }
                // Slot 1 fills before slot 2. The matching child of the accessory panel then shows
                // the player's accessory entry for this id at full opacity.
                if (GameObject.Find("arm").GetComponent<arm>().accessory1 == 0)
                {
                    GameObject.Find("arm").GetComponent<arm>().accessory1 = accessory_id;
                    GameObject.Find("背包当前武器配件").transform.GetChild(1).gameObject.GetComponent<bag_item>().this_item = this_playerscript.accessorys[accessory_id];
                    GameObject.Find("背包当前武器配件").transform.GetChild(1).gameObject.GetComponent<bag_item>().item_image.sprite = this_playerscript.accessorys[accessory_id].item_image;
                    GameObject.Find("背包当前武器配件").transform.GetChild(1).gameObject.GetComponent<bag_item>().item_image.color = new Color(1f, 1f, 1f, 1f);
                }
                else if (GameObject.Find("arm").GetComponent<arm>().accessory2 == 0)
                {
                    GameObject.Find("arm").GetComponent<arm>().accessory2 = accessory_id;
                    GameObject.Find("背包当前武器配件").transform.GetChild(2).gameObject.GetComponent<bag_item>().this_item = this_playerscript.accessorys[accessory_id];
                    GameObject.Find("背包当前武器配件").transform.GetChild(2).gameObject.GetComponent<bag_item>().item_image.sprite = this_playerscript.accessorys[accessory_id].item_image;
                    GameObject.Find("背包当前武器配件").transform.GetChild(2).gameObject.GetComponent<bag_item>().item_image.color = new Color(1f, 1f, 1f, 1f);
                }

            }
            else
            {
                datatransf_script.global_tips_display("只能装备两个配件");
            }
        }
    }

    //双击，配件移出武器
    public void remove_accessory()
    {
        // Reverses exactly what add_accessory added for this id, so equipping and removing leave
        // the weapon stats where they started.
        int accessory_id = this_item.id;
        gameobjects.armzengyi arm_zengyi = GameObject.Find("arm").GetComponent<arm>().this_zengyi;

        switch (accessory_id)
        {
            //CD减少
            case 1:
                arm_zengyi.ballspeed = arm_zengyi.ballspeed - 0.1f;
                break;
            //攻击减速强度
            case 2:
                arm_zengyi.poison = arm_zengyi.poison - 1;
                break;
            //武器攻击力
            case 3:
                arm_zengyi.attack = arm_zengyi.attack - 0.1f;
                break;
            //武器攻击速度
            case 4:
                arm_zengyi.attackspeed = arm_zengyi.attackspeed - 0.1f;
                break;
            //增加武器暴击概率
            case 6:
                GameObject.Find("arm").GetComponent<arm>().crit_probability -= 0.05f;
                break;
            //吸血
            case 7:
                arm_zengyi.get_blood -= 0.03f;
                break;




        }

        


        // The button empties first. The weapon slot matching accessory_index is then freed, and
        // one of this accessory goes back into the player's bag.
        this_item = null;
        item_image.color = new Color(1f, 1f, 1f, 0f);
        if (accessory_index == 1)
        {
            GameObject.Find("arm").GetComponent<arm>().accessory1 = 0;

        }
        if (accessory_index == 2)
        {
            GameObject.Find("arm").GetComponent<arm>().accessory2 = 0;

        }

        bag.add_item_to_bag(this_playerscript.real_bag.bag_item, 1, this_playerscript.accessorys[accessory_id]);


    }

    //按下展示物体的名称

    public override void OnPointerDown(PointerEventData eventData)
    {
        if (this_item != null)
        {
            // Empty bag stacks show nothing, but equipped slots 1 and 2 still show their
            // accessory.
            if (this_item.num > 0 || accessory_index == 1 || accessory_index == 2)
            {
                display_name_info(this_item);
            }
        }
        if (this_armobject != null)
        {
            display_name_info(this_armobject);
        }
    }

    public static void display_name_info(item shown_item)
    {
        GameObject.Find("介绍名称").GetComponent<Text>().text = shown_item.name;
        GameObject.Find("介绍名称").GetComponent<Text>().color = gameobjects.rank_color.get_rank_color(shown_item.item_rank);
        GameObject.Find("介绍").GetComponent<Text>().text = shown_item.infomation;
        // Items of type no_point_prop also append their current count to the description.
        if (shown_item.itemtype == item_type.no_point_prop)
        {

            GameObject.Find("介绍").GetComponent<Text>().text += "当前数量:" + ((no_point_prop)shown_item).now_count;


        }

        // Anything but de_prop becomes now_click_item and shows the sell button and price, while
        // de_prop hides both and clears the selection.
        if (shown_item.itemtype != item_type.de_prop)
        {
            if (shown_item != null)
            {
                //显示出出售选项
                GameObject.Find("player").GetComponent<player_s>().salt_button.SetActive(true);
                GameObject.Find("player").GetComponent<player_s>().item_price.SetActive(true);
                now_click_item = shown_item;
                int now_price = now_click_item.price;
                Image ten = GameObject.Find("player").GetComponent<player_s>().item_price.transform.GetChild(0).GetComponent<Image>();
                Image single = GameObject.Find("player").GetComponent<player_s>().item_price.transform.GetChild(1).GetComponent<Image>();
                // The price is split into digit sprites. For example, 7 gives tens 0 and ones 7,
                // and 23 gives tens 2 and ones 3 (23 - 20).
                if (now_price - 10 < 0)
                {
                    ten.sprite = GameObject.Find("player").GetComponent<player_s>().blod_numbers[0];
                    single.sprite = GameObject.Find("player").GetComponent<player_s>().blod_numbers[now_price];
                }
                else
                {
                    ten.sprite = GameObject.Find("player").GetComponent<player_s>().blod_numbers[now_price / 10];
                    single.sprite = GameObject.Find("player").GetComponent<player_s>().blod_numbers[now_price - now_price / 10 * 10];
                }
            }
            else
            {
                //隐藏出出售选项
                GameObject.Find("player").GetComponent<player_s>().salt_button.SetActive(false);
                GameObject.Find("player").GetComponent<player_s>().item_price.SetActive(false);
                now_click_item = null;
            }
        }
        else
        {
            //隐藏出出售选项
            GameObject.Find("player").GetComponent<player_s>().salt_button.SetActive(false);
            GameObject.Find("player").GetComponent<player_s>().item_price.SetActive(false);
            now_click_item = null;
        }


    }

    public static void display_name_info(arm_object shown_arm)
    {
        // Clearing the selection and hiding the sell options keeps the sell button from pointing
        // at an item pressed earlier.
        now_click_item = null;
        //隐藏出出售选项
        GameObject.Find("player").GetComponent<player_s>().salt_button.SetActive(false);
        GameObject.Find("player").GetComponent<player_s>().item_price.SetActive(false);

        GameObject.Find("介绍名称").GetComponent<Text>().text = shown_arm.name;
        GameObject.Find("介绍名称").GetComponent<Text>().color = gameobjects.rank_color.get_rank_color(shown_arm.rank);
        GameObject.Find("介绍").GetComponent<Text>().text = shown_arm.infomation;

    }

    private void display_num()
    {
        int now = this_item.num;

        // Counts below 10 hide the tens image and show only the ones digit. For example, 14 gives
        // tens 1 and ones 4 (14 - 10).
        if (now - 10 < 0)
        {
            shi_num.color = new Color(1f, 1f, 1f, 0f);
            ge_num.sprite = this_playerscript.blod_numbers[now];
        }
        else
        {
            // The tens digit shows again as the ones digit does.
            shi_num.color = ge_num.color;
            shi_num.sprite = this_playerscript.blod_numbers[now / 10];
            ge_num.sprite = this_playerscript.blod_numbers[now - now / 10 * 10];
        }
    }
}
