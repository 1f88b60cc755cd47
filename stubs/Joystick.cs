// Stand-in for the Joystick Pack (Joystick, VariableJoystick): a small working replacement. A
// pointer press and drag on the joystick's object turns into Horizontal, Vertical and Direction,
// each -1..1; letting go returns them to 0. The game's FloatingJoystick, DynamicJoystick and
// FixedJoystick derive from Joystick.
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float handleRange = 1;
    public float deadZone = 0;
    [SerializeField] protected RectTransform background;
    [SerializeField] private RectTransform handle;
    private Vector2 input = Vector2.zero;

    public float Horizontal { get { return input.x; } }
    public float Vertical { get { return input.y; } }
    public Vector2 Direction { get { return new Vector2(Horizontal, Vertical); } }

    protected virtual void Start()
    {
        if (handle != null) handle.anchoredPosition = Vector2.zero;
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    /// <summary>The pointer's offset from the background's centre, in background radii.</summary>
    public void OnDrag(PointerEventData eventData)
    {
        Vector2 radius = background.sizeDelta / 2;
        Vector2 offset = eventData.position - (Vector2)background.position;
        input = new Vector2(offset.x / radius.x, offset.y / radius.y);
        HandleInput(input.magnitude, input.normalized, radius, null);
        if (handle != null) handle.anchoredPosition = input * radius * handleRange;
    }

    protected virtual void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude > deadZone)
        {
            if (magnitude > 1)
                input = normalised;
        }
        else
            input = Vector2.zero;
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        input = Vector2.zero;
        if (handle != null) handle.anchoredPosition = Vector2.zero;
    }

    /// <summary>A screen point in the joystick's own space (its object is the background's parent).</summary>
    protected Vector2 ScreenPointToAnchoredPosition(Vector2 screenPosition)
    {
        return screenPosition - (Vector2)transform.position;
    }
}

public class VariableJoystick : Joystick
{
}
