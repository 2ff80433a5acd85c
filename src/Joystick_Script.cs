using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Screen-space pixel limits the knob's inset is clamped to. Awake fills them, and only for
/// non-touchpad sticks.
/// </summary>
[System.Serializable]
public class Boundary
{
    public Vector2 min = Vector2.zero;
    public Vector2 max = Vector2.zero;
}

[RequireComponent(typeof(GUITexture))]
public class Joystick_Script : MonoBehaviour
{
    public bool touchPad;
    public bool fadeGUI;
    public bool normalize;
    public Vector2 deadZone = Vector2.zero;
    /// <summary>
    /// Starts at -1. Update resets it to 0 whenever the tap window has run out.
    /// </summary>
    public int tapCount = -1;
    //Exclude the finger we're using for this joystick from being used on joysticks already onscreen.
    public int latchedFinger { set { if (lastFingerId == value) Restart(); } }
    private static string joysticksTag = "joystick";
    //Time allowed between taps on PC or mobile to increment tap counter; default to .3sec
    private static float tapTimeDelta = .3f;

    /// <summary>
    /// Rethrowing keeps the missing-tag error visible rather than leaving an untagged joystick that
    /// the scan in Awake would never find.
    /// </summary>
    private void Reset()
    {
        //Set to the Tag "joystick" including checking to make sure it exists in the Tag Manager.
        try { gameObject.tag = joysticksTag; }
        catch (Exception) {
            Debug.LogError("The \"" + joysticksTag + "\" tag has not yet been defined in the Tag Manager.");
            throw;
        }
    }
    //Quick setup deadzone for both directions.
    private void Start()
    {
        // Overrides any Inspector value, so under 0.2 of full deflection on either axis reads as
        // zero.
        deadZone = new Vector2(.2f, .2f);
    }
    public bool isFingerDown
    {
        get
        {
            // lastFingerId is -1 exactly when no finger is latched.
            return !(lastFingerId == -1);
        }
    }

    private Rect touchZone;
    private int lastFingerId = -1;
    private float tapTimeWindow; //how much time there is left for a tap to occur
    private Vector2 fingerDownPos;
    private float firstDeltaTime;

    private GUITexture gui;
    private Rect defaultRect;
    private Boundary guiBoundary = new Boundary(); //sets up the joypad so it wont leave the screen
    private Vector2 guiTouchOffset;
    private Vector2 guiCenter;

    //New array to hold location of all joysticks currently included in scene.
    private static List<Joystick_Script> joysticks;
    //Flag to initialize joysticks array once a scene; OnDestroy clears it for the next scene's joysticks.
    private static bool enumeratedJoysticks = false;

    void Awake()
    {
        gui = GetComponent<GUITexture>();

        if (gui.texture == null)
        {
            Debug.LogError("Joystick object requires a valid texture!");
            gameObject.SetActive(false);
            return;
        }

        // Only the first joystick to wake in a scene runs the scan. FindGameObjectsWithTag also returns
        // tagged joysticks that are not yet awake.
        if (!enumeratedJoysticks)
        {
            try
            {
                GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(joysticksTag);
                joysticks = new List<Joystick_Script>(gameObjects.Length);
                //Assign each element found.
                foreach (GameObject go in gameObjects)
                {
                    Joystick_Script js = go.GetComponent<Joystick_Script>();
                    // Every object carrying the tag must also carry this component, or the scan
                    // fails and the error is rethrown.
                    if (js == null) { throw new NullReferenceException("Joystick gameObject found without a suitable Joystick component."); }
                    joysticks.Add(js);
                }
                //We only want to do this once upon first call, rather than with the Start function which happens per prefab.
                enumeratedJoysticks = true;
            }
            catch (Exception ex)
            {
                Debug.LogError("Error collecting Joystick objects: " + ex.Message);
                throw;
            }
        }

        // The transform position is a screen fraction folded into the pixel inset; x 0.1 on a
        // 1000px screen adds 100px. The transform is then zeroed so it does not offset the texture
        // twice.
        defaultRect = gui.pixelInset;
        defaultRect.x += transform.position.x * Screen.width;
        defaultRect.y += transform.position.y * Screen.height;

        transform.position = new Vector3(0, 0, transform.position.z);

        if (touchPad)
        {
            //This object's 'Rect' is used to determine the size of the input area, but the rect is never drawn
            touchZone = defaultRect;
        }
        else
        {
            // Half the rect size is the unit that turns knob travel into a -1..1 value.
            guiTouchOffset.x = defaultRect.width * 0.5f; //Calculate the center, used to reset the GUI with a delta of 0,0,0
            guiTouchOffset.y = defaultRect.height * 0.5f;

            guiCenter.x = defaultRect.x + guiTouchOffset.x; //store the default location/center of the object
            guiCenter.y = defaultRect.y + guiTouchOffset.y;

            // The knob may travel half its width or height either side of rest, which bounds
            // position to -1..1 per axis.
            guiBoundary.min.x = defaultRect.x - guiTouchOffset.x; //Boundary = same as the 'Input area' for a pad.
            guiBoundary.max.x = defaultRect.x + guiTouchOffset.x;
            guiBoundary.min.y = defaultRect.y - guiTouchOffset.y;
            guiBoundary.max.y = defaultRect.y + guiTouchOffset.y;
        }
    }
    void OnDestroy()
    {
        enumeratedJoysticks = false;
    }
    //New function implements official "disabled" state for a GameObject without modifying Active state to allow operation in the Editor.
    public void Enable() {
        this.enabled = true;
    }
    //Same as above, but jooystick will deactovate and Update additions of assets will have no effect.
    public void Disable() {
        this.enabled = false;
    }
    public void Restart()
    {
        gui.pixelInset = defaultRect;
        lastFingerId = -1;
        position = Vector2.zero;
        fingerDownPos = Vector2.zero;

        if (touchPad && fadeGUI)
        {
            // Dims an idle touchpad. A touch raises alpha to 0.15.
            gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, 0.025f);
        }
    }

    public Vector2 position
    {
        get;
        private set;
    }

    void Update()
    {

        int count = Input.touchCount;

        // Further taps count only while this window is open. Once it expires, tapCount drops to 0.
        if (tapTimeWindow > 0)
        {
            tapTimeWindow -= Time.deltaTime;
        }
        else
        {
            tapCount = 0;
        }

        // With no touches at all, the latched finger is released and position returns to zero.
        if (count == 0)
            Restart();
        else
        {
            for (int i = 0; i < count; i++)
            {
                Touch touch = Input.GetTouch(i);
                // Shifts the touch point so the knob's centre, not its corner, follows the finger.
                Vector2 guiTouchPos = touch.position - guiTouchOffset;

                bool shouldLatchFinger = false;
                if (touchPad && touchZone.Contains(touch.position)) {
                    shouldLatchFinger = true;
                }
                else if (gui.HitTest(touch.position)) {
                    shouldLatchFinger = true;
                }

                if (shouldLatchFinger)
                {
                    // Latches a finger landing on this control. Later frames with the same finger
                    // skip this block.
                    if (lastFingerId == -1 || lastFingerId != touch.fingerId) {
                        if (touchPad) {
                            if (fadeGUI)
                                gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, 0.15f);

                            lastFingerId = touch.fingerId;
                            fingerDownPos = touch.position;
                        }

                        lastFingerId = touch.fingerId;
                        //If we have a window of time designated in tapTimeWindow that another tap is still valid, increment the tapcounter
                        if (tapTimeWindow > 0) {
                            tapCount++;
                        } else {
                            tapCount = 1;
                            tapTimeWindow = tapTimeDelta;
                        }

                        //This is guaranteed to only have one instance per finger (and not count old touches)
                        //Exclude the current lastFingerID from the setter because we want to restart other joysticks
                        foreach (Joystick_Script js in joysticks) {
                            if (js == this){}else {
                                // Makes every other joystick drop this finger, so one finger
                                // drives only one control.
                                js.latchedFinger = touch.fingerId;
                            }
                        }

                    }
                }

                // Only the latched finger moves this control; other touches in the loop pass
                // through.
                if (lastFingerId == touch.fingerId)
                {
                    //Ensure the highest level tap count registered at any point during a multi-touch has priority in tapCount.
                    if (touch.tapCount > tapCount)
                        tapCount = touch.tapCount;

                    if (touchPad)
                    {
                        // Offset from the press point in half-zone units, clamped to -1..1. With a
                        // zone 200px wide, a finger 50px right of the start gives 0.5.
                        position = new Vector2(Mathf.Clamp((touch.position.x - fingerDownPos.x) / (touchZone.width / 2), -1, 1), Mathf.Clamp((touch.position.y - fingerDownPos.y) / (touchZone.height / 2), -1, 1));
                    }
                    else
                    {
                        gui.pixelInset = new Rect(Mathf.Clamp(guiTouchPos.x, guiBoundary.min.x, guiBoundary.max.x), Mathf.Clamp(guiTouchPos.y, guiBoundary.min.y, guiBoundary.max.y), gui.pixelInset.width, gui.pixelInset.height);
                    }

                    // Released on lift or cancel. The next touch on the control latches afresh.
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                        Restart();
                }
            }
        }

        // Knob sticks read position back from the clamped inset. An inset 40px right of centre
        // with a half-width of 50 gives 0.8.
        if (!touchPad)
        {
            //Find the distance of our inset from the center and divide by the offset to find a normalized position (-1:1,-1:1)
            position = new Vector2((gui.pixelInset.x + guiTouchOffset.x - guiCenter.x) / guiTouchOffset.x, (gui.pixelInset.y + guiTouchOffset.y - guiCenter.y) / guiTouchOffset.y);
        }


        // Inside the dead zone the axis is zero. With normalize on, the rest is rescaled to start
        // at 0: 0.6 with a 0.2 dead zone becomes (0.6-0.2)/0.8 = 0.5.
        if (Mathf.Abs(position.x) < deadZone.x)
            position = new Vector2(0, position.y);
        else if (normalize)
            position = new Vector2((Mathf.Sign(position.x) * (Mathf.Abs(position.x) - deadZone.x)) / (1 - deadZone.x), position.y);


        // Same rule for the vertical axis.
        if (Mathf.Abs(position.y) < deadZone.y)
            position = new Vector2(position.x, 0);
        else if (normalize)
            position = new Vector2(position.x, (Mathf.Sign(position.y) * (Mathf.Abs(position.y) - deadZone.y)) / (1 - deadZone.y));

    } // Update

} // Script
