/*
 * Crafting material item; its constructor defaults itemtype to making and making_type to none.
 */
using UnityEngine;

[CreateAssetMenu(fileName ="新材料",menuName ="自定义/新物品/新材料")]
public class making : item
{
    public gameobjects.making_types making_type;

    public making()
    {
        itemtype = item_type.making;
        making_type = gameobjects.making_types.none;
    }
}
