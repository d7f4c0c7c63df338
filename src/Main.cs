/*
 * Drives the app's startup and per-frame update from one scene component. Awake records the
 * instance and starts a state machine that Update advances. On the first frame it sets the frame
 * rate, orientation and camera sizes and builds a root Manager with its child managers. Later
 * frames wait until every child reports ready, and from then on each frame passes the frame time
 * to the children, which update their own subtrees. On destroy the data manager, if present, saves
 * to the device.
 */
using UnityEngine;


using PRIRORA.UI;

using PRIRORA.Ads;
using PRIRORA.Analytics;

public class Main : MonoBehaviour {

    #region -- macros --

    enum State : int {
        INITIALIZE,
        WAIT_INITIALIZE,
        RUNNING,
        NONE,
    }

    #endregion -- macros --

    #region -- constants --

    const int TARGET_FRAME_RATE = 60;

    const ScreenOrientation ORIENTATION = ScreenOrientation.AutoRotation;

    /// <summary>
    /// Reference layout size in pixels; the screen's long and short sides are divided by these to
    /// get scale factors.
    /// </summary>
    const float IDEAL_SHORT_SIDE = 800.0f;
    const float IDEAL_LONG_SIDE = 1280.0f;

    #endregion -- constants --

    #region -- variables --

    State m_state = State.NONE;

    Manager m_mainManager;

    /// <summary>
    /// Set in Awake, so Instance is null until a Main has woken; if several exist, the last to wake
    /// wins.
    /// </summary>
    static Main s_main = null;

    #endregion -- variables --

    #region -- builtin procedures --

    void Awake() {
        s_main = this;
        m_state = State.INITIALIZE;
    }

    void OnDestroy() {
        if (DataManager.Instance != null) {
            DataManager.Instance.SaveToDevice();
        }
    }

    // Update is called once per frame
    void Update() {
        // The state moves at most one step per frame, so the running update starts no earlier than
        // the frame after every child is ready.
        switch (m_state) {
            case State.INITIALIZE: {
                    _Initialize();
                    m_state = State.WAIT_INITIALIZE;
                    break;
                }
            case State.WAIT_INITIALIZE: {
                    if (!_WaitInitialize()) {
                        break;
                    }
                    m_state = State.RUNNING;
                    break;
                }
            case State.RUNNING: {
                    _Update();
                    break;
                }
        }
    }

    #endregion -- builtin procedures --

    #region -- getters/setters --

    static float IDEAL_WIDTH {
        get {
            return (Screen.width > Screen.height) ? IDEAL_LONG_SIDE : IDEAL_SHORT_SIDE;
        }
    }

    static float IDEAL_HEIGHT {
        get {
            return (Screen.width > Screen.height) ? IDEAL_SHORT_SIDE : IDEAL_LONG_SIDE;
        }
    }

    /// <summary>
    /// Scales by the long side: 1920x1080 gives 1920/1280 = 1.5, and the same screen as 1080x1920
    /// also gives 1.5.
    /// </summary>
    public Vector3 AspectScale {
        get {
            return (IsLandscape) ? Vector3.one * (Screen.width / IDEAL_WIDTH) : Vector3.one * (Screen.height / IDEAL_HEIGHT);
        }
    }

    /// <summary>
    /// Scales by the short side: 1920x1080 gives 1080/800 = 1.35 in either orientation.
    /// </summary>
    public Vector3 AlternateScale {
        get {
            return (!IsLandscape) ? Vector3.one * (Screen.width / IDEAL_WIDTH) : Vector3.one * (Screen.height / IDEAL_HEIGHT);
        }
    }

    /// <summary>
    /// Evaluates to width over height as a float, e.g. 1920/1080 ≈ 1.778; the multiply by 1000 and
    /// then 0.001 does not round it.
    /// </summary>
    public float AspectRatio {
        get {
            return (((float)Screen.width / (float)Screen.height) * 1000.0f) * 0.001f;
        }
    }

    public bool IsLandscape {
        get {
            return (Screen.width > Screen.height);
        }
    }

    public static Main Instance {
        get {
            return s_main;
        }
    }

    #endregion -- getters/setters --

    #region -- functions --

    bool _Initialize() {
        Application.targetFrameRate = TARGET_FRAME_RATE;

        Screen.orientation = ORIENTATION;
        // The flags follow the screen shape at startup, and a square screen counts as portrait, so
        // AutoRotation only turns between the two orientations of that shape.
        Screen.autorotateToPortrait = !IsLandscape;
        Screen.autorotateToPortraitUpsideDown = !IsLandscape;
        Screen.autorotateToLandscapeLeft = IsLandscape;
        Screen.autorotateToLandscapeRight = IsLandscape;

        // An orthographic size is half the visible height in world units, so half the screen
        // height makes one unit one pixel.
        if ((Camera.main != null) && Camera.main.isOrthoGraphic) {
            Camera.main.orthographicSize = Screen.height * 0.5f;
        }
        if (UICamera.Instance != null) {
            Camera camera = UICamera.Instance.camera;
            if (camera != null) {
                camera.isOrthoGraphic = true;
                camera.orthographicSize = Screen.height * 0.5f;
            }
        }

        _InitializeManagers();

        return true;
    }

    bool _WaitInitialize() {
        // Children stays null until a manager is attached to the root, and until then Main is held
        // in WAIT_INITIALIZE.
        if (m_mainManager.Children == null) {
            return false;
        }
        for (int i = 0; i < m_mainManager.Children.Count; i++) {
            // Stops at the first child not yet ready and logs it, so the message repeats each
            // frame the wait lasts.
            if (!m_mainManager.Children[i].HasInitialized()) {
                Debug.Log(m_mainManager.Children[i] + " is initializing...");
                return false;
            }
        }
        return true;
    }

    void _Update() {
        // Only direct children are called; Manager.Update on each runs that child's hook and then
        // its descendants.
        float dt = Time.deltaTime;
        if ((m_mainManager != null) && (m_mainManager.Children != null)) {
            for (int i = 0; i < m_mainManager.Children.Count; i++) {
                if (m_mainManager.Children[i] != null) {
                    m_mainManager.Children[i].Update(dt);
                }
            }
        }
    }

    void _InitializeManagers() {
        m_mainManager = new Manager();

        UtilityLib.CreateManager<DataManager>(m_mainManager);
        UtilityLib.CreateManager<ResourceLoader>(m_mainManager);
        UtilityLib.CreateManager<SceneManager>(m_mainManager);
        UtilityLib.CreateManager<SoundManager>(m_mainManager);
        UtilityLib.CreateManager<AdManager>(m_mainManager);
        UtilityLib.CreateManager<AnalyticsManager>(m_mainManager);
        UtilityLib.CreateManager<SoomlaIAPManager>(m_mainManager);
        UtilityLib.CreateManager<FacebookManager>(m_mainManager);
        UtilityLib.CreateManager<SocialManager>(m_mainManager);
    }

    #endregion -- functions --
}
