/*
 * Builds the options screen from a language-specific prefab, scales it to the screen and writes
 * localized labels into it, then wires its buttons to press and hover handlers. _Initialize reads
 * the aspect scale and saved language first, because _CreateOptions uses both and every button
 * lookup needs the screen object it sets. Hover handlers restyle a child "text", "icon" or
 * "icon_x" transform. The music and sound handlers read the saved flag from DataManager on each
 * call, so their sprites follow the stored setting rather than any state kept here. Escape and the
 * close button take the same path and exit the current scene.
 */
using System;
using UnityEngine;
using PRIRORA.UI;

public class OptionsManager : Manager
{
  /// <summary>
  /// Holds a reference to this manager only after the last line of _Initialize assigns it;
  /// _HasInitialized tests nothing else, so it serves as the done flag.
  /// </summary>
  private OptionsManager m_manager = null;
  /// <summary>
  /// Set only by _CreateOptions; every button and label below is found among its children, so it
  /// must exist before any button setup runs.
  /// </summary>
  private GameObject      m_optionsScreenObj = null;
  private LanguageManager.LanguageID m_currentLanguage = LanguageManager.LanguageID.Eng;
  private UIButton m_privacyButton = null;
  private UIButton m_customerButton = null;
  private UIButton m_moreButton = null;
  private UIButton m_rateButton = null;
  private UIButton m_optionsXButton = null;
  private UIButton m_musicButton = null;
  private UIButton m_soundButton = null;

  /// <summary>
  /// Starts at one so that a multiply leaves the prefab scale unchanged; _Initialize overwrites it
  /// with Main.Instance.AspectScale before _CreateOptions reads it.
  /// </summary>
  private Vector3 m_defaultScale = Vector3.one;
  
  // ---------------
  // Public Methods
  // ---------------

  protected override Boolean _HasInitialized()
  {
    // Returns true once _Initialize has run to its end; an exception partway through leaves
    // m_manager null, and the manager keeps reporting itself uninitialized.
    if (m_manager != null)
      return true;

    return false;
  }

  protected override void _Initialize(params System.Object[] param)
  {
    // initialize default screen scale
    m_defaultScale = Main.Instance.AspectScale;

    // The saved index is cast straight to LanguageID, so an integer matching no named value still
    // casts and falls to the default branch in _CreateOptions.
    m_currentLanguage = (LanguageManager.LanguageID)DataManager.Instance.GetLanguageIndex();

    // Must precede all button setup below, which calls FindChild on m_optionsScreenObj; with no
    // screen object those calls would throw.
    _CreateOptions(m_currentLanguage);

    // Privacy button
    m_privacyButton = UILib.AddDefaultButton(m_optionsScreenObj.transform.FindChild("privacy"), OnPressPrivacy);
    // Registers a SPRITE_SWAP hover animation using the yellow sprite; the two delegates set next
    // restyle only the child text.
    m_privacyButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP, ResourceLoader.GetResource(SpriteID.MedYellowButton2));
    // Off and over form a pair: over makes the text black and moves it to y 0, off restores white
    // at y 0.075, so the label drops 0.075 on hover and returns on exit.
    m_privacyButton.HoverOffDeleg = OnOffPrivacy;
    m_privacyButton.HoverOverDeleg = OnOverPrivacy;

    // Customer Service button
    m_customerButton = UILib.AddDefaultButton(m_optionsScreenObj.transform.FindChild("customer"), OnPressCustomer);
    m_customerButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP, ResourceLoader.GetResource(SpriteID.MedYellowButton2));
    m_customerButton.HoverOffDeleg = OnOffCustomer;
    m_customerButton.HoverOverDeleg = OnOverCustomer;

    // More button
    m_moreButton = UILib.AddDefaultButton(m_optionsScreenObj.transform.FindChild("more"), OnPressMore);
    // More and Rate use the blue sprite instead of yellow; their text hover handlers follow the
    // privacy pattern.
    m_moreButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP, ResourceLoader.GetResource(SpriteID.MedBlueButton));
    m_moreButton.HoverOffDeleg = OnOffMore;
    m_moreButton.HoverOverDeleg = OnOverMore;
    // Rate button
    m_rateButton = UILib.AddDefaultButton(m_optionsScreenObj.transform.FindChild("rate"), OnPressRate);
    m_rateButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP, ResourceLoader.GetResource(SpriteID.MedBlueButton));
    m_rateButton.HoverOffDeleg = OnOffRate;
    m_rateButton.HoverOverDeleg = OnOverRate;

    // close button
    m_optionsXButton = UILib.AddDefaultButton(m_optionsScreenObj.transform.FindChild("close"), OnPressCloseSettings);
    // Its hover handlers change the "icon_x" child's sprite and position instead of a text label.
    m_optionsXButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP, ResourceLoader.GetResource(SpriteID.SmallRedButtonClicked));
    m_optionsXButton.HoverOffDeleg = OnOffOptionsX;
    m_optionsXButton.HoverOverDeleg = OnOverOptionsX;

    // Music button
    m_musicButton = UILib.AddToggleButton(m_optionsScreenObj.transform.FindChild("music"), ResourceLoader.GetResource(SpriteID.SmallGreenButton), ResourceLoader.GetResource(SpriteID.SmallRedButton), DataManager.Instance.GetBGMOn(), OnMusicToggle);
    // AddToggleButton gets the saved flag to choose between green and red; the icon child is not
    // passed to it, so it is switched to MusicOff here only when music is off and otherwise keeps
    // the sprite the prefab has.
    if (DataManager.Instance.GetBGMOn() == false)
    {
      m_musicButton.transform.FindChild("icon").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.MusicOff);
    }

    m_musicButton.HoverOffDeleg = OnOffMusic;
    m_musicButton.HoverOverDeleg = OnOverMusic;

    // Sound button
    m_soundButton = UILib.AddToggleButton(m_optionsScreenObj.transform.FindChild("sound"), ResourceLoader.GetResource(SpriteID.SmallGreenButton), ResourceLoader.GetResource(SpriteID.SmallRedButton), DataManager.Instance.GetSoundOn(), OnSoundToggle);
    // Same handling as the music toggle, using the sound flag and the SoundOff icon.
    if(DataManager.Instance.GetSoundOn() == false)
    {
      m_soundButton.transform.FindChild("icon").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SoundOff);
    }

    m_soundButton.HoverOffDeleg = OnOffSound;
    m_soundButton.HoverOverDeleg = OnOverSound;

    // Assigned last, so _HasInitialized is true only after both toggles and all buttons have their
    // handlers.
    m_manager = this;
  }

  protected override void _Update(float dt)
  {
    // Checked on each update; Escape runs the same close path as the close button.
    if (Input.GetKeyDown(KeyCode.Escape))
    {
      OnPressCloseSettings();
    }
  }

  // ----------------
  // Private Methods
  // ----------------

  private void _CreateOptions(LanguageManager.LanguageID language)
  {
    // Simplified and traditional Chinese share one prefab; French, German, Size and any unnamed
    // index all load the generic screen.
    switch (language)
    {
      case LanguageManager.LanguageID.Eng:
        m_optionsScreenObj = ResourceLoader.GetResource(PrefabID.OptionsScreen);
        break;
      case LanguageManager.LanguageID.SChi:
      case LanguageManager.LanguageID.TChi:
        m_optionsScreenObj = ResourceLoader.GetResource(PrefabID.ChineseOptionsScreen);
        break;
      case LanguageManager.LanguageID.Jpn:
        m_optionsScreenObj = ResourceLoader.GetResource(PrefabID.JapaneseOptionsScreen);
        break;
      case LanguageManager.LanguageID.Kor:
        m_optionsScreenObj = ResourceLoader.GetResource(PrefabID.KoreanOptionsScreen);
        break;
      case LanguageManager.LanguageID.Rus:
        m_optionsScreenObj = ResourceLoader.GetResource(PrefabID.RussianOptionsScreen);
        break;
      case LanguageManager.LanguageID.Tha:
        m_optionsScreenObj = ResourceLoader.GetResource(PrefabID.ThaiOptionsScreen);
        break;
      case LanguageManager.LanguageID.Fra:
      case LanguageManager.LanguageID.Ger:
      case LanguageManager.LanguageID.Size:
      default:
        m_optionsScreenObj = ResourceLoader.GetResource(PrefabID.OtherOptionsScreen);
        break;
    }

    // Multiplies per axis rather than replacing the scale: a prefab at (2, 2, 1) with an aspect
    // scale of (0.9, 0.8, 1) becomes (1.8, 1.6, 1).
    m_optionsScreenObj.transform.localScale = new Vector3(m_optionsScreenObj.transform.localScale.x * m_defaultScale.x, m_optionsScreenObj.transform.localScale.y * m_defaultScale.y, m_optionsScreenObj.transform.localScale.z * m_defaultScale.z);

    // Tests the raw saved index, not the language argument; at index 0 the prefab's own labels
    // stay, otherwise each label found is replaced with TextParam's string for the language.
    if (DataManager.Instance.GetLanguageIndex() != 0)
    {
      // Each lookup is null-checked, so a prefab lacking that child is skipped instead of
      // throwing.
      if (m_optionsScreenObj.transform.FindChild("options text") != null)
      {
        m_optionsScreenObj.transform.FindChild("options text").GetComponent<TextMesh>().text = TextParam.OptionsText(language);
      }
      // The "under" label gets the same string as "options text" above.
      if (m_optionsScreenObj.transform.FindChild("options text under") != null)
      {
        m_optionsScreenObj.transform.FindChild("options text under").GetComponent<TextMesh>().text = TextParam.OptionsText(language);
      }
      if (m_optionsScreenObj.transform.FindChild("privacy/text") != null)
      {
        m_optionsScreenObj.transform.FindChild("privacy/text").GetComponent<TextMesh>().text = TextParam.PrivacyText(language);
      }
      if (m_optionsScreenObj.transform.FindChild("customer/text") != null)
      {
        m_optionsScreenObj.transform.FindChild("customer/text").GetComponent<TextMesh>().text = TextParam.CustomerServiceText(language);
      }
      if (m_optionsScreenObj.transform.FindChild("more/text") != null)
      {
        m_optionsScreenObj.transform.FindChild("more/text").GetComponent<TextMesh>().text = TextParam.MoreGamesText(language);
      }
      if (m_optionsScreenObj.transform.FindChild("rate/text") != null)
      {
        m_optionsScreenObj.transform.FindChild("rate/text").GetComponent<TextMesh>().text = TextParam.RateText(language);
      }
      if (m_optionsScreenObj.transform.FindChild("music text") != null)
      {
        m_optionsScreenObj.transform.FindChild("music text").GetComponent<TextMesh>().text = TextParam.MusicText(language);
      }
      if (m_optionsScreenObj.transform.FindChild("sounds text") != null)
      {
        m_optionsScreenObj.transform.FindChild("sounds text").GetComponent<TextMesh>().text = TextParam.SoundsText(language);
      }
    }
  }

  // ----------------
  // Private Events
  // ----------------

  private void OnPressPrivacy()
  {
    // Hands a fixed web address to Application.OpenURL; the result is not checked.
    Application.OpenURL("http://policy.studio.example/privacy-policy/");
  }

  private void OnOffPrivacy()
  {
    m_privacyButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
    // Both states keep z at -5, so only the y offset and color change between hover on and off.
    m_privacyButton.transform.FindChild("text").localPosition = new Vector3(0f, 0.075f, -5f);
  }

  private void OnOverPrivacy()
  {
    m_privacyButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0f, 0f, 0f, 1f);
    m_privacyButton.transform.FindChild("text").localPosition = new Vector3(0f, 0f, -5f);
  }

  private void OnPressCustomer()
  {
    // A mailto address, so OpenURL passes it to the device's mail handler.
    Application.OpenURL("mailto:support@studio.example");
  }

  private void OnOffCustomer()
  {
    m_customerButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
    m_customerButton.transform.FindChild("text").localPosition = new Vector3(0f, 0.075f, -5f);
  }

  private void OnOverCustomer()
  {
    m_customerButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0f, 0f, 0f, 1f);
    m_customerButton.transform.FindChild("text").localPosition = new Vector3(0f, 0f, -5f);
  }

  private void OnPressMore()
  {
    // Uses the market scheme, which OpenURL passes to the device's store handler.
    Application.OpenURL("market://search?q=pub:Sample%20Studio");
  }

  private void OnOffMore()
  {
    m_moreButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
    m_moreButton.transform.FindChild("text").localPosition = new Vector3(0f, 0.075f, -5f);
  }

  private void OnOverMore()
  {
    m_moreButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0f, 0f, 0f, 1f);
    m_moreButton.transform.FindChild("text").localPosition = new Vector3(0f, 0f, -5f);
  }

  private void OnPressRate()
  {
    Application.OpenURL("market://details?id=com.example.clumsyGolf");
  }

  private void OnOffRate()
  {
    m_rateButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
    m_rateButton.transform.FindChild("text").localPosition = new Vector3(0f, 0.075f, -5f);
  }

  private void OnOverRate()
  {
    m_rateButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0f, 0f, 0f, 1f);
    m_rateButton.transform.FindChild("text").localPosition = new Vector3(0f, 0f, -5f);
  }

  /// <summary>
  /// Exits the current scene through SceneManager; used both by the close button and by Escape in
  /// _Update.
  /// </summary>
  private void OnPressCloseSettings()
  {
    // close settings
    SceneManager.Instance.ExitCurrentScene();
  }

  private void OnOffOptionsX()
  {
    m_optionsXButton.transform.FindChild("icon_x").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.XButton);
    // Idle icon at y 0.03; hover moves it to y -0.03 with the XButtonDown sprite, a drop of 0.06.
    m_optionsXButton.transform.FindChild("icon_x").localPosition = new Vector3(0f, 0.03f, 1f);
  }

  private void OnOverOptionsX()
  {
    m_optionsXButton.transform.FindChild("icon_x").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.XButtonDown);
    m_optionsXButton.transform.FindChild("icon_x").localPosition = new Vector3(0f, -0.03f, 1f);
  }

  private void OnMusicToggle()
  {
    // The new state comes from DataManager, not from the button, so a toggle flips whatever is
    // stored.
    Boolean isBgmOn = DataManager.Instance.GetBGMOn();
    if (isBgmOn)
    {
      m_musicButton.transform.FindChild("icon").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.MusicOff);
      m_musicButton.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallRedButton);
      isBgmOn = false;
      // SaveBGMOn updates the stored flag and SaveToDevice persists it; each branch does both
      // before changing playback.
      DataManager.Instance.SaveBGMOn(isBgmOn);
      DataManager.Instance.SaveToDevice();
      SoundManager.Instance.StopBGM();
    }
    else
    {
      m_musicButton.transform.FindChild("icon").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.MusicOn);
      m_musicButton.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallGreenButton);
      isBgmOn = true;
      DataManager.Instance.SaveBGMOn(isBgmOn);
      DataManager.Instance.SaveToDevice();
      // Turning music back on goes through GameManager's PlayCharBGM, while turning it off goes
      // through SoundManager.
      GameManager.Instance.PlayCharBGM();
    }
  }

  private void OnOffMusic()
  {
    // Base sprite on hover exit follows the saved flag: on gives green, off gives red; the icon
    // returns to y 0.03.
    Boolean isBgmOn = DataManager.Instance.GetBGMOn();
    if (isBgmOn)
    {
      m_musicButton.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallGreenButton);
    }
    else
    {
      m_musicButton.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallRedButton);
    }

    m_musicButton.transform.FindChild("icon").localPosition = new Vector3(0f, 0.03f, 1f);
  }

  private void OnOverMusic()
  {
    // Hover uses the clicked variant of the current color and lowers the icon to y -0.03, 0.06
    // below its idle spot.
    Boolean isBgmOn = DataManager.Instance.GetBGMOn();
    if (isBgmOn)
    {
      m_musicButton.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallGreenButtonClicked);
    }
    else
    {
      m_musicButton.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallRedButtonClicked);
    }
    m_musicButton.transform.FindChild("icon").localPosition = new Vector3(0f, -0.03f, 1f);
  }

  private void OnSoundToggle()
  {
    // Flips the stored sound flag and its sprites the same way as OnMusicToggle; the save and
    // device write run once after the branch, and no playback call is made.
    Boolean isSoundOn = DataManager.Instance.GetSoundOn();
    if (isSoundOn)
    {
      m_soundButton.transform.FindChild("icon").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SoundOff);
      m_soundButton.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallRedButton);
      isSoundOn = false;
    }
    else
    {
      m_soundButton.transform.FindChild("icon").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SoundOn);
      m_soundButton.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallGreenButton);
      isSoundOn = true;
    }

    DataManager.Instance.SaveSoundOn(isSoundOn);
    DataManager.Instance.SaveToDevice();
  }

  private void OnOffSound()
  {
    // Base sprite and icon position follow the saved sound flag, as in OnOffMusic.
    Boolean isSoundOn = DataManager.Instance.GetSoundOn();
    if (isSoundOn)
    {
      m_soundButton.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallGreenButton);
    }
    else
    {
      m_soundButton.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallRedButton);
    }

    m_soundButton.transform.FindChild("icon").localPosition = new Vector3(0f, 0.03f, 1f);
  }

  private void OnOverSound()
  {
    // Clicked sprite of the current color with the icon lowered, as in OnOverMusic.
    Boolean isSoundOn = DataManager.Instance.GetSoundOn();
    if (isSoundOn)
    {
      m_soundButton.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallGreenButtonClicked);
    }
    else
    {
      m_soundButton.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallRedButtonClicked);
    }

    m_soundButton.transform.FindChild("icon").localPosition = new Vector3(0f, -0.03f, 1f);
  }
}
