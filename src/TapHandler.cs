/*
 * Gives other scripts one touch API on desktop and mobile. On the Windows editor, Windows player
 * and macOS editor, Update turns mouse buttons 0 and 1 into a single synthetic touch held in
 * shared static state. GetTouch returns that touch for any ID, and TouchCount reports one touch
 * only on frames where a button goes down, stays down or comes up. On iOS and Android both read
 * Unity's input directly, with the movement delta rescaled to the current frame time. Other
 * platforms report no touches and a zeroed touch.
 */
using UnityEngine;


/// <summary>
/// This class handles generic tap/click events
/// </summary>
public class TapHandler : MonoBehaviour {

    #region -- macros --

    /// <summary>
    /// Touch data in the same shape as Unity's touch; on desktop it is filled from the mouse.
    /// </summary>
    public struct Touch {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public float deltaTime;
        /// <summary>
        /// Stays zero on desktop, since only Reset and the default value set it there.
        /// </summary>
        public int tapCount;
        public TouchPhase phase;

        /// <summary>
        /// Releases the touch: zero position, delta and tap count, the Ended phase, and deltaTime
        /// set to the current frame time.
        /// </summary>
        public void Reset() {
            fingerId = 0;
            position = Vector2.zero;
            deltaPosition = Vector2.zero;
            deltaTime = Time.deltaTime;
            tapCount = 0;
            phase = TouchPhase.Ended;
        }

        /// <summary>
        /// Copies every field as is; callers rescale deltaPosition afterwards.
        /// </summary>
        public void Copy(UnityEngine.Touch touch) {
            fingerId = touch.fingerId;
            position = touch.position;
            deltaPosition = touch.deltaPosition;
            deltaTime = touch.deltaTime;
            tapCount = touch.tapCount;
            phase = touch.phase;
        }
    }

    #endregion -- macros --

    #region -- variables --

    // === TOUCH RELATED ===

    static Vector2 s_oldPosition = Vector2.zero;
    /// <summary>
    /// True only on frames where a mouse button was pressed, held or released; cleared at the start
    /// of each desktop Update.
    /// </summary>
    static bool s_isTapped = false;
    /// <summary>
    /// Being a struct, GetTouch hands out a copy, so changes to the returned value never reach this
    /// field.
    /// </summary>
    static Touch s_touch = new Touch();

    #endregion -- variables --

    #region -- static functions --

    /// <summary>
    /// Gets Touch based on the touch Id. This is basically the version of Input.GetTouch() in Unity.
    /// </summary>
    /// <param name="touchId">Touch identifier.</param>
    public static Touch GetTouch(int touchId) {
        Touch res = new Touch();
        switch (Application.platform) {
            // The goto chain gives the Windows editor, Windows player and macOS editor one branch;
            // the macOS player and other platforms take default.
            case RuntimePlatform.WindowsEditor: goto case RuntimePlatform.WindowsPlayer;
            case RuntimePlatform.WindowsPlayer: goto case RuntimePlatform.OSXEditor;
            case RuntimePlatform.OSXEditor:
                // touchId is ignored, since the mouse drives a single touch.
                return s_touch;

            case RuntimePlatform.IPhonePlayer: goto case RuntimePlatform.Android;
            case RuntimePlatform.Android:
                res.Copy(Input.GetTouch(touchId));
                if (res.deltaTime != 0.0f) {
                    // Rescales movement from the touch's own sample interval to this frame: 10
                    // pixels over 0.008 s with a 0.016 s frame becomes 20 pixels; a zero interval
                    // is skipped to avoid dividing by zero.
                    res.deltaPosition *= Time.deltaTime / res.deltaTime;
                }
                return res;

            default: return res;
        }
    }

    /// <summary>
    /// Counts the touches happening in the screen. This is basically the version of Input.touchCount in Unity.
    /// </summary>
    /// <value>The touch count.</value>
    public static int TouchCount {
        get {
            switch (Application.platform) {
                case RuntimePlatform.WindowsEditor: goto case RuntimePlatform.WindowsPlayer;
                case RuntimePlatform.WindowsPlayer: goto case RuntimePlatform.OSXEditor;
                case RuntimePlatform.OSXEditor: {
                        // The release frame counts too, so readers can see the Ended phase it
                        // produces.
                        return s_isTapped ? 1 : 0;
                    }

                case RuntimePlatform.IPhonePlayer: goto case RuntimePlatform.Android;
                case RuntimePlatform.Android: {
                        return Input.touchCount;
                    }

                default: return 0;
            }
        }
    }

    #endregion -- static functions --

    #region -- procedures --

    void Start() {
        switch (Application.platform) {
            case RuntimePlatform.WindowsEditor: goto case RuntimePlatform.WindowsPlayer;
            case RuntimePlatform.WindowsPlayer: goto case RuntimePlatform.OSXEditor;
            case RuntimePlatform.OSXEditor: {
                    // Starts the synthetic touch as released and placed at the pointer.
                    s_touch.Reset();
                    s_oldPosition = Input.mousePosition;
                    s_touch.position = Input.mousePosition;
                    break;
                }

            case RuntimePlatform.IPhonePlayer: goto case RuntimePlatform.Android;
            case RuntimePlatform.Android: {
                    break;
                }

            default: break;
        }
    }

    void Update() {
        switch (Application.platform) {
            case RuntimePlatform.WindowsEditor: goto case RuntimePlatform.WindowsPlayer;
            case RuntimePlatform.WindowsPlayer: goto case RuntimePlatform.OSXEditor;
            case RuntimePlatform.OSXEditor: {
                    // == MAKE SURE THESE ARE RESET FIRST ==
                    s_isTapped = false;
                    // Outside the window the touch ends without updating its position, and
                    // s_isTapped stays false, so TouchCount is zero.
                    if ((Input.mousePosition.x < 0) || (Input.mousePosition.x > Screen.width) || (Input.mousePosition.y < 0) || (Input.mousePosition.y > Screen.height)) {
                        s_touch.phase = TouchPhase.Ended;
                        break;
                    }
                    // The position follows the pointer on every in-window frame, even with no
                    // button held, while the phase keeps its last value.
                    s_touch.position = Input.mousePosition;
                    s_touch.deltaTime = Time.deltaTime;

                    if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)) {
                        s_isTapped = true;
                        // A fresh press reports zero deltaTime; only when the last phase was
                        // already Began does it carry the frame time.
                        if (s_touch.phase != TouchPhase.Began) {
                            s_touch.deltaTime = 0.0f;
                        }
                        else {
                            s_touch.deltaTime = Time.deltaTime;
                        }

                        s_touch.phase = TouchPhase.Began;
                        s_touch.deltaPosition = Vector2.zero;
                        s_oldPosition = s_touch.position;
                    }
                    else if (Input.GetMouseButton(0) || Input.GetMouseButton(1)) {
                        s_isTapped = true;
                        // == If we tap we move, hence we set it as moved ==
                        if (s_touch.position != s_oldPosition) {
                            s_touch.phase = TouchPhase.Moved;
                            s_touch.deltaPosition = s_touch.position - s_oldPosition;
                            s_oldPosition = s_touch.position;
                        }
                        else {
                            s_touch.phase = TouchPhase.Stationary;
                            s_touch.deltaPosition = Vector2.zero;
                        }
                    }
                    else if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1)) {
                        s_isTapped = true;
                        // Reset zeroes the position, so it is restored to the pointer here,
                        // leaving phase Ended and tap count zero.
                        s_touch.Reset();
                        s_touch.position = Input.mousePosition;
                        s_oldPosition = Input.mousePosition;
                    }

                    break;
                }

            case RuntimePlatform.IPhonePlayer: goto case RuntimePlatform.Android;
            case RuntimePlatform.Android: {
                    // With no touches the last copied touch is kept unchanged.
                    if (Input.touchCount == 0) {
                        return;
                    }
                    // Only the first touch is tracked; GetTouch on these platforms reads Unity's
                    // input rather than this field.
                    s_touch.Copy(Input.GetTouch(0));
                    switch (s_touch.phase) {
                        case TouchPhase.Began: break;
                        case TouchPhase.Moved: {
                                // Same rescaling as in GetTouch, guarded against a zero interval.
                                if (s_touch.deltaTime != 0.0f) {
                                    s_touch.deltaPosition *= Time.deltaTime / s_touch.deltaTime;
                                }
                                break;
                            }
                        case TouchPhase.Stationary: break;
                        case TouchPhase.Ended: break;
                        case TouchPhase.Canceled: break;
                    }

                    break;
                }

            default: break;
        }
    }

    #endregion -- procedures --

    #region -- functions --

    /// <summary>
    /// Converts the GUI/Mouse coords on the screen into a value ranging from 0-1 (normalized according to the screen size). This will
    /// be useful in detecting where the mouse tap has occurred.
    /// </summary>
    /// <returns>The screen dim.</returns>
    /// <param name="mousePos">Mouse position.</param>
    Vector2 _NormalizeScreenDim(Vector3 mousePos) {
        // Maps pixels to fractions of the screen, e.g. (400, 300) on 800x600 gives (0.5, 0.5); z
        // is dropped.
        float x = mousePos.x / Screen.width;
        float y = mousePos.y / Screen.height;
        return new Vector2(x, y);
    }

    #endregion -- functions --
}
