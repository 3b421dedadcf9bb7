/*
 * Converts pointer movement over this element into a smoothed per-frame axis and detects taps.
 * While the pointer is pressed, Update scales the stored event's movement delta by sensitivity
 * into prAxis and eases axis toward it. A release within pickThreshold pixels of the press point
 * raises pick, which Update holds until its second run before clearing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class Touchpad : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    void OnEnable ()
    {
        Reset ();
    }
    private PointerEventData eventData;
    private Vector3 startPosition;
    [Header ("Touchpad Settings")]
    [HideInInspector]
    public float sensitivity = 25f;
    [HideInInspector]
    public float pickThreshold = 10f;
    [HideInInspector]
    public float smoothing = 0.5f;
    [HideInInspector]
    private bool touched, pick;
    private bool isPicked;
    [HideInInspector]
    public Vector2 axis = Vector2.zero;
    private Vector2 prAxis = Vector2.zero;
    [HideInInspector]
    public Vector3 touchPosition = Vector3.zero;
    public void OnPointerDown (PointerEventData data)
    {
        if (touched)
            return;
        else
            touched = true;

        eventData = data;
        startPosition = (Vector3) data.position;
        touchPosition = (Vector3) data.position;
    }
    void Update ()
    {
        if (pick)
        {
            // The first Update after a tap sets isPicked and the next clears both flags, so pick
            // stays readable from one Update to the next.
            if (isPicked)
            {
                pick = false;
                isPicked = false;
            }
            else
            {
                isPicked = true;
            }
        }
        // The Lerp runs before prAxis is refreshed, so axis trails by a frame. With smoothing 0.5
        // and prAxis (10,0), axis goes 0, 5, 7.5.
        axis = Vector2.Lerp (axis, prAxis, smoothing);
        if (touched)
        {
            prAxis = new Vector2 (eventData.delta.x, eventData.delta.y) * sensitivity;
            touchPosition = (Vector3) eventData.position;
        }
    }
    public void OnPointerUp (PointerEventData data)
    {
        if (!touched)
            return;
        else
            touched = false;

        prAxis = Vector2.zero;
        // Distance is measured in screen pixels, so a 6 px slip with threshold 10 still counts as
        // a tap.
        if ((startPosition - new Vector3 (data.position.x, data.position.y, 0)).magnitude <= pickThreshold)
            pick = true;
    }
    private void OnDisable ()
    {
        Reset ();
    }
    private void Reset ()
    {
        touched = false;
        pick = false;
        isPicked = false;
        axis = Vector2.zero;
        prAxis = Vector2.zero;
    }
}
