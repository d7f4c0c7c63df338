/*
 * Base class for one scene: it creates a root GameObject named after the scene and an
 * AnimationManager and a UIManager attached to it, then forwards each Manager hook to a virtual
 * _...Scene method. Dispose destroys the root before the subclass's own cleanup runs.
 */
using UnityEngine;
using PRIRORA.Resource;
using PRIRORA.Animation;
using PRIRORA.UI;

public class Scene : Manager
{
	private GameObject m_root;
	private AnimationManager m_animManager;
	private UIManager m_uiManager;

	public GameObject Root { get { return m_root; } }
	public AnimationManager AnimationManager { get { return m_animManager; } }
	public UIManager UIManager { get { return m_uiManager; } }

	protected sealed override void _Initialize(params object[] param)
	{
		// Create root
		m_root = new GameObject(ToString());

		// Create managers
		m_animManager = UtilityLib.CreateManager<AnimationManager>(this);
		m_uiManager = UtilityLib.CreateManager<UIManager>(this);

		_InitializeScene(param);
	}
	protected sealed override bool _HasInitialized()
	{
		return _HasInitializeScene();
	}
	protected sealed override void _Update(float dt)
	{
		_UpdateScene(dt);
	}
	protected sealed override void _Pause()
	{
		_PauseScene();
	}
	protected sealed override void _Unpause()
	{
		_UnpauseScene();
	}
	protected sealed override void _Dispose()
	{
		UtilityLib.SafeDestroy(m_root);
		_DisposeScene();
	}

	public virtual void LoadResources()
	{

	}
	public virtual bool HasLoadedResources()
	{
		// By default a scene is ready once ResourceLoader reports it has finished, whatever
		// LoadResources did.
		return ResourceLoader.HasFinishedLoading;
	}
	protected virtual void _InitializeScene(params object[] param)
	{

	}
	protected virtual bool _HasInitializeScene()
	{
		// False by default, so a subclass that does not override this never reports being
		// initialized.
		return false;
	}
	protected virtual void _UpdateScene(float dt)
	{

	}
	protected virtual void _PauseScene()
	{

	}
	protected virtual void _UnpauseScene()
	{

	}
	protected virtual void _DisposeScene()
	{

	}
}
