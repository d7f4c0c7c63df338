using System;
using UnityEngine;
using PRIRORA.UI;

public class QuitManager : Manager 
{
  private QuitManager m_manager = null;
  private GameObject m_quitObject = null;
  private LanguageManager.LanguageID m_currentLanguage = LanguageManager.LanguageID.Eng;
  private UIButton m_yesButton = null;
  private UIButton m_noButton = null;

  private Vector3 m_defaultScale = Vector3.one;
  
  // ---------------
  // Public Methods
  // ---------------

  protected override Boolean _HasInitialized()
  {
    if (m_manager != null)
      return true;
    
    return false;
  }
  
  protected override void _Initialize(params System.Object[] param)
  {
    // initialize default screen scale
    m_defaultScale = Main.Instance.AspectScale;

    _CreateQuitConfirm();

    m_manager = this;
  }

  // ----------------
  // Private Methods
  // ----------------

  private void _CreateQuitConfirm()
  {
    m_currentLanguage = (LanguageManager.LanguageID)DataManager.Instance.GetLanguageIndex();
    switch(m_currentLanguage)
    {
      case LanguageManager.LanguageID.Eng:
        m_quitObject = ResourceLoader.GetResource(PrefabID.QuitConfirm);
        break;
      case LanguageManager.LanguageID.SChi:
      case LanguageManager.LanguageID.TChi:
        m_quitObject = ResourceLoader.GetResource(PrefabID.ChineseQuitConfirm);
        break;
      case LanguageManager.LanguageID.Jpn:
        m_quitObject = ResourceLoader.GetResource(PrefabID.JapaneseQuitConfirm);
        break;
      case LanguageManager.LanguageID.Kor:
        m_quitObject = ResourceLoader.GetResource(PrefabID.KoreanQuitConfirm);
        break;
      case LanguageManager.LanguageID.Rus:
        m_quitObject = ResourceLoader.GetResource(PrefabID.RussianQuitConfirm);
        break;
      case LanguageManager.LanguageID.Tha:
        m_quitObject = ResourceLoader.GetResource(PrefabID.ThaiQuitConfirm);
        break;
      case LanguageManager.LanguageID.Fra:
      case LanguageManager.LanguageID.Ger:
      case LanguageManager.LanguageID.Size:
      default:
        m_quitObject = ResourceLoader.GetResource(PrefabID.OtherQuitConfirm);
        break;
    }

    if (m_quitObject.transform.FindChild("text") != null)
    {
      m_quitObject.transform.FindChild("text").GetComponent<TextMesh>().text = TextParam.QuitText(m_currentLanguage);
    }
    if (m_quitObject.transform.FindChild("no/text") != null)
    {
      m_quitObject.transform.FindChild("no/text").GetComponent<TextMesh>().text = TextParam.NoText(m_currentLanguage);
    }
    if (m_quitObject.transform.FindChild("yes/text") != null)
    {
      m_quitObject.transform.FindChild("yes/text").GetComponent<TextMesh>().text = TextParam.YesText(m_currentLanguage);
    }

    m_quitObject.transform.localScale = new Vector3(m_quitObject.transform.localScale.x * m_defaultScale.x, m_quitObject.transform.localScale.y * m_defaultScale.y, m_quitObject.transform.localScale.z * m_defaultScale.z);

    m_yesButton = UILib.AddDefaultButton(m_quitObject.transform.FindChild("yes"), OnPressYes);
    m_yesButton.HoverOffDeleg = OnOffYes;
    m_yesButton.HoverOverDeleg = OnOverYes;

    m_noButton = UILib.AddDefaultButton(m_quitObject.transform.FindChild("no"), OnPressNo);
    m_noButton.HoverOverDeleg = OnOverNo;
    m_noButton.HoverOffDeleg = OnOffNo;
  }

  // ---------------
  // Private Events
  // ---------------

  private void OnPressYes()
  {
#if UNITY_EDITOR
    UnityEditor.EditorApplication.isPlaying = false;
#else
    Application.Quit();
#endif
  }

  private void OnOffYes()
  {
    m_quitObject.transform.FindChild("yes").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallGreenButton);

    m_quitObject.transform.FindChild("yes/text").localPosition = new Vector3(0f, 0.1f, 0f);
  }

  private void OnOverYes()
  {
    m_quitObject.transform.FindChild("yes").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallGreenButtonClicked);

    m_quitObject.transform.FindChild("yes/text").localPosition = new Vector3(0f, 0f, 0f);
  }

  private void OnPressNo()
  {
    // close quit menu
    SceneManager.Instance.ExitCurrentScene();
  }

  private void OnOffNo()
  {
    m_quitObject.transform.FindChild("no").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallRedButton);

    m_quitObject.transform.FindChild("no/text").localPosition = new Vector3(0f, 0.1f, 0f);
  }

  private void OnOverNo()
  {
    m_quitObject.transform.FindChild("no").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallRedButtonClicked);

    m_quitObject.transform.FindChild("no/text").localPosition = new Vector3(0f, 0f, 0f);
  }
}
