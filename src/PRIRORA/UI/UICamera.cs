/*
 * Captures a screen rectangle into a texture on request and passes it to a callback.
 * StartScreenShot stores the rectangle and callback and clears the last capture. OnPostRender,
 * which Unity calls after the camera on this object renders, reads the pixels once and clears the
 * request. Update then passes the finished texture to the callback and drops the callback.
 * Instance is whichever UICamera ran Awake last.
 */
using UnityEngine;

namespace PRIRORA.UI
{
	/// <summary>
	/// UICamera.
	/// </summary>
	[DisallowMultipleComponent]
	public class UICamera : MonoBehaviour
	{
		/**************************************************/
		#region Singleton Interface
		/**************************************************/
		private static UICamera s_instance = null;
		
		public static UICamera Instance
		{
			get
			{ 
				return s_instance;
			}
		}
		#endregion
		
		
		/**************************************************/
		#region Delegates
		/**************************************************/
		public delegate void OnScreenShotDone(Texture2D texture);
		#endregion
		
		
		
		/**************************************************/
		#region Member Variables
		/**************************************************/
		private Texture2D m_screenShot;
		private OnScreenShotDone m_onFinish;
		private Rect m_screenShotPos = new Rect();
		#endregion
		
		
		
		/**************************************************/
		#region Accessor
		/**************************************************/
		public Texture2D Screenshot
		{
			get
			{
				return m_screenShot;
			}
		}
		#endregion
		
		
		
		/**************************************************/
		#region ScreenShot Functions
		/**************************************************/
		public void StartScreenShot(Rect screenRect, OnScreenShotDone ssDeleg)
		{
			m_screenShotPos = screenRect;
			m_onFinish = ssDeleg;
			m_screenShot = null;
		}
		#endregion
		
		
		
		/**************************************************/
		#region Unity Overrides
		/**************************************************/
		
		void Awake()
		{
			s_instance = this;
		}
		
		void Update()
		{
			// The callback waits for the next Update after the capture; a new request clears the
			// last capture first.
			if (m_onFinish != null && m_screenShot != null)
			{
				m_onFinish(m_screenShot);
				
				m_onFinish = null;
			}
		}
		
		void OnPostRender()
		{
			// The default empty Rect marks that no capture is pending, so frames without a request
			// skip the read.
			if (m_screenShotPos.height == 0 && m_screenShotPos.width == 0)
			{
				return;
			}
			
			// Sizes are floored, so a 320.7 by 240 rect gives a 320 by 240 RGB texture with no
			// mipmaps.
			m_screenShot = new Texture2D(	Mathf.FloorToInt(m_screenShotPos.width),
			                            	Mathf.FloorToInt(m_screenShotPos.height),
			                            	TextureFormat.RGB24, false);
			                            
            // ReadPixels copies from the active render target after this camera has drawn, and
            // Apply uploads the pixels so the texture can be shown.
            m_screenShot.ReadPixels(m_screenShotPos, 0, 0);
            m_screenShot.Apply();
            
            // Resetting the rect means each request is captured only once.
            m_screenShotPos = new Rect();
		}
		#endregion
	}
}
