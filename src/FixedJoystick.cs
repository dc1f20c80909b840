/*
 * Keeps the joystick centre fixed at the background's screen position. The pointer's offset is
 * divided by half the background width, capped at unit length, and the handle is moved to match.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FixedJoystick : Joystick
{
    Vector2 joystickPosition = Vector2.zero;
    Camera cam = new Camera();

    private void Start()
    {
        joystickPosition = RectTransformUtility.WorldToScreenPoint(cam, background.position);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        Vector2 direction = eventData.position - joystickPosition;
        // For a 200-wide background the radius is 100: an offset of (50,0) gives (0.5,0), and
        // (300,0) gives (1,0).
        inputVector = (direction.magnitude > background.sizeDelta.x / 2f) ? direction.normalized : direction / (background.sizeDelta.x / 2f);
        ClampJoystick();
        handle.anchoredPosition = (inputVector * background.sizeDelta.x / 2f) * handleLimit;
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        inputVector = Vector2.zero;
        handle.anchoredPosition = Vector2.zero;
    }

    private void Update()
    {
        // Releasing the mouse anywhere recentres the handle, even if OnPointerUp did not fire on
        // this control.
        if (Input.GetMouseButtonUp(0))
        {
            if (handle.anchoredPosition.x != 0)
            {
                inputVector = Vector2.zero;
                handle.anchoredPosition = Vector2.zero;
            }
        }
    }
}
