/*
 * Tracks the scene's registered UI elements and buttons, updates them each frame, and turns
 * single-touch input into press, hover, success and cancel notifications on one held button.
 * Initialization creates both lists and takes the camera from UICamera, and _HasInitialized stays
 * false until all three exist. After updating every button and element, the input step waits out a
 * cooldown. On a touch's Began it picks a button with GetButton and keeps it in m_currButton.
 * Moved reports hover, Ended reports success or cancel, and losing all touches cancels. Plain
 * elements block buttons under them in GetButton and count as hits in WillHitUIElement.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PRIRORA.UI
{ 
    public class UIManager : Manager
    {
        /// <summary>
        /// Seconds during which touches are ignored after a TRANSITION_OUT_APP button succeeds.
        /// </summary>
        const float TAP_TIME_OUT = 1.0f;

        Camera m_camera;
        /// <summary>
        /// Plain elements: any one that is hit and active in the hierarchy stops GetButton from
        /// choosing a button at that point.
        /// </summary>
        public List<UIElement> m_activeUIElements;
        public List<UIButton>  m_activeUIButtons;
        /// <summary>
        /// The button chosen at the current touch's Began, held until Ended, until touches drop to
        /// zero, or until ClearCurrentButton runs.
        /// </summary>
        public UIButton m_currButton;

        bool m_isActive = true;

        /// <summary>
        /// Seconds counted since the last out-of-app success; input handling waits while this is
        /// below TAP_TIME_OUT.
        /// </summary>
        float m_timePassed;

        #region Manager overrides
        protected override void _Initialize(params object[] param)
        {
            _InitalizeInternal();
        } // _Initialize

        protected override void _Update(float dt)
        {
            _UpdateInternal(dt);
        } // _Update

        protected override void _Dispose()
        {
            base._Dispose();
            m_currButton = null;
            m_camera = null;
        } // _Dispose

        /// <summary>
        /// The camera is only assigned during initialization, so if UICamera was missing then, this
        /// keeps returning false.
        /// </summary>
        protected override bool _HasInitialized()
        {
            if (m_camera == null)
                return false;
            if (m_activeUIElements == null || m_activeUIButtons == null)
                return false;
            return true;
        } // _HasInitialized
        #endregion Manager overrides

        #region Main Code
        void _InitalizeInternal()
        {
            // Starting at the timeout lets touches through on the first update instead of after a
            // one-second wait.
            m_timePassed = TAP_TIME_OUT;
            m_activeUIElements = new List<UIElement>();
            m_activeUIButtons = new List<UIButton>();

            if (UICamera.Instance != null)
            {
                m_camera = UICamera.Instance.camera;
            }
            else
            {
                Debug.LogError("UICamera Instance not found");
            }
        } // _Initialize

        void _UpdateInternal(float dt)
        {
            // While inactive, nothing is ticked and no input is read, so a held m_currButton keeps
            // its state until reactivated.
            if (!m_isActive)
                return;

            if (m_activeUIButtons != null)
            {
                foreach (UIButton b in m_activeUIButtons)
                    b.Update(dt);
            }

            if (m_activeUIElements != null)
            {
                foreach (UIElement e in m_activeUIElements)
                    e.Update(dt);
            }

            // Elements are still ticked during the cooldown; only input waits. For example, after
            // an out-of-app success resets the counter to 0, at 60 fps about 60 frames pass before
            // touches are read again.
            if (m_timePassed < TAP_TIME_OUT || m_camera == null)
            {
                m_timePassed += dt;
                return;
            }

            //Handle Input
            if (TapHandler.TouchCount == 1)
            {
                // Only exactly one touch drives buttons; with two or more touches nothing changes
                // and any held button stays held.
                TapHandler.Touch tap = TapHandler.GetTouch(0);
                if (tap.phase == TouchPhase.Began)
                {
                    //Attempt to find a button
                    m_currButton = GetButton(tap.position);
                    if (m_currButton != null)
                    {
                        m_currButton.NotifyButtonDown();
                    }
                }
                else if (tap.phase == TouchPhase.Moved)
                {
                    if (m_currButton != null)
                    {
                        // Hover follows whether the moving touch, converted to world space, is
                        // still over the button pressed at Began.
                        m_currButton.NotifyButtonDownIsHovering(m_currButton.IsHit(m_camera.ScreenToWorldPoint(tap.position)));
                    }
                }
                else if (tap.phase == TouchPhase.Ended)
                {
                    // Success needs the release point to still hit the pressed button; releasing
                    // anywhere else cancels instead.
                    if (m_currButton != null && m_currButton.IsHit(m_camera.ScreenToWorldPoint(tap.position)))
                    {
                        // The shared success delegate fires before the button's own success
                        // notification.
                        if (s_buttonSuccessDeleg != null)
                            s_buttonSuccessDeleg();
                        m_currButton.NotifyButtonPressSuccess();
                        // m_currButton is checked again before use because it is a field that
                        // ClearCurrentButton can null. An out-of-app button restarts the cooldown
                        // so the next TAP_TIME_OUT seconds of input are skipped.
                        if (m_currButton != null && m_currButton.CurrentType == UIButton.ButtonTypes.TRANSITION_OUT_APP)
                        {
                            m_timePassed = 0.0f;
                        }
                    }
                    else if (m_currButton != null)
                    {
                        m_currButton.NotifyButtonPressCanceled();
                    }
                    // Cleared after every release so the next Began starts a fresh selection.
                    m_currButton = null;
                }
            }
            else if (TapHandler.TouchCount == 0)
            {
                // Touches vanished without an Ended being seen while a button was held, so that
                // press is cancelled.
                if (m_currButton != null)
                {
                    m_currButton.NotifyButtonPressCanceled();
                    m_currButton = null;
                }
            }
        } // _UpdateInternal
        #endregion Main Code

        public bool IsActive
        {
            get { return m_isActive; }
            set { m_isActive = value; }
        } // IsActive

        /// <summary>
        /// Lets outside code cancel a held press; does nothing when no button is held.
        /// </summary>
        public void ClearCurrentButton()
        {
            if (m_currButton != null)
            {
                m_currButton.NotifyButtonPressCanceled();
                m_currButton = null;
            }
        }

        #region Button interface

        public delegate void OnButtonPressSuccess();
        /// <summary>
        /// Static, so one delegate is shared by every UIManager; each set replaces the previous one
        /// and null turns it off.
        /// </summary>
        static OnButtonPressSuccess s_buttonSuccessDeleg = null;
        public static void SetButtonSuccessDelegate(OnButtonPressSuccess deleg)
        {
            s_buttonSuccessDeleg = deleg;
        } // SetButtonSuccessDelegate

        /// <summary>
        /// Looks only at the first touch in the Began phase this frame and returns false when there
        /// is none.
        /// </summary>
        public bool WillHitUIElement()
        {
            for (int i = 0; i < TapHandler.TouchCount; ++i)
            {
                if (TapHandler.GetTouch(i).phase == TouchPhase.Began)
                {
                    return WillHitUIElement(TapHandler.GetTouch(i).position);
                }
            }
            return false;
        } // WillHitUIElement

        /// <summary>
        /// Converts once to world space, then tests elements and buttons; unlike GetButton,
        /// disabled buttons still count as a hit.
        /// </summary>
        public bool WillHitUIElement(Vector2 screenPos)
        {
            Vector2 pos = m_camera.ScreenToWorldPoint(screenPos);

            foreach (UIElement e in m_activeUIElements)
            {
                if (e != null && e.IsHit(pos) && e.IsGameObjectActiveInHeirarchy)
                    return true;
            }
            foreach (UIButton b in m_activeUIButtons)
            {
                if (b != null && b.IsHit(pos) && b.IsGameObjectActiveInHeirarchy)
                    return true;
            }
            return false;
        } // WillHitUIElement

        /// <summary>
        /// Registers every transform under sceneRootObj, the root included, that is on the "UI"
        /// layer and has a BoxCollider2D as a plain UIElement. Nothing checks for earlier entries,
        /// so a second call adds the same objects again.
        /// </summary>
        public void Finalize(GameObject sceneRootObj)
        {
            Transform[] transforms = sceneRootObj.GetComponentsInChildren<Transform>();
            if (transforms != null)
            {
                foreach (Transform t in transforms)
                {
                    if (t == null || t.gameObject == null)
                        continue;

                    if (t.gameObject.layer != LayerMask.NameToLayer("UI"))
                        continue;
                    
                    BoxCollider2D col = t.gameObject.GetComponent<BoxCollider2D>();
                    if (col == null)
                        continue;

                    UIElement e = new UIElement(t, col);
                    if (e.transform != null)
                    {
                        m_activeUIElements.Add(e);
                    }
                }
            }
        }

        /// <summary>
        /// Null buttons are ignored; there is no duplicate check, so a button added twice is
        /// updated twice per frame.
        /// </summary>
        public void AddButton(UIButton button)
        {
            if (m_activeUIButtons != null && button != null)
            {
                m_activeUIButtons.Add(button);
            }
        } // AddButton

        public void AddUIElement(UIElement element)
        {
            if (element == null)
                return;

            // A button passed here is routed as a button only, so it does not block itself.
            if (element is UIButton)
                AddButton(element as UIButton);
            else if (m_activeUIElements != null)
            {
                m_activeUIElements.Add(element);
            }
        } // AddUIElement

        // Get button in position
        public UIButton GetButton(Vector2 position)
        {
            // Returns null when there is no camera, when no enabled and active button is hit, or
            // when any plain element is hit at that point.
            UIButton currBut = null;
            if (m_camera == null)
                return null;
            // Touches are converted through the real camera, here and in the move and release
            // tests.
            Vector2 newPos = m_camera.ScreenToWorldPoint(position);

            foreach (UIButton b in m_activeUIButtons)
            {
                if (b != null && b.IsEnabled == true && b.IsHit(newPos) && b.IsGameObjectActiveInHeirarchy)
                {

                    // check if this object is under another ui element in the same layer
                    foreach (UIElement e in m_activeUIElements)
                    {
                        // One hit element rejects the whole touch, not just this button, because
                        // the method returns at once.
                        if (e != null && e.IsHit(newPos) && e.IsGameObjectActiveInHeirarchy)
                        {
                            return null;
                        }
                    }


                    // Among overlapping hit buttons the one whose Center is nearest the touch
                    // wins. For example, with A's centre 10 away and B's 4 away, B is kept. On
                    // equal distances the earlier button stays, since the test is strict.
                    if (currBut != null)
                    {
                        float oldp = Vector2.Distance(newPos, currBut.Center);
                        float newp = Vector2.Distance(newPos, b.Center);
                        if (newp < oldp)
                        {
                            currBut = b;
                        }
                    }
                    else
                    {
                        currBut = b;
                    }
                }
            }
            return currBut;
        } // GetButton
        #endregion Button interface
    }
} // PRIRORA
