/*
 * Routes each frame's input according to the game's current state. In GAME, a new first touch
 * triggers tap input and Escape opens the quit scene. In TITLE, Escape goes to the title's back
 * handler, and in SCROLLING only Escape is handled. Both ad-confirmation states and both
 * last-chance states send a new first touch to their result handlers. _Initialize stores the
 * instance and _HasInitialized reports it, so Instance stays null until then.
 */
using UnityEngine;

/// <summary>
/// GameのInput処理等を行うManager
/// </summary>
public class GameInputManager : Manager
{
    //!< インスタンス
    private static GameInputManager s_manager = null;
    public static GameInputManager Instance { get { return s_manager; } }

    /// <summary>
    /// Returns true once any instance has stored itself in s_manager through _Initialize.
    /// </summary>
    protected override bool _HasInitialized()
    {
        if (s_manager != null)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    protected override void _Initialize(params object[] param)
    {
        s_manager = this;
    }

    protected override void _Update(float dt)
    {
        if(GameManager.Instance.CurrentState == GameManager.State.GAME)
        {
            if(TapHandler.TouchCount > 0)
            {
                // Only touch index 0 is read, and it acts only in the frame its phase is Began, so
                // a held finger does not repeat the action.
                m_touch = TapHandler.GetTouch(0);
                if(m_touch.phase == TouchPhase.Began)
                {
                    GameManager.Instance.TriggerTapInput();
                }
            }

            if(Input.GetKeyDown(KeyCode.Escape))
            {
                SceneManager.Instance.SetCurrentSceneChild<QuitScene>();
            }
        }
        else if(GameManager.Instance.CurrentState == GameManager.State.TITLE)
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                // The title manager may not exist yet, and then the back press is dropped.
                if(TitleManager.Instance != null)
                {
                    TitleManager.Instance.OnPressBack();
                }
            }
        }
        else if(GameManager.Instance.CurrentState == GameManager.State.SCROLLING)
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                SceneManager.Instance.SetCurrentSceneChild<QuitScene>();
            }
        }
        else if(GameManager.Instance.CurrentState == GameManager.State.AD_CONFIRMATION ||
                GameManager.Instance.CurrentState == GameManager.State.AD_CONFIRMATION_FAILED)
        {
            if(TapHandler.TouchCount > 0)
            {
                m_touch = TapHandler.GetTouch(0);
                if(m_touch.phase == TouchPhase.Began)
                {
                    // A failed ad confirmation takes the same path as a normal one.
                    ResultsManager.Instance.AdResult();
                }
            }
        }
        else if (GameManager.Instance.CurrentState == GameManager.State.LAST_CHANCE_CONFIRMATION ||
                GameManager.Instance.CurrentState == GameManager.State.LAST_CHANCE_CONFIRMATION_FAILED)
        {
            if (TapHandler.TouchCount > 0)
            {
                m_touch = TapHandler.GetTouch(0);
                if (m_touch.phase == TouchPhase.Began)
                {
                    // Last-chance states go to GameManager rather than ResultsManager.
                    GameManager.Instance.AdResult();
                }
            }
        }
    }

    /// <summary>
    /// プレイボタンを押したとき
    /// </summary>
	private void OnPressPlay()
    {
    }

    /// <summary>
    /// Shared by every state branch and overwritten by each read of touch 0.
    /// </summary>
    private TapHandler.Touch m_touch = new TapHandler.Touch();  //!< タッチ情報
}
