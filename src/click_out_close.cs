/*
 * Hides its own GameObject when the left mouse button is pressed while the pointer is not over it,
 * tracking hover through the pointer enter and exit events.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

[AddComponentMenu("mycomponent/click_out_close")]
public class click_out_close : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler{
    /// <summary>
    /// Starts false, so a click before the pointer first enters closes the object.
    /// </summary>
    private bool mouse_at_this=false;
    public void OnPointerEnter(PointerEventData eventData){
        mouse_at_this=true;
    }
    public void OnPointerExit(PointerEventData eventData){
        mouse_at_this=false;
    }
    private void Update() {
        Debug.Log(mouse_at_this);
        if(Input.GetMouseButtonDown(0)){
            if(!mouse_at_this){//点击界面外
                gameObject.SetActive(false);
            }
        }
    }
}
