/*
 * Scene that hosts the quit confirmation: initialization creates a QuitManager, resources count as
 * loaded once ResourceLoader finishes, and the scene counts as initialized once that manager
 * reports it.
 */
using UnityEngine;
using System;

public class QuitScene : Scene
{
  private QuitManager m_quitManager = null;

  /// <summary>
  /// Starts at Size, which no case in _UpdateScene matches, so updates change nothing until the
  /// state is TestCheckState, which moves once to Running.
  /// </summary>
  private State     m_sceneState = State.Size;
  private enum State
  {
    TestCheckState, Running, Size
  }
  
  // ---------------
  // Public Methods
  // ---------------
  
  public override void LoadResources()
  {
  }
  
  public override Boolean HasLoadedResources()
  {
    if (ResourceLoader.HasFinishedLoading == true)
      return true;
    return false;
  }
  
  protected override void _InitializeScene(params System.Object[] param)
  {
    _InitializeManagers();
  }
  
  protected override Boolean _HasInitializeScene()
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
  
  // ----------------
  // Private Methods
  // ----------------
  
  private void _InitializeManagers()
  {
    m_quitManager = UtilityLib.CreateManager<QuitManager>(this);
  }
  
  private Boolean _IsInitializeManagers()
  {
    // m_quitManager stays null until _InitializeManagers runs, so _InitializeScene must be called
    // before this check.
    if (m_quitManager.HasInitialized() == false)
      return false;
    
    return true;
  }
}
