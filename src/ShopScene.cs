/*
 * Hosts the shop. The scene takes a ShopManager as its first initialization argument, parents it
 * to itself and activates the store. It counts as initialized once that manager reports that it
 * has initialized.
 */
using UnityEngine;


public class ShopScene : Scene
{
    private enum State
    {
        TestCheckState = 0,
        Running,
        Size,
    }

    ShopManager m_shopManager = null;

    State m_sceneState = State.Size;

    public ShopScene() { }

    public override void LoadResources()
    {

    }

    public override bool HasLoadedResources()
    {
        // Readiness comes from the global ResourceLoader, not from anything LoadResources does
        // here.
        if (ResourceLoader.HasFinishedLoading)
            return true;

        return false;
    }

    protected override void _InitializeScene(params object[] param)
    {
        LoadResources();

        // The argument is used only if it is a ShopManager; otherwise m_shopManager keeps its
        // previous value.
        if (param != null && param[0] != null && param[0] is ShopManager)
        {
            m_shopManager = (ShopManager)param[0];
        }

        m_shopManager.SetParent(this);

        _InitializeManagers();
    }

    protected override bool _HasInitializeScene()
    {
        return _IsInitializeManagers();
    }

    protected override void _UpdateScene(float dt)
    {
        // TestCheckState moves to Running after one update, and Running does nothing further.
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

    private void _InitializeManagers()
    {
        m_shopManager.ActivateStore();
    }

    private bool _IsInitializeManagers()
    {
        if(m_shopManager.HasInitialized())
            return true;

        return false;
    }
}
