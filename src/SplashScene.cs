/*
 * Shows a splash screen, then hands off to LoadingScene. LoadResources loads a spritesheet and a
 * background prefab that depends on orientation, both at once. Initialization then places the
 * prefab under the scene root, scales its background to the screen and applies the aspect scale to
 * its Root child. Each update cycles the renderer through four frames until two seconds have
 * passed. Then the scene replaces itself.
 */
using UnityEngine;
using PRIRORA.Resource;

public class SplashScene : Scene
{
	// Splash screen data
	private const string SPLASH_CUBEY_PATH = "Splash/Source/splash_cubey";
	/// <summary>
	/// Read each time it is used; without a Main instance it falls back to portrait.
	/// </summary>
	private string SPLASH_BG_PATH
	{
		get
		{
			if (Main.Instance != null && Main.Instance.IsLandscape)
			{
				return "Splash/Prefabs/SplashScreenLandscape";
			}
			return "Splash/Prefabs/SplashScreenPortrait";
		}
	}
	private const float LOAD_TIME = 2.0f;
	private const float FRAMES_PER_SEC = 10.0f;
	private const int NUM_FRAMES = 4;

	// Resource Data
	private Sprite[] m_splashSprites;
	private GameObject m_splashPrefab;

	// Instance Data
	private GameObject m_splashBg;
	private SpriteRenderer m_splashRdr;
	private float m_totalTime;
	private float m_frameTime;
	private int m_frameIndex;

	private void _SetFirstScene()
	{
		SceneManager.Instance.ReplaceCurrentScene<LoadingScene>();
	}

	public override void LoadResources()
	{
		// Load resources
		m_splashSprites = Resources.LoadAll<Sprite>(SPLASH_CUBEY_PATH);
		m_splashPrefab = Resources.Load(SPLASH_BG_PATH) as GameObject;
	}
	protected override void _InitializeScene(params object[] param)
	{
		// Create the splash screen
		_CreateSplashScreen();
	}
	/// <summary>
	/// Both are set in LoadResources, so this is true right after Initialize unless a load failed,
	/// in which case the scene never finishes initializing.
	/// </summary>
	protected override bool _HasInitializeScene()
	{
		// Check if resources are loaded
		return (m_splashSprites != null && m_splashPrefab != null);
	}
	protected override void _UpdateScene(float dt)
	{
		_AnimateSplashScreen(dt);
	}
	protected override void _DisposeScene()
	{
		_DestroySplashScreen();
	}

	private bool _HasFinishedInit()
	{
		// Check prefab
		if (m_splashPrefab == null)
		{
			return false;
		}

		// Check spritesheet
		if (m_splashSprites == null)
		{
			return false;
		}

		// Default
		return true;
	}
	private void _CreateSplashScreen()
	{
		// Basic error checking
		if (m_splashPrefab == null)
		{
			return;
		}
		if (m_splashSprites == null)
		{
			return;
		}

		// Instantiate instance
		m_splashBg = GameObject.Instantiate(m_splashPrefab) as GameObject;
		m_splashBg.transform.parent = Root.transform;
		if (m_splashBg == null)
		{
			return;
		}

		// Get SpriteRenderer Component
		m_splashRdr = m_splashBg.transform.FindChild("Root/Cubey").GetComponent<SpriteRenderer>();
		if (m_splashRdr == null)
		{
			return;
		}

		// Set background scale
		Transform bgTrans = m_splashBg.transform.FindChild("BG");
		// Scales the background by the screen's pixel size, so a 1080x1920 screen gives a local
		// scale of (1080, 1920, 1).
		bgTrans.localScale = new Vector3(Screen.width, Screen.height, 1.0f);
		bgTrans.position = Vector3.zero;

		// Set scale of Cubey
		Transform splashTrans = m_splashBg.transform.FindChild("Root");
		if (Main.Instance != null)
		{
			splashTrans.localScale = Main.Instance.AspectScale;
		}
		splashTrans.position = Vector3.zero;
	}
	private void _AnimateSplashScreen(float dt)
	{
		m_totalTime += dt;

		// Check if finished playing
		if (m_totalTime >= LOAD_TIME)
		{
			// Set first scene
			_SetFirstScene();
			// ReplaceCurrentScene disposes this scene, so nothing after this point may touch the
			// splash objects.
			return;
		}

		// Update frame
		m_frameTime += dt;

		// Switches frames once more than 0.1 s has built up. The timer is reset to 0, not reduced
		// by 0.1 s, so any extra time is dropped.
		if (m_frameTime > (1.0f / FRAMES_PER_SEC))
		{
			m_frameTime = 0;
			// Wraps through 0 to 3, so index 3 goes back to 0; the spritesheet must hold at least
			// NUM_FRAMES sprites.
			m_frameIndex = ((m_frameIndex + 1) % NUM_FRAMES);
			m_splashRdr.sprite = m_splashSprites[m_frameIndex];
		}
	}
	private void _DestroySplashScreen()
	{
		// Destroy splash bg
		UtilityLib.SafeDestroy(m_splashBg);
		// Drops the references so the scene no longer holds the destroyed object or the loaded
		// assets.
		m_splashBg = null;

		// Clear splash components
		m_splashRdr = null;

		// Release splash resources
		m_splashPrefab = null;
		m_splashSprites = null;
	}
}
