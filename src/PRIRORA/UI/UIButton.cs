/*
 * Turns touch reports from outside code into visual feedback and callbacks for one Transform.
 * Callers report a press with NotifyButtonDown, moves on and off the button with
 * NotifyButtonDownIsHovering, and the release with NotifyButtonPressCanceled or
 * NotifyButtonPressSuccess. Each change of touch state runs a virtual hook, a delegate and the
 * effect chosen in SetAnimation. Color and sprite effects apply at once, while the popup scale and
 * a delayed hover-on delegate only advance when Update is called each frame with the elapsed time.
 * SetAnimation must run before any effect shows, since it caches the renderer and the default
 * alpha, sprite or scale.
 */
using UnityEngine;

namespace PRIRORA.UI
{
	/// <summary>
	/// UIButton.
	/// </summary>
	public class UIButton : UIElement
	{
		/**************************************************/
		#region Constants
		/**************************************************/
		
		protected float PERC_COLOR_CHANGE = 0.65f;
		/// <summary>
		/// Hover scale factor: a button with a default scale of 2 grows toward 2.2 while the touch
		/// is on it.
		/// </summary>
		protected float PERC_SCALE_CHANGE = 1.1f;
		
		/// <summary>
		/// Seconds the popup scale takes to reach its target; Update divides the timer by this to
		/// get the Lerp fraction.
		/// </summary>
		protected float ANIMATION_DURATION = 0.1f;
		
		/// <summary>
		/// Seconds between hover-on and its delegate, where 0 calls it at once. These tuning values
		/// are instance fields, so DelegTimeout changes the delay for this button only.
		/// </summary>
		protected float DELEG_CALL_TIMEOUT = 0.0f;
		
		#endregion
		
		
		/**************************************************/
		#region Enumerations, Delegates
		/**************************************************/
		public enum ButtonTypes
		{
			TOGGLE,
			TRANSITION_OUT_APP,
			NONE
		}
		
		public enum HoverAnimTypes
		{
			COLOR_CHANGE,
			SPRITE_SWAP,
			POPUP_SCALE,
			//-------
			NONE
		}
		
		/// <summary>
		/// Direction of the running popup scale; NONE means Update leaves localScale alone.
		/// </summary>
		protected enum AnimState
		{
			SCALE_UP,
			SCALE_DOWN,
			NONE
		}
		
		public delegate void ButtonDelegate();
		#endregion
		
		
		
		/**************************************************/
		#region Member Variables
		/**************************************************/
		protected Sprite m_defaultSprite;
		protected Sprite m_pressedSprite;
		protected SpriteRenderer m_renderer;
		
		/// <summary>
		/// Only SetAnimation changes this, so until it is called every hover effect is skipped.
		/// </summary>
		protected HoverAnimTypes m_hoverAnimType = HoverAnimTypes.NONE;
		/// <summary>
		/// Renderer alpha captured by SetAnimation and restored on hover off.
		/// </summary>
		protected float m_defaultAlpha;
		
		protected Vector3 m_defaultScale = Vector3.one;
		/// <summary>
		/// Scale at the moment the current animation started, so reversing mid-animation continues
		/// from the partial size instead of jumping.
		/// </summary>
		protected Vector3 m_currentScale = Vector3.one;
		protected float m_animTimer = 0.0f;
		protected AnimState m_animScale = AnimState.NONE;
		
		/// <summary>
		/// Time since hover-on, counted in Update while a nonzero delay runs.
		/// </summary>
		protected float m_delegTimer = 0;
		/// <summary>
		/// Whether the touch is on the button; NotifyButtonDownIsHovering ignores repeats of the
		/// value already stored here.
		/// </summary>
		protected bool m_isTouchOnButton;
		
		protected ButtonDelegate m_successDelegate;
		protected ButtonDelegate m_hoverOnDelegate;
		protected ButtonDelegate m_hoverOffDelegate;
		
		protected ButtonTypes m_currentType = ButtonTypes.NONE;
		protected bool m_isEnabled = true;
		#endregion
		
		
		/**************************************************/
		#region Initialize
		/**************************************************/
		
		public UIButton(Transform trans, ButtonDelegate successDeleg)
		: base(trans)
		{
			_Initialize(ButtonTypes.NONE, successDeleg);
		}
		
		public UIButton(Transform trans, ButtonTypes buttonType,
		                ButtonDelegate successDeleg)
		: base(trans)
		{
			_Initialize(buttonType, successDeleg);
		}
		
		private void _Initialize(ButtonTypes buttonType, ButtonDelegate successDeleg)
		{
			m_currentType = buttonType;
			
			m_successDelegate = successDeleg;
			
			m_isEnabled = true;
		}
		#endregion
		
		
		/**************************************************/
		#region Accessors
		/**************************************************/
		public ButtonTypes CurrentType
		{
			set
			{
				m_currentType = value;
			}
			
			
			get
			{
				return m_currentType;
			}
		}
		
		public ButtonDelegate HoverOverDeleg
		{
			set
			{
				m_hoverOnDelegate = value;
			}
		}
		
		
		public ButtonDelegate HoverOffDeleg
		{
			set
			{
				m_hoverOffDelegate = value;
			}
		}
		
		public bool IsEnabled
		{
			get
			{
				return m_isEnabled;
			}
			
			set
			{
				m_isEnabled = value;
			}
		}
		
		public float DelegTimeout
		{
			get
			{
				return DELEG_CALL_TIMEOUT;
			}
			
			set
			{
				DELEG_CALL_TIMEOUT = value;
			}
		}
		#endregion
		
		/**************************************************/
		#region Manipulator
		/**************************************************/
		
		public void SetPressedSprite()
		{
			// m_renderer is only set by SetAnimation, so before that call these two methods do
			// nothing.
			if (m_renderer != null)
			{
				m_renderer.sprite = m_pressedSprite;
			}
		}
		
		public void SetUnpressedSprite()
		{
			if (m_renderer != null)
			{
				m_renderer.sprite = m_defaultSprite;
			}
		}
		
		public void SetAnimation(HoverAnimTypes animType, Sprite pressedSprite = null)
		{
			if (m_transform == null)
			{
				return;
			}
			
			// The renderer is fetched for every animation type, and SetPressedSprite,
			// SetUnpressedSprite and the hover effects read it later.
			m_renderer = m_transform.GetComponent<SpriteRenderer>();
			
			switch (animType)
			{
			case HoverAnimTypes.COLOR_CHANGE:
				if (m_renderer != null)
				{
					m_defaultAlpha = m_renderer.color.a;
				}
				break;
				
			case HoverAnimTypes.SPRITE_SWAP:
				m_pressedSprite = pressedSprite;
				if (m_renderer != null)
				{
					// The sprite shown now becomes the unpressed look, so call this while the
					// button shows its resting sprite.
					m_defaultSprite = m_renderer.sprite;
				}
				break;
				
			case HoverAnimTypes.POPUP_SCALE:
				// The current scale becomes the rest scale, and any running animation is cleared.
				m_defaultScale = m_transform.localScale;
				m_currentScale = m_defaultScale;
				m_animTimer = 0.0f;
				m_animScale = AnimState.NONE;
				break;
				
			default:
				break;
			}
			
			m_hoverAnimType = animType;
		}
		#endregion
		
		
		/**************************************************/
		#region ButtonInput Functions
		/**************************************************/
		
		public void NotifyButtonDown()
		{
			// Clearing the flag first means the next call always sees a change, so a fresh press
			// runs the hover-on path before _OnButtonDown even if the touch was already marked on.
			m_isTouchOnButton = false;
			
			NotifyButtonDownIsHovering(true);
			
			_OnButtonDown();
		}
		
		public void NotifyButtonDownIsHovering(bool isPressed)
		{
			// A repeated report of the same state returns here, so callers may report every frame.
			if (m_isTouchOnButton == isPressed)
			{
				return;
			}
			
			m_isTouchOnButton = isPressed;
			
			if (isPressed)
			{
				_OnButtonHoverOver();
				
				// With a nonzero delay the timer restarts and Update calls the delegate later; the
				// hover-off delegate below is never delayed.
				if (DELEG_CALL_TIMEOUT == 0)
				{
					if (m_hoverOnDelegate != null)
					{
						m_hoverOnDelegate();
					}
				}
				else
				{
					m_delegTimer = 0.0f;
				}
			}
			else
			{
				_OnButtonHoverOff();
				
				if (m_hoverOffDelegate != null)
				{
					m_hoverOffDelegate();
				}
			}
			
			// The scale effect needs no renderer.
			if (m_renderer != null || m_hoverAnimType == HoverAnimTypes.POPUP_SCALE)
			{
				switch (m_hoverAnimType)
				{
				case HoverAnimTypes.COLOR_CHANGE:
					Color buttonColor = m_renderer.color;
					if (isPressed)
					{
						// Example: a default alpha of 1 drops to 0.65 while hovered and returns to
						// 1 on hover off.
						buttonColor.a = m_defaultAlpha * PERC_COLOR_CHANGE;
					}
					else
					{
						buttonColor.a = m_defaultAlpha;
					}
					m_renderer.color = buttonColor;
					break;
					
				case HoverAnimTypes.SPRITE_SWAP:
					if (isPressed)
					{
						m_renderer.sprite = m_pressedSprite;
					}
					else
					{
						m_renderer.sprite = m_defaultSprite;
					}
					break;
					
				case HoverAnimTypes.POPUP_SCALE:
					// Starting from the live scale lets a hover off during a scale-up shrink
					// smoothly from the partial size.
					m_animTimer = 0.0f;
					m_currentScale = m_transform.localScale;
					if (isPressed)
					{
						m_animScale = AnimState.SCALE_UP;
					}
					else
					{
						m_animScale = AnimState.SCALE_DOWN;
					}
					break;
					
				default:
					break;
				}
			}
		}
		
		public void NotifyButtonPressCanceled()
		{
			// Forcing the flag on guarantees the hover-off path runs even if the touch had already
			// left the button.
			m_isTouchOnButton = true;
			NotifyButtonDownIsHovering(false);
		}
		
		public void NotifyButtonPressSuccess()
		{
			m_isTouchOnButton = true;
			
			// Hover-off effects and delegate run before the success delegate, and _OnButtonUp runs
			// last.
			NotifyButtonDownIsHovering(false);
			
			if (m_successDelegate != null)
			{
				m_successDelegate();
			}
			
			_OnButtonUp();
		}
		#endregion
		
		
		/**************************************************/
		#region Update Functions
		/**************************************************/
		
		public override void Update (float dt)
		{
			// The delay only counts while the touch stays on, so leaving early means the delegate
			// is never called. Example: delay 0.5 s and dt 0.2 s give 0.2, 0.4, 0.6, and the
			// delegate fires once on the third frame. With a delay of 0 the timer, starting at 0,
			// is never below it.
			if (	m_isTouchOnButton == true
			    && m_delegTimer < DELEG_CALL_TIMEOUT
			    )
			{
				m_delegTimer += dt;
				
				if (	m_delegTimer >= DELEG_CALL_TIMEOUT
				    && m_hoverOnDelegate != null
				    )
				{
					m_hoverOnDelegate();
				}
			}
			
			
			switch (m_animScale)
			{
			case AnimState.SCALE_DOWN:
				m_animTimer += dt;
				
				// Vector3.Lerp clamps its fraction at 1, so once ANIMATION_DURATION has passed the
				// scale equals the target exactly and the check below ends the animation.
				m_transform.localScale = Vector3.Lerp(m_currentScale,
				                                      m_defaultScale,
				                                      m_animTimer / ANIMATION_DURATION);
				
				if (m_transform.localScale == m_defaultScale)
				{
					m_animScale = AnimState.NONE;
				}
				break;
				
			case AnimState.SCALE_UP:
				m_animTimer += dt;
				
				// Example: starting at scale 1 with dt 0.05, scale-up reads 1.05 and then 1.1,
				// where it stops.
				m_transform.localScale = Vector3.Lerp(m_currentScale,
				                                      m_defaultScale * PERC_SCALE_CHANGE,
				                                      m_animTimer / ANIMATION_DURATION);
				
				if (m_transform.localScale == m_defaultScale * PERC_SCALE_CHANGE)
				{
					m_animScale = AnimState.NONE;
				}
				break;
				
			default:
				break;
			}
		}
		#endregion
		
		
		
		/**************************************************/
		#region Virtual Functions
		/**************************************************/
		
		protected virtual void _OnButtonDown ()
		{
			
		}
		
		/// <summary>
		/// Empty hooks for subclasses. Hover over runs before the hover delegate and effect, hover
		/// off before its delegate, and button up after the success delegate.
		/// </summary>
		protected virtual void _OnButtonHoverOver ()
		{
			
		}
		
		protected virtual void _OnButtonHoverOff ()
		{
			
		}
		
		protected virtual void _OnButtonUp ()
		{
			
		}
		#endregion
	}
}
