/*
 * Moves a root transform along one axis in response to touch drags, with inertia after release and
 * a snap-back animation when dragged too far past either end. The contents constructor lays the
 * items out at m_spacing intervals under the root and derives the root's allowed range from the
 * item count; the other constructor takes the range directly. Update measures the touch relative
 * to the screen centre, starts scrolling only after it travels beyond SWIPE_THRESHOLD, and blends
 * the velocity toward each frame's movement. _MoveScroller then applies that velocity to the root.
 * With no touch, the velocity decays, and once it is below MINIMUM_SPEED the stop delegate is
 * called on every such update. PositionPercentage reads and writes the root's place in its range
 * as 0 to 1.
 */
using System;
using PRIRORA.Animation;
using UnityEngine;

namespace PRIRORA.UI
{
    public class UIScroller : UIElement
    {
        /// <summary>
        /// Distance between neighbouring items in the root's local units; also the overshoot margin
        /// allowed beyond each end.
        /// </summary>
        const float DEFAULT_SPACING = 150.0f;
        /// <summary>
        /// Blend rate toward the finger's per-frame movement while dragging, scaled by dt.
        /// </summary>
        const float SCROLL_SPEED = 21.0f;
        /// <summary>
        /// Decay rate of the velocity after release, scaled by dt.
        /// </summary>
        const float RESIDUAL_SPEED = 3.0f;
        /// <summary>
        /// Below this speed an untouched scroller stops moving and reports velocity zero.
        /// </summary>
        const float MINIMUM_SPEED = 2.0f;
        const float AUTOCENTER_DURATION = 0.1f;
        /// <summary>
        /// Pixels a touch must travel from its start before dragging begins, so plain taps do not
        /// scroll.
        /// </summary>
        const float SWIPE_THRESHOLD = 20.0f;

        public enum ScrollTypes
        {
            LEFT_TO_RIGHT,
            RIGHT_TO_LEFT,
            BOTTOM_TO_TOP,
            TOP_TO_BOTTOM
        } // ScrollTypes

        float m_spacing = DEFAULT_SPACING;
        /// <summary>
        /// Limits of the root's local coordinate along the scroll axis.
        /// </summary>
        float m_minPos;
        float m_maxPos;
        /// <summary>
        /// The touch's last position along the scroll axis, measured from the screen centre.
        /// </summary>
        float m_basisTouchPos;
        /// <summary>
        /// Distance added to the root per update; _MoveScroller does not scale it by dt.
        /// </summary>
        float m_velocity;

        Transform m_scrollRoot;
        Transform[] m_contents;

        /// <summary>
        /// The root's position when the contents were laid out. It forms one end of the range and
        /// supplies the other-axis coordinates of snap targets. With the range constructor it stays
        /// zero.
        /// </summary>
        Vector3 m_initRootPos = Vector3.zero;

        /// <summary>
        /// The running snap-back animation; it is deleted before a new one starts, so only one runs
        /// at a time.
        /// </summary>
        AnimationBehavior m_autoCenterAnim;

        bool m_isScrolling;

        ScrollTypes m_scrollType;

        public delegate void OnVelocityZero();
        OnVelocityZero m_deleg;

        //This is for scrollers with contents in a half-circle
        public UIScroller(Transform root, float localMinPos, float localMaxPos, ScrollTypes sType, OnVelocityZero deleg = null)
            : base(root)
        {
            // No contents are stored, so _SetSpacing does nothing here and setting ItemSpacing
            // only changes the overshoot margin.
            m_scrollRoot = root;
            m_minPos = localMinPos;
            m_maxPos = localMaxPos;
            m_scrollType = sType;
            m_deleg = deleg;
        } // UIScroller

        //This is for standard scrollers, with dynamic number of contents and spacing
        public UIScroller(Transform root, Transform[] contents, ScrollTypes sType, OnVelocityZero deleg = null)
            : base(root)
        {
            m_deleg = deleg;
            // Null root or contents leave the scroller without a root, so _MoveScroller returns
            // without moving anything.
            _Initialize(root, contents, sType);
        }

        public override void Update(float dt)
        {
            if (TapHandler.TouchCount == 0)
            {
                // The velocity is not zeroed here, so the callback fires on every touch-free
                // update while idle. For example, a velocity of 1.5 stays at 1.5 and the root no
                // longer moves.
                if (Mathf.Abs(m_velocity) < MINIMUM_SPEED)
                {
                    _OnVelocityZero();
                    return;
                }
                // The blend factor is dt*3. At 60 fps that is 0.05, so a velocity of 10 becomes
                // 9.5. Because Mathf.Lerp clamps the factor at 1, a dt of 1/3 second or more
                // zeroes the velocity in one step.
                m_velocity = Mathf.Lerp(m_velocity, 0.0f, dt * RESIDUAL_SPEED);
                _MoveScroller();                
            }
            else if (TapHandler.TouchCount == 1)
            {
                TapHandler.Touch t = TapHandler.GetTouch(0);
                float screenPos = 0.0f;
                if (m_scrollType == ScrollTypes.LEFT_TO_RIGHT || m_scrollType == ScrollTypes.RIGHT_TO_LEFT)
                {
                    // The touch position is made relative to the screen centre; for example, x =
                    // 700 on a 1000-wide screen gives 200.
                    screenPos = t.position.x - 0.5f * Screen.width;
                }
                else if (m_scrollType == ScrollTypes.BOTTOM_TO_TOP || m_scrollType == ScrollTypes.TOP_TO_BOTTOM)
                {
                    screenPos = t.position.y - 0.5f * Screen.height;
                }
                
                // Began resets the basis and the scrolling flag. Ended changes nothing, so the
                // kept velocity carries on as inertia on the next touch-free update. Any other
                // phase is treated as a drag.
                if (t.phase == TouchPhase.Began)
                {
                    m_basisTouchPos = screenPos;
                    m_isScrolling = false;
                }
                else if (t.phase == TouchPhase.Ended)
                {
                }
                else
                {
                    if (!m_isScrolling)
                    {
                        if (m_scrollType == ScrollTypes.LEFT_TO_RIGHT || m_scrollType == ScrollTypes.RIGHT_TO_LEFT)
                        {
                            // Half the screen is added back to compare in raw pixels. The basis is
                            // not updated before scrolling starts, so this measures total travel
                            // from Began. For example, starting at 500 and moving to 525 gives 25,
                            // which exceeds 20 and starts scrolling.
                            float b = m_basisTouchPos + 0.5f * Screen.width;
                            if (Mathf.Abs(b - t.position.x) > SWIPE_THRESHOLD)
                                m_isScrolling = true;
                            else
                                return;
                        }
                        else if (m_scrollType == ScrollTypes.BOTTOM_TO_TOP || m_scrollType == ScrollTypes.TOP_TO_BOTTOM)
                        {
                            float b = m_basisTouchPos + 0.5f * Screen.height;
                            if (Mathf.Abs(b - t.position.y) > SWIPE_THRESHOLD)
                                m_isScrolling = true;
                            else
                                return;
                        }
                    }

                    // Velocity calc
                    m_velocity = Mathf.Lerp(m_velocity, screenPos - m_basisTouchPos, dt * SCROLL_SPEED);
                    // The basis follows the finger so the next delta is one frame's movement. The
                    // line above blends toward that delta with factor dt*21. At 60 fps the factor
                    // is 0.35, so from rest a 30-pixel move gives a velocity of 10.5. The first
                    // scrolling frame's delta includes the whole distance moved past the
                    // threshold.
                    m_basisTouchPos = screenPos;

                     _MoveScroller();
                }
            }

        } // Update

        public float ItemSpacing
        {
            get { return m_spacing; }
            // Re-lays the contents and recomputes the range, and also changes the overshoot margin
            // used by _MoveScroller.
            set
            {
                m_spacing = value;
                _SetSpacing();
            }
        } // ItemSpacing

        public float PositionPercentage
        {
            get
            {
                float perc = 0.0f;
                // One item (minPos equals maxPos) is always at the first item.
                if (m_maxPos == m_minPos)
                    return perc;
                if (m_scrollType == ScrollTypes.LEFT_TO_RIGHT || m_scrollType == ScrollTypes.RIGHT_TO_LEFT)
                {
                    // The result is clamped to 0..1 and inverted for LEFT_TO_RIGHT and
                    // BOTTOM_TO_TOP, so 0 always means the first item.
                    perc = (m_scrollRoot.transform.localPosition.x - m_minPos) / (m_maxPos - m_minPos);
                }
                else if (m_scrollType == ScrollTypes.BOTTOM_TO_TOP || m_scrollType == ScrollTypes.TOP_TO_BOTTOM)
                {
                    perc = (m_scrollRoot.transform.localPosition.y - m_minPos) / (m_maxPos - m_minPos);
                }
                perc = Mathf.Clamp(perc, 0.0f, 1.0f);
                // For example, with LEFT_TO_RIGHT, a range of -300 to 0 and the root at -300, the
                // raw value is 0 and the result after inversion is 1, the last item.
                if (m_scrollType == ScrollTypes.LEFT_TO_RIGHT || m_scrollType == ScrollTypes.BOTTOM_TO_TOP)
                {
                    perc = 1.0f - perc;
                }
                return perc;
            }
            set
            {
                // The inverse of the getter. Inertia is stopped, but a running snap animation is
                // left alone. When the range is empty, any value maps to m_minPos.
                m_velocity = 0.0f;
                
                float perc = value;
                perc = Mathf.Clamp(perc, 0.0f, 1.0f);
                if (m_scrollType == ScrollTypes.LEFT_TO_RIGHT || m_scrollType == ScrollTypes.BOTTOM_TO_TOP)
                {
                    perc = 1.0f - perc;
                }
                Vector3 pos = m_scrollRoot.transform.localPosition;
                if (m_scrollType == ScrollTypes.LEFT_TO_RIGHT || m_scrollType == ScrollTypes.RIGHT_TO_LEFT)
                {
                    pos.x = perc * (m_maxPos - m_minPos) + m_minPos;
                }
                else if (m_scrollType == ScrollTypes.BOTTOM_TO_TOP || m_scrollType == ScrollTypes.TOP_TO_BOTTOM)
                {
                    pos.y = perc * (m_maxPos - m_minPos) + m_minPos;
                }
                m_scrollRoot.transform.localPosition = pos;
            }
        } // PositionPercentage

        void _Initialize(Transform scrollRoot, Transform[] contents, ScrollTypes sType)
        {
            if (scrollRoot == null || contents == null)
                return;

            m_scrollType = sType;
            m_scrollRoot = scrollRoot;
            m_contents = contents;
            m_spacing = DEFAULT_SPACING;
            // Recorded before _SetSpacing, which builds the range from it.
            m_initRootPos = m_scrollRoot.localPosition;
            _SetSpacing();
        } // _Initialize

        void _SetSpacing()
        {
            if (m_contents == null)
                return;

            if (m_scrollType == ScrollTypes.LEFT_TO_RIGHT)
            {
                // For example, with 4 items, a spacing of 150 and a starting x of 20, the range is
                // -430 to 20. Items sit at 0, 150, 300 and 450, so at -430 the last item stands
                // where the first began.
                m_minPos = (m_contents.Length - 1) * -m_spacing;
                m_maxPos = m_initRootPos.x;
                m_minPos += m_initRootPos.x;
            }
            else if (m_scrollType == ScrollTypes.RIGHT_TO_LEFT)
            {
                m_minPos = m_initRootPos.x;
                // Items are laid out toward negative x here, so the root travels the other way, up
                // to the starting x plus (count - 1) * spacing.
                m_maxPos = (m_contents.Length - 1) * m_spacing + m_initRootPos.x;
            }
            else if (m_scrollType == ScrollTypes.BOTTOM_TO_TOP)
            {
                m_minPos = (m_contents.Length - 1) * -m_spacing + m_initRootPos.y;
                m_maxPos = m_initRootPos.y;
            }
            else if (m_scrollType == ScrollTypes.TOP_TO_BOTTOM)
            {
                m_maxPos = (m_contents.Length - 1) * m_spacing + m_initRootPos.y;
                m_minPos = m_initRootPos.y;
            }

            for (Int32 i = 0; i < m_contents.Length; i++)
            {
                // Each item is moved under the root and given a position only along the scroll
                // axis; its other two local coordinates become zero.
                m_contents[i].parent = m_scrollRoot;
                if (m_scrollType == ScrollTypes.LEFT_TO_RIGHT)
                {
                    m_contents[i].localPosition = Vector3.right * i * m_spacing;
                }
                else if (m_scrollType == ScrollTypes.RIGHT_TO_LEFT)
                {
                    m_contents[i].localPosition = Vector3.right * i * -m_spacing;
                }
                else if (m_scrollType == ScrollTypes.BOTTOM_TO_TOP)
                {
                    m_contents[i].localPosition = Vector3.up * i * m_spacing;
                }
                else if (m_scrollType == ScrollTypes.TOP_TO_BOTTOM)
                {
                    m_contents[i].localPosition = Vector3.up * i * -m_spacing;
                }
            }
        }

        void _OnVelocityZero()
        {
            if (m_deleg != null)
            {
                m_deleg();
            }
        } // _OnVelocityZero

        /// <summary>
        /// The root may travel up to one spacing beyond either end. For example, with a minimum of
        /// -430 and a spacing of 150, the limit is -580, and a root at -570 with velocity -15
        /// reaches -585 and triggers the snap. When that happens the clamped position is never
        /// written: the root stays where it was and the animation carries it to the end over
        /// AUTOCENTER_DURATION.
        /// </summary>
        void _MoveScroller()
        {
            if (m_scrollRoot == null)
                return;

            Vector3 pos = Vector3.zero;
            if (m_scrollType == ScrollTypes.LEFT_TO_RIGHT || m_scrollType == ScrollTypes.RIGHT_TO_LEFT)
            {
                pos = m_scrollRoot.transform.localPosition + Vector3.right * m_velocity;
                
                if (pos.x <= m_minPos - m_spacing)
                {
                    
                    pos.x = m_minPos - m_spacing;
                    m_velocity = 0.0f;
                    _OnVelocityZero();
                    if (m_autoCenterAnim != null)
                    {
                        m_autoCenterAnim.Delete();
                        m_autoCenterAnim = null;
                    }
                    // The snap target keeps the starting y and z, so any drift on the other axes
                    // is reset as well.
                    m_autoCenterAnim = AnimationLib.LerpLocalPosGameObject(m_scrollRoot.gameObject,
                                                                           new Vector3(m_minPos, m_initRootPos.y, m_initRootPos.z),
                                                                           AUTOCENTER_DURATION);
                    // When this snap finishes, the velocity-zero delegate is called again.
                    m_autoCenterAnim.onEnd = () => { _OnVelocityZero(); };
                    return;
                }
                else if (pos.x >= m_maxPos + m_spacing)
                {
                    
                    pos.x = m_maxPos + m_spacing;
                    m_velocity = 0.0f;
                    _OnVelocityZero();
                    if (m_autoCenterAnim != null)
                    {
                        m_autoCenterAnim.Delete();
                        m_autoCenterAnim = null;
                    }
                    m_autoCenterAnim = AnimationLib.LerpLocalPosGameObject(m_scrollRoot.gameObject,
                                                                           new Vector3(m_maxPos, m_initRootPos.y, m_initRootPos.z),
                                                                           AUTOCENTER_DURATION);
                    return;
                }
            }
            else if (m_scrollType == ScrollTypes.BOTTOM_TO_TOP || m_scrollType == ScrollTypes.TOP_TO_BOTTOM)
            {
                // The same overshoot and snap rules as the horizontal branch, applied along y.
                pos = m_scrollRoot.transform.localPosition + Vector3.up * m_velocity;
                if (pos.y <= m_minPos - m_spacing)
                {
                    
                    pos.y = m_minPos - m_spacing;
                    m_velocity = 0.0f;
                    _OnVelocityZero();
                    if (m_autoCenterAnim != null)
                    {
                        m_autoCenterAnim.Delete();
                        m_autoCenterAnim = null;
                    }
                    m_autoCenterAnim = AnimationLib.LerpLocalPosGameObject(m_scrollRoot.gameObject,
                                                                           new Vector3(m_initRootPos.x, m_minPos, m_initRootPos.z),
                                                                           AUTOCENTER_DURATION);
                    m_autoCenterAnim.onEnd = () => { _OnVelocityZero(); };
                    return;
                }
                else if (pos.y >= m_maxPos + m_spacing)
                {
                    
                    pos.y = m_maxPos + m_spacing;
                    m_velocity = 0.0f;
                    _OnVelocityZero();
                    if (m_autoCenterAnim != null)
                    {
                        m_autoCenterAnim.Delete();
                        m_autoCenterAnim = null;
                    }
                    m_autoCenterAnim = AnimationLib.LerpLocalPosGameObject(m_scrollRoot.gameObject,
                                                                           new Vector3(m_initRootPos.x, m_maxPos, m_initRootPos.z),
                                                                           AUTOCENTER_DURATION);
                    return;
                }
            }

            // Only reached when no overshoot occurred.
            m_scrollRoot.transform.localPosition = pos;
        } // _MoveScroller
    }
} // PRIRORA
