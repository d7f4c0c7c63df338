/*
 * Gives a Transform a rectangular hit area for UI hit tests without using physics. The constructor
 * measures half-extents and an offset once, taking them from a BoxCollider2D, which it then
 * destroys, or else from a SpriteRenderer's bounds. The edge properties add these to the
 * transform's live position, and IsHit tests a world point against those edges. Subclasses
 * override Update to animate.
 */
using System;
using UnityEngine;

namespace PRIRORA.UI
{
	/// <summary>
	/// UIElement.
	/// </summary>
	public class UIElement
	{
		/**************************************************/
		#region Member Variables
		/**************************************************/
		protected Transform m_transform;
		/// <summary>
		/// Half-extents in world units rather than full sizes; Width and Height double them.
		/// </summary>
		protected Vector2 m_colliderSize = Vector2.zero;
		/// <summary>
		/// Offset of the box center from the transform's position.
		/// </summary>
		protected Vector2 m_colliderCenter = Vector2.zero;
		#endregion
		
		
		/**************************************************/
		#region Initialize/Dispose
		/**************************************************/
		
		public UIElement(Transform trans, BoxCollider2D boxCol = null)
		{
			_Initialize(trans, boxCol);
		}
		#endregion
		
		
        /**************************************************/
        #region Accessors
        /**************************************************/

		public float Height
		{
			get
			{
				return m_colliderSize.y * 2;
			}
		}
		
		public float Top
		{
			get
			{
				return Center.y + m_colliderSize.y;
			}
		}
		
		public float Bottom
		{
			get
			{
				return Center.y - m_colliderSize.y;
			}
		}
		
		public float Width
		{
			get
			{
				return m_colliderSize.x * 2;
			}
		}
		
		public float Left
		{
			get
			{
				return Center.x - m_colliderSize.x;
			}
		}
		
		public float Right
		{
			get
			{
				return Center.x + m_colliderSize.x;
			}
		}

		public Vector2 Center
		{
			get
			{
				if (m_transform == null)
				{
					return Vector2.zero;
				}
				
				// Position is read on every call, so moving the element moves its hit area. The
				// size is fixed at construction and does not follow later scale changes.
				return (Vector2)m_transform.position + m_colliderCenter;
			}
		}
		
		public bool IsGameObjectActiveInHeirarchy
		{
			get
			{
				if (m_transform != null)
				{
					return m_transform.gameObject.activeInHierarchy;
				}
				return false;
			}
		}
		
		public Transform transform
		{
			get
			{
				return m_transform;
			}
		}

		public T GetComponent<T>() where T : Component
		{
			return m_transform.GetComponent<T>();
		}

		#endregion

		
		/**************************************************/
		#region Initializations
		/**************************************************/
		
		private void _Initialize(Transform trans, BoxCollider2D boxCol)
		{
			if (trans == null)
			{
				Debug.LogError("argument is null");
			}
			
			m_transform = trans;
			
			if (trans.gameObject.layer != LayerMask.NameToLayer("UI"))
			{
			}
			
			_InitializeColliderRegion(boxCol);
		}
		
		private void _InitializeColliderRegion(BoxCollider2D boxCol)
		{
			if (boxCol == null)
			{
				boxCol = m_transform.gameObject.GetComponent<BoxCollider2D>();
			}
			
			// Collider sizes are local, so they are multiplied by lossyScale, with 1 used when
			// both axes are zero. Example: a collider of 2 by 1 under lossyScale 3 gives
			// half-extents 3 and 1.5, so Width 6 and Height 3.
			float scaleX = m_transform.lossyScale.x;
			float scaleY = m_transform.lossyScale.y;
			if (scaleX == 0.0f && scaleY == 0.0f)
			{
				scaleX = 1.0f;
				scaleY = 1.0f;
			}
			if (boxCol != null)
			{
				m_colliderCenter = new Vector2(	boxCol.center.x * scaleX,
				                             	boxCol.center.y * scaleY );
				m_colliderSize = new Vector2(	boxCol.size.x * 0.5f * scaleX,
				                             	boxCol.size.y * 0.5f * scaleY);
				
				// Once the collider is gone, the stored values are the only hit area; Unity
				// removes the component at the end of the frame.
				UnityEngine.Object.Destroy(boxCol);
			}
			else
			{
				SpriteRenderer spriteRend = m_transform.gameObject.GetComponent<SpriteRenderer>();
				
				if (spriteRend != null)
				{
					m_colliderCenter = Vector2.zero;
					// Renderer bounds are already in world space, so no scale is applied again.
					m_colliderSize = new Vector2(	spriteRend.bounds.size.x * 0.5f,
					                             	spriteRend.bounds.size.y * 0.5f);
				}
				else
				{
					Debug.LogError( "UIElements must have a BoxCollider2D "
                               + "component or a SpriteRenderer");
					// With no transform, Center reads zero and IsGameObjectActiveInHeirarchy reads
					// false.
					m_transform = null;
				}
			}
		}
		#endregion

		
		/**************************************************/
		#region Functions
		/**************************************************/
		public virtual bool IsHit(Vector2 worldPos)
		{
			return _IsHit(worldPos);
		}
		
		public virtual void Update(float dt)
		{
			
		}
		#endregion
		
		
		/**************************************************/
		#region Logic
		/**************************************************/
		
		private bool _IsHit(Vector2 worldPos)
		{
			// The comparisons are strict, so a point exactly on an edge does not hit.
			if (worldPos.y > Bottom &&
			    worldPos.y < Top &&
			    worldPos.x > Left &&
			    worldPos.x < Right)
			{
				return true;
			}
			
			return false;
		}
		#endregion
	}
}
