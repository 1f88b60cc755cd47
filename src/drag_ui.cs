/*
 * Lets the user drag this UI element's parent by the mouse. The parent's position is shifted by
 * however far the mouse has moved since the drag began.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[AddComponentMenu("mycomponent/drag_ui")]
public class drag_ui : MonoBehaviour,IDragHandler, IBeginDragHandler
{
    private Vector3 first_mouse_position;
    private Vector3 first_position;
    public void OnDrag(PointerEventData e)
    {
        // For example, a start at (100,100) with the mouse moved by (+20,−5) puts the parent at
        // (120,95).
        transform.parent.position = first_position-(first_mouse_position-Input.mousePosition);
    }
    public void OnBeginDrag(PointerEventData e)
    {
        first_mouse_position = Input.mousePosition;
        first_position = transform.parent.position;
    }
}
