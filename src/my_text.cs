/*
 * A Text whose Start sets its font to the system_font of the required asset_package component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[RequireComponent (typeof (asset_package))]
[AddComponentMenu("mycomponent/my_text")]
public class my_text : Text{
    protected override void Start(){
        font=GetComponent<asset_package>().system_font;
    }
}
