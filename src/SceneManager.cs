using System;
using UnityEngine;

/// <summary>
/// Holds a stack of scenes linked through Parent. Each new scene goes through LOADING, INITIALIZING
/// and RUNNING, and only a RUNNING scene is updated.
/// </summary>
public class SceneManager : Manager
{
	private static SceneManager s_instance = null;
	public static SceneManager Instance { get { return s_instance; } }

	enum State
	{
		LOADING,
		INITIALIZING,
		RUNNING,
		Size,
	}
	private bool m_hasInitialized;
	private State m_currState = State.Size;
	private object[] m_parameters;
	[SerializeField] private Scene m_currScene;
	private int m_stackIndex = 0;

	protected override void _Initialize(params object[] param)
	{
		// The first scene is pushed as a child of nothing, so m_stackIndex becomes 1.
		SetCurrentSceneChild<SplashScene>();
		s_instance = this;
		m_hasInitialized = true;
	}
	protected override bool _HasInitialized()
	{
		return m_hasInitialized;
	}
	protected override void _Update(float dt)
	{
		switch (m_currState)
		{
			case State.LOADING:
			{
				// Check if finished loading
				if (m_currScene.HasLoadedResources())
				{
					// Initialize scene
					m_currScene.Initialize(m_parameters);

					// Release parameters
					m_parameters = null;

					// Change state
					m_currState = State.INITIALIZING;
				}
			}
			break;
			case State.INITIALIZING:
			{
				// Check if scene has initialized
				if (m_currScene.HasInitialized())
				{
					// Change state
					m_currState = State.RUNNING;
				}
			}
			break;
			case State.RUNNING:
			{
				_UpdateCurrentScene(dt);
			}
			break;
		}
	}
	protected override void _Dispose()
	{
		// Destroy all scenes
		for (Manager scene = m_currScene; scene != null; )
		{
			Manager parentScene = scene.Parent;
			scene.Dispose();
			scene = parentScene;
		}

		s_instance = null;
	}

	public Scene CurrentScene { get { return m_currScene; } }
	public int StackIndex { get { return m_stackIndex; } }

	private void _UpdateCurrentScene(float dt)
	{
		// Update the current scene
		if (m_currScene == null)
		{
			return;
		}
		m_currScene.Update(dt);
	}
	public void ReplaceCurrentScene<T>(params object[] param)
		where T : Scene, new()
	{
		T scene = Activator.CreateInstance<T>();
		if (m_currScene != scene)
		{
			// Destroy previous scene if exists
			if (m_currScene != null)
			{
				// The new scene takes the old scene's parent, so the stack depth and m_stackIndex
				// stay the same.
				scene.SetParent(m_currScene.Parent);
				m_currScene.Dispose();
			}

			// Update current scene
			m_currScene = scene;

			// Load scene resources
			m_currScene.LoadResources();

			// Change state
			m_currState = State.LOADING;

			// Save parameters
			m_parameters = param;
		}
	}
	public void SetCurrentSceneChild<T>(params object[] param)
		where T : Scene, new()
	{
		T scene = Activator.CreateInstance<T>();
		if (m_currScene != scene)
		{
			// Pause previous scene if exists
			if (m_currScene != null)
			{
				// The paused parent is later resumed by ExitCurrentScene without reloading its
				// resources.
				m_currScene.Pause();
			}

			// Make the previous scene the parent of the new scene
			scene.SetParent(m_currScene);

			// Update current scene
			m_currScene = scene;

			// Load scene resources
			m_currScene.LoadResources();

			// Change state
			m_currState = State.LOADING;

			// Save parameters
			m_parameters = param;

			// Increment stack index
			m_stackIndex++;
		}
	}

	public void ExitCurrentScene()
	{
		// Ignore invalid states
		if (m_currScene == null || m_stackIndex == 0)
		{
			return;
		}

		// Pop scene off of stack
		Scene parentScene = (Scene)m_currScene.Parent;
		if (parentScene == null)
		{
			return;
		}

		// Dispose and break out of current scene
		m_currScene.Dispose();
		parentScene.RemoveChild(m_currScene);

		// Resume execution of parent scene without reloading
		m_currScene = parentScene;
		m_currScene.Unpause();
		m_currState = State.RUNNING;

		// Decrement scene stack index
		m_stackIndex--;
	}
	public void ExitToScene(int sceneIndex)
	{
		// Ignore invalid values
		if (sceneIndex >= m_stackIndex)
		{
			return;
		}
		if (sceneIndex < 1)
		{
			return;
		}

		// Recursively exit the current scene until we are at the expected scene
		int numExits = m_stackIndex - sceneIndex;
		for (int i = 0; i < numExits; i++)
		{
			ExitCurrentScene();
		}

		// Safety check
		if (m_stackIndex != sceneIndex)
		{
			Debug.LogError("scene parent variable reference inconsistency error");
		}

		// Ensure that this scene is unpaused
		m_currScene.Unpause();
	}
}
