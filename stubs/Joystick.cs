// Stand-in for the on-screen joystick package's base class (outside code), with only what
// FixedJoystick and CarManager use, written from those callers.
using UnityEngine;
using UnityEngine.EventSystems;

public abstract class Joystick : MonoBehaviour
{
    public float handleLimit = 1f;
    public RectTransform background;
    public RectTransform handle;
    protected Vector2 inputVector = Vector2.zero;

    public float Horizontal => inputVector.x;
    public float Vertical => inputVector.y;

    public abstract void OnDrag(PointerEventData eventData);
    public abstract void OnPointerDown(PointerEventData eventData);
    public abstract void OnPointerUp(PointerEventData eventData);

    // Keeps the input within unit length.
    protected void ClampJoystick()
    {
        if (inputVector.magnitude > 1f)
        {
            inputVector = inputVector.normalized;
        }
    }
}
