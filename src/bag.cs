/*
 * Bag asset holding an item list; adding stores each item object once and keeps its count on the
 * item itself.
 */
using System.Collections.Generic;
using UnityEngine;
using gameobjects;
using System;

[CreateAssetMenu(fileName ="新背包",menuName ="自定义/新背包")]
public class bag : ScriptableObject
{
    public List<item> bag_item = new List<item>();

    public static void add_item_to_bag(List<item> this_bag_items, int this_num, item this_item)
    {
        if (this_bag_items.Contains(this_item))
        {
            this_item.num += this_num;
        }
        else
        {
            this_bag_items.Add(this_item);
            this_item.num += this_num;
        }
        // Prop items are set back to a count of 1.
        if (this_item.itemtype==item_type.prop)
        {
            this_item.num = 1;
        }
    }
}
