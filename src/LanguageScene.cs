/*
 * Scene that creates a language manager when initialized, and reports itself initialized only once
 * that manager says it has finished. Resource loading queues nothing and just mirrors the loader's
 * global finished flag. An update in TestCheckState moves the scene to Running, where updates do
 * nothing. Pause, unpause and dispose only defer to the base scene.
 */
using UnityEngine;

public class LanguageScene : Scene
{
    LanguageManager m_languageManager;

    enum State
    {
        TestCheckState = 0,
        Running,

        Size,
    }
    
    State m_sceneState = State.Size;

    public LanguageScene()
    {

    }
    public override void LoadResources()
    {
    }
    // Check if the loading of resources is completed
    public override bool HasLoadedResources()
    {
        return ResourceLoader.HasFinishedLoading;
    }
    protected override void _InitializeScene(params object[] param)
    {
        _InitializeManagers();

    }
    protected override bool _HasInitializeScene()
    {
        return _IsInitializeManagers();
    }

    protected override void _UpdateScene(float dt)
    {
        switch (m_sceneState)
        {
            case State.TestCheckState:
                m_sceneState = State.Running;
                break;
            case State.Running:
                break;
        }
    }
    
    protected override void _PauseScene()
    {
        base._PauseScene();
    }
    
    protected override void _UnpauseScene()
    {
        base._UnpauseScene();
    }
    
    protected override void _DisposeScene()
    {
        base._DisposeScene();
    }

    void _InitializeManagers()
    {
        // The scene passes itself to the factory. _IsInitializeManagers reads this field without a
        // null check, so _InitializeScene must run before readiness is polled.
        m_languageManager = UtilityLib.CreateManager<LanguageManager>(this);
    }

    bool _IsInitializeManagers()
    {
		if (m_languageManager.HasInitialized() == false)
			return false;

		return true;
    }

} // end class LanguageScene
