/*
 * Component that only holds a font reference set in the Inspector.
 */
using UnityEngine;

[AddComponentMenu("mycomponent/asset_package")]
public class asset_package : MonoBehaviour
{
    //系统字体
    public Font system_font;
}
