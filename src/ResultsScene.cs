/// <summary>
/// Creates a ResultsManager through UtilityLib on initialization and counts as initialized only
/// once that manager reports it has. Each update steps a small state machine in which
/// TestCheckState moves to Running and Running does nothing. Pause, unpause and dispose defer to
/// the Scene base class.
/// </summary>
public class ResultsScene : Scene {
	enum State {
		TestCheckState, 
		Running, 
		Size, 
	}

	private ResultsManager m_resultsManager = null; 
	/// <summary>
	/// Starts at Size, which no case in _UpdateScene matches, so updates have no effect until the
	/// state becomes TestCheckState.
	/// </summary>
	private State m_sceneState = State.Size; 

	// ---------------------------------------------------------------------
	// Public
	// ---------------------------------------------------------------------
	public ResultsScene() {}

	public override void LoadResources() {}
	/// <summary>
	/// Reports the shared ResourceLoader flag, since LoadResources loads nothing here.
	/// </summary>
	public override bool HasLoadedResources() { return ResourceLoader.HasFinishedLoading; }

	// ---------------------------------------------------------------------
	// Protected 
	// ---------------------------------------------------------------------
	protected override void _InitializeScene(params object[] param) {
		_InitializeManagers();
	}

	protected override bool _HasInitializeScene() {
		return _IsInitializeManagers();
	}

	protected override void _UpdateScene(float dt) {
		switch(m_sceneState) {
		case State.TestCheckState: 
			// 무언가 상태가 된다! 
			m_sceneState = State.Running; 
			break; 

		case State.Running: 
			break; 
		}
	}

	protected override void _PauseScene() {
		base._PauseScene();
	}

	protected override void _UnpauseScene() {
		base._UnpauseScene();
	}

	protected override void _DisposeScene() {
		base._DisposeScene();
	}

	// ---------------------------------------------------------------------
	// Private 
	// ---------------------------------------------------------------------
	private void _InitializeManagers() {
		m_resultsManager = UtilityLib.CreateManager<ResultsManager>(this);
	}

	private bool _IsInitializeManagers() {
		// Needs _InitializeScene to have run first, because before that m_resultsManager is still
		// null.
		if (true != m_resultsManager.HasInitialized()) {
			return false; 
		}

		return true; 
	}
}
