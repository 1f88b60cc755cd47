/*
 * Asset-menu item type whose constructor always tags it as an accessory.
 */
using UnityEngine;

[CreateAssetMenu(fileName ="新配件",menuName ="自定义/新物品/新配件")]
public class accessory : item
{
    public accessory()
    {
        itemtype = item_type.accessory;
    }
}
