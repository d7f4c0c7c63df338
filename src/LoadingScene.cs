/*
 * A loading scene that shows a cover with a bouncing ball and shadow while the game scene's
 * resource pack loads, then replaces itself with the game scene. Initialization loads the cover
 * prefab and sets the LoadCover state. Each update animates the cover and advances a state
 * machine: create the cover, start loading, poll until loading finishes, then destroy the cover
 * and switch scenes.
 */
using UnityEngine;

public class LoadingScene : Scene 
{
	
	enum State
	{
		TestCheckState = 0,
		Running,
		LoadCover,
		WaitForCover,
		Loading,
		Done,
		Size
	}
	
	private const string LOADING_PATH = "UI/Prefabs/Loading";
	
	/// <summary>
	/// Size is not handled by the switch, so updates before initialization change no state.
	/// </summary>
	private State m_sceneState = State.Size;
	
	private GameObject m_loadingPrefab = null;
	
	private GameObject m_loadingObj = null;
	
	private Transform m_golfBall = null;
	private Transform m_shadow = null;
	/// <summary>
	/// Vertical speed in units per second, lowered by m_gravity every frame.
	/// </summary>
	private float m_ballBounce = 100.0f;
	private float m_gravity = -100.0f;
	
	
	public override void LoadResources ()
	{
		// No load starts until the cover exists.
		if( m_loadingObj == null )
			return;
		
		ResourceLoader.LoadResourcePack( ResourcePack.GameScene);
	}
	
	public override bool HasLoadedResources ()
	{
		return ResourceLoader.HasFinishedLoading;
	}
	
	protected override void _InitializeScene ( params object[] param )
	{	
		m_sceneState = State.LoadCover;
		
		m_loadingPrefab = Resources.Load( LOADING_PATH ) as GameObject;
	
	}
	
	protected override bool _HasInitializeScene ()
	{
		return _IsInitializeManagers();
	}
	
	protected override void _UpdateScene ( float dt )
	{	
		if( m_loadingObj != null )
			_AnimateLoading( dt );
		
		switch( m_sceneState )
		{
			case State.TestCheckState:
			{
				m_sceneState = State.Running;
				break;
			}
			
			case State.Running:
			{
			
				break;
			}
			
			case State.LoadCover:
			{
				// If the prefab failed to load, the state stays LoadCover and loading never
				// begins.
				if( ( m_loadingPrefab != null )
				&& 	( m_loadingObj == null ) )
				{
					m_loadingObj = Instantiate( m_loadingPrefab ) as GameObject;
					
					// x uses AlternateScale while y and z use AspectScale.
					m_loadingObj.transform.localScale = new Vector3( m_loadingObj.transform.localScale.x * Main.Instance.AlternateScale.x , 
					                                              m_loadingObj.transform.localScale.y * Main.Instance.AspectScale.y, 
					                                              m_loadingObj.transform.localScale.z * Main.Instance.AspectScale.z );
				}
				
				if( m_loadingObj != null )
				{
					// Either child may be missing; _AnimateLoading checks both for null.
					m_golfBall = m_loadingObj.transform.FindChild( "golfball" );
					m_shadow = m_loadingObj.transform.FindChild( "shadow" );
					
					m_sceneState = State.WaitForCover;
				}
				
				break;
			}
			
			case State.WaitForCover:
			{
				LoadResources();
				m_sceneState = State.Loading;
				break;
			}
			
			case State.Loading:
			{
				if( HasLoadedResources() )
				{
					// Set before _StartGame so the scene is switched only once.
					m_sceneState = State.Done;
					_StartGame();
				}
				
				break;
			}
		}
	}
	
	protected override void _PauseScene ()
	{
		base._PauseScene ();
	}
	
	protected override void _UnpauseScene ()
	{
		base._UnpauseScene ();
	}	
	
	protected override void _DisposeScene ()
	{
		base._DisposeScene ();
	}
	
	
	private void _InitializeManagers()
	{
	}
	
	private void _StartGame()
	{
		Destroy( m_loadingObj );
		SceneManager.Instance.ReplaceCurrentScene<GameScene>();
	}
	
	private bool _IsInitializeManagers()
	{
		return true;
	}
	
	private void _AnimateLoading( float dt )
	{
		if( m_golfBall != null )
		{
			// Starting at speed 100 with gravity -100, the ball rises for one second to roughly 50
			// units before falling.
			m_golfBall.transform.position = new Vector3( m_golfBall.transform.position.x,
			                                               		m_golfBall.transform.position.y + ( m_ballBounce * dt ),
		                                                   		m_golfBall.transform.position.z );
			
			m_ballBounce += ( m_gravity * dt );
			// Going below local y 0 restarts the bounce at full speed.
			if( m_golfBall.transform.localPosition.y < 0.0f )
				m_ballBounce = 100.0f;
			
			if( m_shadow != null )
			{
				Vector3 scale = m_shadow.localScale;
				// At local y 0 the shadow is 100 wide, at 35 it is 75, and from 70 up it stays 50
				// because Lerp clamps.
				scale.x = Mathf.Lerp( 100.0f, 50.0f, m_golfBall.localPosition.y / 70.0f );
				m_shadow.localScale = scale;
			}
		}
	}
	
}
