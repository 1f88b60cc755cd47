/*
 * Abstract base for every item asset, holding shared identity, price, count and description
 * fields, plus a helper that turns an item's type into a bracketed Chinese label for display.
 */
using UnityEngine;
using gameobjects;


public abstract class item:ScriptableObject//定义所有物品的超类，使用抽象类
{
    public int id;
    public Sprite item_image;
    public ranks item_rank;
    public item_type itemtype;
    public string itemname;
    public int price;
    public int num;
    [TextArea]
    public string infomation;

    public static string get_item_type_str(item i)
    {
        // A type matched by no case below gets no label.
        string str = "";
        switch (i.itemtype)
        {
            case item_type.accessory:
                str += "(配件)";
                break;
            case item_type.de_prop:
                str += "(被动道具)";
                break;
            case item_type.prop:
                str += "(法宝)";
                break;
            case item_type.no_point_prop:
                str += "(灵器)";
                break;
            case item_type.making:
                str += "(材料)";
                break;
        }
        return str;
    }
}
