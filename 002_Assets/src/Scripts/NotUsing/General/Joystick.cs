/*
 * Turns a drag on this UI element into a floating thumbstick. The base and knob jump to where the
 * drag begins, and the knob then follows the finger within a radius. axis holds the knob offset
 * divided by that radius. While touched, Update reads the first joystick listed in
 * MobileController and, outside Home-scene, feeds it to the UserAnimator Forward and Turn floats
 * or to CameraTouchMoveControl.Drag, depending on ShakeMyHead.isGameContents. A CanvasGroup fades
 * between 0.3 alpha at rest and 1 while touched.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
public class Joystick : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
    Transform joystick, stick;
    Vector3 startPosition = Vector3.zero, deltaPosition = Vector3.zero;

    /// <summary>
    /// SetupBase replaces radius in Start with a value computed from the base image size and canvas
    /// scale.
    /// </summary>
    float radius = 58, reverseradius = 1f / 58;
    [Header ("Joystick Settings")]
    [Range (0f, 1f)]
    public float radiusScale = 0.9f;
    public float fadeInSpeed = 25f;
    public float fadeOutSpeed = 1f;
    [HideInInspector]
    public bool touched = false;
    [HideInInspector]
    public Vector2 axis = Vector2.zero;
    private void OnEnable () {
        Reset ();
    }
    public CanvasGroup JoysticCanvasGroup;
    private bool SceneisViewer = false;

    public Animator UserAnimator;
    private float h, v;
    public CharacterController controller;
    private Vector3 moveDirection;

    public MobileController MobileController;
    public ShakeMyHead ShakeMyHead;
    public CameraTouchMoveControl CameraTouchMoveControl;
    void Start () {
        SceneisViewer = UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name.Equals ("Viewer-Scene");
        SetupBase ();
    }
    Vector3 delta_h = new Vector3(0f, 1f, 0f), delta_v = new Vector3(1f, 0f, 0f);

    public void OnBeginDrag (PointerEventData data) {
        // A drag that begins while another is still active is ignored until that one ends.
        if (touched)
            return;
        else
            touched = true;

        if (!UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name.Equals ("Home-scene")) {
            if (ShakeMyHead.isGameContents)
            {
                ShakeMyHead.isMovingJoystick = true;
            }
        }

        // The fades are started by name so that StopCoroutine by name can halt a fade still
        // running from the previous touch; otherwise both would change alpha at once.
        StopCoroutine ("FadeOut");
        StartCoroutine ("FadeIn");
        startPosition = (Vector3) data.position;
        joystick.position = (Vector3) data.position;
        stick.position = (Vector3) data.position;
    }
    public void OnDrag (PointerEventData data) {
        if (!touched) return;
        // The offset is clamped to radius, so each axis component stays within -1 to 1. With
        // radius 135, a finger 270 px to the right gives delta (135,0) and axis (1,0), while 27 px
        // gives axis (0.2,0).
        deltaPosition = Vector3.ClampMagnitude (new Vector3 (data.position.x, data.position.y, 0f) - startPosition, radius);
        stick.position = startPosition + deltaPosition;
        axis = new Vector2 (deltaPosition.x / radius, deltaPosition.y / radius);
    }
    public void Update () {
        if (touched)
        {
            // Reads the axis of the first joystick in MobileController, not this instance's axis
            // field.
            h = MobileController.joysticks[0].axis.x;
            v = MobileController.joysticks[0].axis.y;

            if (!UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Home-scene"))
            {
                if (ShakeMyHead.isGameContents)
                {
                    UserAnimator.SetFloat("Forward", v);
                    UserAnimator.SetFloat("Turn", h);
                }
                else
                {
                    // Outside game contents the stick drives the camera, with v negated as Drag's
                    // first argument.
                    CameraTouchMoveControl.Drag(-v, h);
                }
            }
        }
    }

    public void OnEndDrag (PointerEventData data) {
        if (!touched)
            return;
        else
            touched = false;

        if (!UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Home-scene"))
        {
            if (ShakeMyHead.isGameContents)
            {
                ShakeMyHead.isMovingJoystick = false;
            }
        }

        StopCoroutine ("FadeIn");
        StartCoroutine ("FadeOut");
        // The knob snaps back to the drag origin and axis is zeroed, so readers see no input after
        // release.
        stick.position = startPosition;
        axis = Vector2.zero;
        
        // In Viewer-Scene the animator values are left as they were on release.
        if (!SceneisViewer)
        {
            UserAnimator.SetFloat("Forward", 0);
            UserAnimator.SetFloat("Turn", 0);
        }
    }
    private void OnDisable () {
        Reset ();
    }
    private void SetupBase () {
        Transform current = transform;
        // Child 0 is the base and child 1 the knob, so the hierarchy must keep that order and have
        // a parent with a Canvas.
        joystick = current.GetChild (0);
        stick = current.GetChild (1);
        JoysticCanvasGroup.alpha = 0.3f;
        // Half the base height in canvas units, converted to screen pixels by the canvas
        // scaleFactor, then scaled by localScale.y and radiusScale. For example, height 200,
        // scaleFactor 1.5, scale 1 and radiusScale 0.9 give 100 × 1.5 × 0.9 = 135 px.
        radius = joystick.GetComponent<RectTransform> ().sizeDelta.y * 0.5f * current.parent.GetComponent<Canvas> ().scaleFactor * transform.localScale.y * radiusScale;
    }
    private void Reset () {
        touched = false;
        axis = Vector2.zero;
    }
    IEnumerator FadeIn () {
        while (!JoysticCanvasGroup.alpha.Equals (1f)) {
            // Steps of 0.05 every 0.02 s take about 14 steps, or 0.28 s, to go from 0.3 to 1.
            JoysticCanvasGroup.alpha += 0.05f;
            yield return new WaitForSeconds (0.02f);
        }
    }
    IEnumerator FadeOut () {
        // Fades back to the resting 0.3 set in SetupBase.
        while (JoysticCanvasGroup.alpha > 0.3f) {
            JoysticCanvasGroup.alpha -= 0.05f;
            yield return new WaitForSeconds (0.02f);
        }   
    }
}
