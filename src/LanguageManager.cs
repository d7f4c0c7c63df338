/*
 * Runs a language-selection screen. On initialization it reads the saved language index, loads a
 * screen prefab picked from that language, scales it by the app's aspect factor, wires one button
 * per LanguageID plus a close button, and highlights the saved choice. Pressing a language button
 * sets m_currentLanguage, repaints the highlight through _SetLanguageTo and closes through
 * _OnPressCloseSettings, which exits the current scene, saves the choice through
 * _ConfirmLanguageTo and refreshes the title screen and character. The close button reloads the
 * saved index instead, so the stored language stays. Hover callbacks swap sprites, text colours
 * and offsets, with m_currentLanguage deciding each button's resting look.
 */
using UnityEngine;

public class LanguageManager : Manager
{
    /// <summary>
    /// Set as the last step of _Initialize, so it stays null until every button is wired; Instance
    /// and _HasInitialized both read it.
    /// </summary>
    private static LanguageManager s_manager;
    /// <summary>
    /// Starts at Vector3.one and is overwritten with Main.Instance.AspectScale in _Initialize
    /// before any use.
    /// </summary>
    private Vector3 m_defaultScale = Vector3.one;

    /// <summary>
    /// The numeric values double as indices into m_languages, as the saved language index in
    /// DataManager, and as child positions under "button root". Eng is 0 and Ind is 14, so Size
    /// equals 15, the number of real languages.
    /// </summary>
    public enum LanguageID
    {
        Eng = 0,
        Fra,
        Spa,
        SChi,
        Ger,
        Rus,
        TChi,
        Ita,
        Tha,
        Jpn,
        Por,
        Mal,
        Kor,
        BPor,
        Ind,
        Size,
    }

    /// <summary>
    /// One selection flag per language, sized by the Size sentinel; after any _SetLanguageTo call
    /// exactly one entry is true.
    /// </summary>
    private bool[] m_languages = new bool[(int)LanguageID.Size];
    /// <summary>
    /// The language the buttons treat as selected; press handlers change it just before closing,
    /// and OnPressCloseSettings resets it from saved data.
    /// </summary>
    private LanguageID m_currentLanguage;
    /// <summary>
    /// Root of the loaded screen prefab; every button, title text and background lookup searches
    /// below it.
    /// </summary>
    private GameObject m_languageObj;

    //UI
    private PRIRORA.UI.UIButton m_engButton;
    /// <summary>
    /// Each button field is assigned once in _Initialize and read back by its own hover callbacks
    /// to reach the sprite and children it repaints.
    /// </summary>
    private PRIRORA.UI.UIButton m_fraButton;
    private PRIRORA.UI.UIButton m_spaButton;
    private PRIRORA.UI.UIButton m_schiButton;
    private PRIRORA.UI.UIButton m_gerButton;
    private PRIRORA.UI.UIButton m_rusButton;
    private PRIRORA.UI.UIButton m_tchiButton;
    private PRIRORA.UI.UIButton m_itaButton;
    private PRIRORA.UI.UIButton m_thaButton;
    private PRIRORA.UI.UIButton m_jpnButton;
    private PRIRORA.UI.UIButton m_porButton;
    private PRIRORA.UI.UIButton m_malButton;
    private PRIRORA.UI.UIButton m_korButton;
    private PRIRORA.UI.UIButton m_bporButton;
    private PRIRORA.UI.UIButton m_indButton;
    /// <summary>
    /// The close button; unlike the language buttons it swaps a child "icon_x" sprite rather than
    /// the button's own sprite.
    /// </summary>
    private PRIRORA.UI.UIButton m_optionsXButton;

    /// <summary>
    /// Returns null until _Initialize has finished.
    /// </summary>
    public static LanguageManager Instance { get { return s_manager; } }
    /// <summary>
    /// Read-only to other code; only this class changes the value.
    /// </summary>
    public LanguageID CurrentLanguage { get { return m_currentLanguage; } }

    //==========================================================================
    
    public LanguageManager() { }

    /// <summary>
    /// Reports whether _Initialize has run to its end, since s_manager is assigned only on its last
    /// line; if anything in _Initialize throws first, this keeps returning false.
    /// </summary>
    protected override bool _HasInitialized()
    {
        if (s_manager != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds the whole screen in a fixed order: load the prefab, scale it, set titles, wire
    /// buttons, commit and highlight the saved language, fit the background, then publish the
    /// instance. The params argument is not read.
    /// </summary>
    protected override void _Initialize(params object[] param)
    {
        // Must be read before the prefab is scaled just below.
        m_defaultScale = Main.Instance.AspectScale;

        // Casts the stored integer without a range check; the index must lie in 0..14, otherwise
        // indexing m_languages in _SetLanguageTo throws IndexOutOfRangeException.
        LanguageID savedLanguage = (LanguageID)DataManager.Instance.GetLanguageIndex();

        // Picks the screen prefab from the saved language: Eng, Jpn, Kor, Rus and Tha each have
        // their own, SChi and TChi share one, and all other languages fall to the default. For
        // example a saved index of 6 is TChi and loads ChineseLanguageScreen; index 1 is Fra and
        // loads OtherLanguageScreen.
        switch (savedLanguage)
        {
            case LanguageManager.LanguageID.Eng:
                m_languageObj = ResourceLoader.GetResource(PrefabID.LanguageScreen);
                break;
            case LanguageManager.LanguageID.SChi:
            case LanguageManager.LanguageID.TChi:
                m_languageObj = ResourceLoader.GetResource(PrefabID.ChineseLanguageScreen);
                break;
            case LanguageManager.LanguageID.Jpn:
                m_languageObj = ResourceLoader.GetResource(PrefabID.JapaneseLanguageScreen);
                break;

			case LanguageManager.LanguageID.Kor:
				m_languageObj = ResourceLoader.GetResource(PrefabID.KoreanLanguageScreen);
				break;

            case LanguageManager.LanguageID.Rus:
                m_languageObj = ResourceLoader.GetResource(PrefabID.RussianLanguageScreen);
                break;

            case LanguageManager.LanguageID.Tha:
                m_languageObj = ResourceLoader.GetResource(PrefabID.ThaiLanguageScreen);
                break;

            default:
                m_languageObj = ResourceLoader.GetResource(PrefabID.OtherLanguageScreen);
                break;
        }
        // Multiplies the prefab's existing scale component by component with the aspect factor, so
        // a prefab at (1, 1, 1) with AspectScale (0.9, 1, 1) ends at (0.9, 1, 1).
        m_languageObj.transform.localScale = new Vector3(m_languageObj.transform.localScale.x * m_defaultScale.x,
                                                         m_languageObj.transform.localScale.y * m_defaultScale.y,
                                                         m_languageObj.transform.localScale.z * m_defaultScale.z);

        //Set title text
        m_languageObj.transform.FindChild("options text over").GetComponent<TextMesh>().text = TextParam.LanguageText(savedLanguage);
        // Both title TextMesh objects get the same string, the one shown over the other, so
        // changing one without the other makes them disagree.
        m_languageObj.transform.FindChild("options text").GetComponent<TextMesh>().text = TextParam.LanguageText(savedLanguage);

        //ENG
        m_engButton = UILib.AddDefaultButton(m_languageObj.transform.FindChild("button root/eng"),
            new PRIRORA.UI.UIButton.ButtonDelegate(OnEngPress));
        // Every language button follows this pattern: UILib.AddDefaultButton attaches a press
        // callback to a named child of "button root", then hover-over and hover-off callbacks are
        // set on the returned button.
        m_engButton.HoverOverDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOverEng);
        m_engButton.HoverOffDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOffEng);

        //FRA
        m_fraButton = UILib.AddDefaultButton(m_languageObj.transform.FindChild("button root/fra"),
            new PRIRORA.UI.UIButton.ButtonDelegate(OnFraPress));
        // The child names are exact paths in the prefab; a name that does not match leaves
        // FindChild with nothing to wrap.
        m_fraButton.HoverOverDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOverFra);
        m_fraButton.HoverOffDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOffFra);

        //SPA
        m_spaButton = UILib.AddDefaultButton(m_languageObj.transform.FindChild("button root/spa"),
            new PRIRORA.UI.UIButton.ButtonDelegate(OnSpaPress));
        m_spaButton.HoverOverDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOverSpa);
        m_spaButton.HoverOffDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOffSpa);

        //SChi
        m_schiButton = UILib.AddDefaultButton(m_languageObj.transform.FindChild("button root/s chi"),
            new PRIRORA.UI.UIButton.ButtonDelegate(OnSChiPress));
        // This child's name contains a space, unlike most of the others; the same holds for "t
        // chi" and "b por".
        m_schiButton.HoverOverDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOverSChi);
        m_schiButton.HoverOffDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOffSChi);

        //GER
        m_gerButton = UILib.AddDefaultButton(m_languageObj.transform.FindChild("button root/ger"),
            new PRIRORA.UI.UIButton.ButtonDelegate(OnGerPress));
        m_gerButton.HoverOverDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOverGer);
        m_gerButton.HoverOffDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOffGer);

        //RUS
        m_rusButton = UILib.AddDefaultButton(m_languageObj.transform.FindChild("button root/rus"),
            new PRIRORA.UI.UIButton.ButtonDelegate(OnRusPress));
        m_rusButton.HoverOverDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOverRus);
        m_rusButton.HoverOffDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOffRus);

        //TChi
        m_tchiButton = UILib.AddDefaultButton(m_languageObj.transform.FindChild("button root/t chi"),
            new PRIRORA.UI.UIButton.ButtonDelegate(OnTChiPress));
        // TChi shares the Chinese prefab with SChi, but still has its own button and callbacks.
        m_tchiButton.HoverOverDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOverTChi);
        m_tchiButton.HoverOffDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOffTChi);

        //ITA
        m_itaButton = UILib.AddDefaultButton(m_languageObj.transform.FindChild("button root/ita"),
            new PRIRORA.UI.UIButton.ButtonDelegate(OnItaPress));
        m_itaButton.HoverOverDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOverIta);
        m_itaButton.HoverOffDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOffIta);

        //THA
        m_thaButton = UILib.AddDefaultButton(m_languageObj.transform.FindChild("button root/tha"),
            new PRIRORA.UI.UIButton.ButtonDelegate(OnThaPress));
        m_thaButton.HoverOverDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOverTha);
        m_thaButton.HoverOffDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOffTha);

        //JPN
        m_jpnButton = UILib.AddDefaultButton(m_languageObj.transform.FindChild("button root/jpn"),
            new PRIRORA.UI.UIButton.ButtonDelegate(OnJpnPress));
        // The Japanese prefab is chosen for Jpn at load, yet its button uses the same callback set
        // as every other language.
        m_jpnButton.HoverOverDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOverJpn);
        m_jpnButton.HoverOffDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOffJpn);

        //POR
        m_porButton = UILib.AddDefaultButton(m_languageObj.transform.FindChild("button root/por"),
            new PRIRORA.UI.UIButton.ButtonDelegate(OnPorPress));
        m_porButton.HoverOverDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOverPor);
        m_porButton.HoverOffDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOffPor);

        //MAL
        m_malButton = UILib.AddDefaultButton(m_languageObj.transform.FindChild("button root/mal"),
            new PRIRORA.UI.UIButton.ButtonDelegate(OnMalPress));
        m_malButton.HoverOverDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOverMal);
        m_malButton.HoverOffDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOffMal);

        //KOR
        m_korButton = UILib.AddDefaultButton(m_languageObj.transform.FindChild("button root/kor"),
            new PRIRORA.UI.UIButton.ButtonDelegate(OnKorPress));
        // Kor also selects its own prefab in the switch above.
        m_korButton.HoverOverDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOverKor);
        m_korButton.HoverOffDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOffKor);

        //BPOR
        m_bporButton = UILib.AddDefaultButton(m_languageObj.transform.FindChild("button root/b por"),
            new PRIRORA.UI.UIButton.ButtonDelegate(OnBPorPress));
        // BPor and Por are separate languages with separate buttons and callbacks.
        m_bporButton.HoverOverDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOverBPor);
        m_bporButton.HoverOffDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOffBPor);

        //IND
        m_indButton = UILib.AddDefaultButton(m_languageObj.transform.FindChild("button root/ind"),
            new PRIRORA.UI.UIButton.ButtonDelegate(OnIndPress));
        // Ind is the last real language, index 14, so it must be the fifteenth child of "button
        // root" for the highlight in _SetLanguageTo to land on it.
        m_indButton.HoverOverDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOverInd);
        m_indButton.HoverOffDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOffInd);

        // The close button sits directly under the screen root, not under "button root", so it
        // never takes part in the index-based highlight.
        m_optionsXButton = UILib.AddDefaultButton(m_languageObj.transform.FindChild("close"),
            new PRIRORA.UI.UIButton.ButtonDelegate(OnPressCloseSettings));
        // SPRITE_SWAP with a clicked sprite is set only on the close button; the language buttons
        // repaint themselves in their hover callbacks instead.
        m_optionsXButton.SetAnimation(PRIRORA.UI.UIButton.HoverAnimTypes.SPRITE_SWAP, ResourceLoader.GetResource(SpriteID.SmallRedButtonClicked));
        // These callbacks move and swap the child "icon_x" rather than the button's own sprite.
        m_optionsXButton.HoverOffDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOffOptionsX);
        m_optionsXButton.HoverOverDeleg = new PRIRORA.UI.UIButton.ButtonDelegate(OnOverOptionsX);

        // Commits first: sets m_currentLanguage, writes the index back to DataManager and rebuilds
        // the title screen if one exists, so the resting look used by every OnOff callback matches
        // the saved language.
        _ConfirmLanguageTo(savedLanguage);
        // Then highlights the matching button; this relies on the buttons already being wired
        // above.
        _SetLanguageTo(savedLanguage);

        // Looks up a direct child of the screen root for the background.
        GameObject bg = m_languageObj.transform.FindChild("bg_language").gameObject;
        if (bg != null)
        {
            Vector3 scale = Vector3.one;
            // Integer width times 100 is divided by 77 as a float, then by the aspect factor. For
            // example Screen.width 1540 with AspectScale.x 1 gives 154000 / 77 = 2000; the
            // division by AspectScale offsets the aspect factor already multiplied into the
            // parent's scale above.
            scale.x = Screen.width * 100 / 77f / Main.Instance.AspectScale.x;
            // Same arithmetic on height: Screen.height 2224 with AspectScale.y 1 gives 222400 /
            // 1112 = 200.
            scale.y = Screen.height * 100 / 1112f / Main.Instance.AspectScale.y;
            bg.transform.localScale = scale;
        }

        // Publishing the instance last means Instance and _HasInitialized only see a fully wired
        // screen.
        s_manager = this;
    }

    /// <summary>
    /// No per-frame work; every change comes from the button callbacks.
    /// </summary>
    protected override void _Update(float dt)
    {
    }

    /// <summary>
    /// Moves the visual highlight to lang by clearing every flagged entry and flagging only lang.
    /// It assumes the children of "button root" are ordered like LanguageID, since child i stands
    /// for language i. It changes neither m_currentLanguage nor saved data.
    /// </summary>
    private void _SetLanguageTo(LanguageID lang)
    {
        // Walks all 15 flags; normally only one is true, but every true entry is cleared, so the
        // loop also recovers from more than one.
        for (int i = 0; i < m_languages.Length; i++)
        {
            if (m_languages[i] == true)
            {
                // Repaints the old button only when the screen and its button container can be
                // reached; the flag is cleared either way.
                if (m_languageObj != null && m_languageObj.transform.FindChild("button root") != null && m_languageObj.transform.FindChild("button root").GetChild(i) != null)
                {
                    // The unselected look: off sprite with white text, matching OnOff callbacks
                    // for a language that is not current.
                    m_languageObj.transform.FindChild("button root").GetChild(i).GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);
                    m_languageObj.transform.FindChild("button root").GetChild(i).FindChild("text").GetComponent<TextMesh>().color = Color.white;
                }
                
                // Cleared after the repaint so the flags and the visuals change together.
                m_languages[i] = false;
            }
        }
        // Set even if the visual update below is skipped, so m_languages always records lang.
        m_languages[(int)lang] = true;

        if (m_languageObj != null && m_languageObj.transform.FindChild("button root") != null && m_languageObj.transform.FindChild("button root").GetChild((int)lang) != null)
        {
            // The selected look: on sprite with black text, the same colour the OnOff callbacks
            // use for the current language.
            m_languageObj.transform.FindChild("button root").GetChild((int)lang).GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOn);
            m_languageObj.transform.FindChild("button root").GetChild((int)lang).FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        }
    }

    /// <summary>
    /// Commits a language: records it as current, persists it when DataManager exists, and rebuilds
    /// the title screen when one exists. With either manager missing, that step is skipped and
    /// m_currentLanguage is still set.
    /// </summary>
    private void _ConfirmLanguageTo(LanguageID lang)
    {
        m_currentLanguage = lang;
        if (DataManager.Instance != null)
        {
            // Saves the index and then writes to the device, so the choice survives a restart;
            // GetLanguageIndex in _Initialize reads it back.
            DataManager.Instance.SaveLanguageIndex((int)lang);
            DataManager.Instance.SaveToDevice();
        }
        // Passes the newly set m_currentLanguage, so the title screen is rebuilt for the confirmed
        // language.
        if (TitleManager.Instance != null)
            TitleManager.Instance.CreateTitleScreen(m_currentLanguage);
    }

    //=========================================================================
    //BUTTON CALLBACKS
    //=========================================================================

    //ENG ====================
    private void OnEngPress()
    {
        // Press flow shared by all language buttons: set m_currentLanguage, repaint the highlight,
        // then close, which saves and applies the language.
        if (m_currentLanguage != LanguageID.Eng)
        {
            m_currentLanguage = LanguageID.Eng;
        }
        // Repaints here so the screen is already consistent before _OnPressCloseSettings exits the
        // scene.
        _SetLanguageTo(LanguageID.Eng);
        // Closing is what persists the choice, through _ConfirmLanguageTo inside
        // _OnPressCloseSettings.
        _OnPressCloseSettings();
    }
    /// <summary>
    /// Hover-over look for every language button: clicked sprite, black text, and text and flag
    /// dropped to y 0 from the resting 0.05, with x at -0.45 for the text and 0.35 for the flag.
    /// </summary>
    private void OnOverEng()
    {
        m_engButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonClicked);
        m_engButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_engButton.transform.FindChild("text").localPosition = new Vector3(-.45f, 0, -5);
        m_engButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, 0, -5);
    }
    /// <summary>
    /// Restores the resting look when the pointer leaves: on sprite and black text if this is
    /// m_currentLanguage, otherwise off sprite and white text, with both children back at y 0.05.
    /// </summary>
    private void OnOffEng()
    {
        // For example with Fra current, leaving the Eng button gives flagButtonOff and white text;
        // with Eng current it gives flagButtonOn and black text.
        if (m_currentLanguage != LanguageID.Eng)
            m_engButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);
        else
            m_engButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOn);


        if (m_currentLanguage != LanguageID.Eng)
            m_engButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
        else
            m_engButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        // Returns the offsets to the same x and z as OnOverEng, only y differs, so hover moves the
        // children straight down by 0.05.
        m_engButton.transform.FindChild("text").localPosition = new Vector3(-.45f, .05f, -5);
        m_engButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, .05f, -5);
    }


    //FRA ====================
    private void OnFraPress()
    {
        // Same flow as OnEngPress for Fra: set current, repaint, close and save.
        if (m_currentLanguage != LanguageID.Fra)
            m_currentLanguage = LanguageID.Fra;
        _SetLanguageTo(LanguageID.Fra);
        _OnPressCloseSettings();
    }
    /// <summary>
    /// Identical to OnOverEng except that it paints the Fra button.
    /// </summary>
    private void OnOverFra()
    {
        m_fraButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonClicked);
        m_fraButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_fraButton.transform.FindChild("text").localPosition = new Vector3(-.45f, 0, -5);
        m_fraButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, 0, -5);
    }
    /// <summary>
    /// Resting look depends on whether Fra is m_currentLanguage, as in OnOffEng.
    /// </summary>
    private void OnOffFra()
    {
        if (m_currentLanguage != LanguageID.Fra)
            m_fraButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);
        else
            m_fraButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOn);


        if (m_currentLanguage != LanguageID.Fra)
            m_fraButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
        else
            m_fraButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_fraButton.transform.FindChild("text").localPosition = new Vector3(-.45f, .05f, -5);
        m_fraButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, .05f, -5);
    }

    //SPA ====================
    private void OnSpaPress()
    {
        // Spa press flow; the language is persisted only through the close step.
        if (m_currentLanguage != LanguageID.Spa)
            m_currentLanguage = LanguageID.Spa;
        _SetLanguageTo(LanguageID.Spa);
        _OnPressCloseSettings();
    }
    /// <summary>
    /// The hover look ignores m_currentLanguage, so even the selected button shows the clicked
    /// sprite while hovered.
    /// </summary>
    private void OnOverSpa()
    {
        m_spaButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonClicked);
        m_spaButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);      
        m_spaButton.transform.FindChild("text").localPosition = new Vector3(-.45f, 0, -5);
        m_spaButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, 0, -5);
    }
    /// <summary>
    /// Picks the on or off sprite for Spa from m_currentLanguage, then resets offsets.
    /// </summary>
    private void OnOffSpa()
    {
        if (m_currentLanguage != LanguageID.Spa)
            m_spaButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);
        else
            m_spaButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOn);


        if (m_currentLanguage != LanguageID.Spa)
            m_spaButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
        else
            m_spaButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_spaButton.transform.FindChild("text").localPosition = new Vector3(-.45f, .05f, -5);
        m_spaButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, .05f, -5);
    }

    //SChi ====================
    private void OnSChiPress()
    {
        // SChi press flow, identical in order to the other handlers.
        if (m_currentLanguage != LanguageID.SChi)
            m_currentLanguage = LanguageID.SChi;
        _SetLanguageTo(LanguageID.SChi);
        _OnPressCloseSettings();
    }
    private void OnOverSChi()
    {
        // Hover look for SChi; its button was found through the path "button root/s chi".
        m_schiButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonClicked);
        m_schiButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_schiButton.transform.FindChild("text").localPosition = new Vector3(-.45f, 0, -5);
        m_schiButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, 0, -5);
    }
    private void OnOffSChi()
    {
        // SChi resting look, chosen by comparing with m_currentLanguage.
        if (m_currentLanguage != LanguageID.SChi)
            m_schiButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);
        else
            m_schiButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOn);


        if (m_currentLanguage != LanguageID.SChi)
            m_schiButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
        else
            m_schiButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_schiButton.transform.FindChild("text").localPosition = new Vector3(-.45f, .05f, -5);
        m_schiButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, .05f, -5);
    }

    //GER ====================
    private void OnGerPress()
    {
        // Ger press flow: set, repaint, then close.
        if (m_currentLanguage != LanguageID.Ger)
            m_currentLanguage = LanguageID.Ger;
        _SetLanguageTo(LanguageID.Ger);
        _OnPressCloseSettings();
    }
    /// <summary>
    /// Hover look for Ger.
    /// </summary>
    private void OnOverGer()
    {
        m_gerButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonClicked);
        m_gerButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_gerButton.transform.FindChild("text").localPosition = new Vector3(-.45f, 0, -5);
        m_gerButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, 0, -5);
    }
    private void OnOffGer()
    {
        // Ger resting look from m_currentLanguage.
        if (m_currentLanguage != LanguageID.Ger)
            m_gerButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);
        else
            m_gerButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOn);


        if (m_currentLanguage != LanguageID.Ger)
            m_gerButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
        else
            m_gerButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_gerButton.transform.FindChild("text").localPosition = new Vector3(-.45f, .05f, -5);
        m_gerButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, .05f, -5);
    }

    //RUS ====================
    private void OnRusPress()
    {
        // Rus press flow; after closing, the Russian prefab would be chosen on the next load
        // because the index is saved.
        if (m_currentLanguage != LanguageID.Rus)
            m_currentLanguage = LanguageID.Rus;
        _SetLanguageTo(LanguageID.Rus);
        _OnPressCloseSettings();
    }
    private void OnOverRus()
    {
        // Hover look for Rus.
        m_rusButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonClicked);
        m_rusButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_rusButton.transform.FindChild("text").localPosition = new Vector3(-.45f, 0, -5);
        m_rusButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, 0, -5);
    }
    private void OnOffRus()
    {
        // Rus resting look from m_currentLanguage.
        if (m_currentLanguage != LanguageID.Rus)
            m_rusButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);
        else
            m_rusButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOn);


        if (m_currentLanguage != LanguageID.Rus)
            m_rusButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
        else
            m_rusButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_rusButton.transform.FindChild("text").localPosition = new Vector3(-.45f, .05f, -5);
        m_rusButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, .05f, -5);
    }


    //TChi ====================
    private void OnTChiPress()
    {
        // TChi press flow: set, repaint, then close.
        if (m_currentLanguage != LanguageID.TChi)
            m_currentLanguage = LanguageID.TChi;
        _SetLanguageTo(LanguageID.TChi);
        _OnPressCloseSettings();
    }
    private void OnOverTChi()
    {
        // Hover look for TChi.
        m_tchiButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonClicked);
        m_tchiButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_tchiButton.transform.FindChild("text").localPosition = new Vector3(-.45f, 0, -5);
        m_tchiButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, 0, -5);
    }
    private void OnOffTChi()
    {
        // TChi resting look from m_currentLanguage.
        if (m_currentLanguage != LanguageID.TChi)
            m_tchiButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);
        else
            m_tchiButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOn);


        if (m_currentLanguage != LanguageID.TChi)
            m_tchiButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
        else
            m_tchiButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_tchiButton.transform.FindChild("text").localPosition = new Vector3(-.45f, .05f, -5);
        m_tchiButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, .05f, -5);
    }

    //ITA ====================
    private void OnItaPress()
    {
        // Ita press flow: set, repaint, then close.
        if (m_currentLanguage != LanguageID.Ita)
            m_currentLanguage = LanguageID.Ita;
        _SetLanguageTo(LanguageID.Ita);
        _OnPressCloseSettings();
    }
    private void OnOverIta()
    {
        // Hover look for Ita.
        m_itaButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonClicked);
        m_itaButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_itaButton.transform.FindChild("text").localPosition = new Vector3(-.45f, 0, -5);
        m_itaButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, 0, -5);
    }
    private void OnOffIta()
    {
        // Ita resting look from m_currentLanguage.
        if (m_currentLanguage != LanguageID.Ita)
            m_itaButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);
        else
            m_itaButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOn);


        if (m_currentLanguage != LanguageID.Ita)
            m_itaButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
        else
            m_itaButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_itaButton.transform.FindChild("text").localPosition = new Vector3(-.45f, .05f, -5);
        m_itaButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, .05f, -5);
    }

    //THA ====================
    private void OnThaPress()
    {
        // Tha press flow: set, repaint, then close.
        if (m_currentLanguage != LanguageID.Tha)
            m_currentLanguage = LanguageID.Tha;
        _SetLanguageTo(LanguageID.Tha);
        _OnPressCloseSettings();
    }
    private void OnOverTha()
    {
        // Hover look for Tha.
        m_thaButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonClicked);
        m_thaButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_thaButton.transform.FindChild("text").localPosition = new Vector3(-.45f, 0, -5);
        m_thaButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, 0, -5);
    }
    private void OnOffTha()
    {
        // Tha resting look from m_currentLanguage.
        if (m_currentLanguage != LanguageID.Tha)
            m_thaButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);
        else
            m_thaButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOn);


        if (m_currentLanguage != LanguageID.Tha)
            m_thaButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
        else
            m_thaButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_thaButton.transform.FindChild("text").localPosition = new Vector3(-.45f, .05f, -5);
        m_thaButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, .05f, -5);
    }

    //Jpn ====================
    private void OnJpnPress()
    {
        // Jpn press flow: set, repaint, then close.
        if (m_currentLanguage != LanguageID.Jpn)
            m_currentLanguage = LanguageID.Jpn;
        _SetLanguageTo(LanguageID.Jpn);
        _OnPressCloseSettings();
    }
    private void OnOverJpn()
    {
        // Hover look for Jpn.
        m_jpnButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonClicked);
        m_jpnButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_jpnButton.transform.FindChild("text").localPosition = new Vector3(-.45f, 0, -5);
        m_jpnButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, 0, -5);
    }
    private void OnOffJpn()
    {
        // Jpn resting look from m_currentLanguage.
        if (m_currentLanguage != LanguageID.Jpn)
            m_jpnButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);
        else
            m_jpnButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOn);


        if (m_currentLanguage != LanguageID.Jpn)
            m_jpnButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
        else
            m_jpnButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_jpnButton.transform.FindChild("text").localPosition = new Vector3(-.45f, .05f, -5);
        m_jpnButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, .05f, -5);
    }

    //POR ====================
    private void OnPorPress()
    {
        // Por press flow: set, repaint, then close.
        if (m_currentLanguage != LanguageID.Por)
            m_currentLanguage = LanguageID.Por;
        _SetLanguageTo(LanguageID.Por);
        _OnPressCloseSettings();
    }
    private void OnOverPor()
    {
        // Hover look for Por.
        m_porButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonClicked);
        m_porButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_porButton.transform.FindChild("text").localPosition = new Vector3(-.45f, 0, -5);
        m_porButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, 0, -5);
    }
    private void OnOffPor()
    {
        // Por resting look from m_currentLanguage.
        if (m_currentLanguage != LanguageID.Por)
            m_porButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);
        else
            m_porButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOn);


        if (m_currentLanguage != LanguageID.Por)
            m_porButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
        else
            m_porButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_porButton.transform.FindChild("text").localPosition = new Vector3(-.45f, .05f, -5);
        m_porButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, .05f, -5);
    }

    //MAL ====================
    private void OnMalPress()
    {
        // Mal press flow: set, repaint, then close.
        if (m_currentLanguage != LanguageID.Mal)
            m_currentLanguage = LanguageID.Mal;
        _SetLanguageTo(LanguageID.Mal);
        _OnPressCloseSettings();
    }
    private void OnOverMal()
    {
        // Hover look for Mal.
        m_malButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonClicked);
        m_malButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_malButton.transform.FindChild("text").localPosition = new Vector3(-.45f, 0, -5);
        m_malButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, 0, -5);
    }
    private void OnOffMal()
    {
        // Mal resting look from m_currentLanguage.
        if (m_currentLanguage != LanguageID.Mal)
            m_malButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);
        else
            m_malButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOn);


        if (m_currentLanguage != LanguageID.Mal)
            m_malButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
        else
            m_malButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_malButton.transform.FindChild("text").localPosition = new Vector3(-.45f, .05f, -5);
        m_malButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, .05f, -5);
    }

    //KOR ====================
    private void OnKorPress()
    {
        // Kor press flow: set, repaint, then close.
        if (m_currentLanguage != LanguageID.Kor)
            m_currentLanguage = LanguageID.Kor;
        _SetLanguageTo(LanguageID.Kor);
        _OnPressCloseSettings();
    }
    private void OnOverKor()
    {
        // Hover look for Kor.
        m_korButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonClicked);
        m_korButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_korButton.transform.FindChild("text").localPosition = new Vector3(-.45f, 0, -5);
        m_korButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, 0, -5);
    }
    private void OnOffKor()
    {
        // Kor resting look from m_currentLanguage.
        if (m_currentLanguage != LanguageID.Kor)
            m_korButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);
        else
            m_korButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOn);


        if (m_currentLanguage != LanguageID.Kor)
            m_korButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
        else
            m_korButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_korButton.transform.FindChild("text").localPosition = new Vector3(-.45f, .05f, -5);
        m_korButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, .05f, -5);
    }

    //BPOR ====================
    private void OnBPorPress()
    {
        // BPor press flow: set, repaint, then close.
        if (m_currentLanguage != LanguageID.BPor)
            m_currentLanguage = LanguageID.BPor;
        _SetLanguageTo(LanguageID.BPor);
        _OnPressCloseSettings();
    }
    private void OnOverBPor()
    {
        // Hover look for BPor.
        m_bporButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonClicked);
        m_bporButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_bporButton.transform.FindChild("text").localPosition = new Vector3(-.45f, 0, -5);
        m_bporButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, 0, -5);
    }
    private void OnOffBPor()
    {
        // BPor resting look from m_currentLanguage.
        if (m_currentLanguage != LanguageID.BPor)
            m_bporButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);
        else
            m_bporButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOn);


        if (m_currentLanguage != LanguageID.BPor)
            m_bporButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
        else
            m_bporButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_bporButton.transform.FindChild("text").localPosition = new Vector3(-.45f, .05f, -5);
        m_bporButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, .05f, -5);
    }

    //IND ====================
    private void OnIndPress()
    {
        // Ind press flow: set, repaint, then close.
        if (m_currentLanguage != LanguageID.Ind)
            m_currentLanguage = LanguageID.Ind;
        _SetLanguageTo(LanguageID.Ind);
        _OnPressCloseSettings();
    }
    private void OnOverInd()
    {
        // Hover look for Ind.
        m_indButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonClicked);
        m_indButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_indButton.transform.FindChild("text").localPosition = new Vector3(-.45f, 0, -5);
        m_indButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, 0, -5);
    }
    private void OnOffInd()
    {
        // Ind resting look from m_currentLanguage.
        if (m_currentLanguage != LanguageID.Ind)
            m_indButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);
        else
            m_indButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOn);


        if (m_currentLanguage != LanguageID.Ind)
            m_indButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
        else
            m_indButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0, 0, 0, 1);
        m_indButton.transform.FindChild("text").localPosition = new Vector3(-.45f, .05f, -5);
        m_indButton.transform.FindChild("flag").localPosition = new Vector3(0.35f, .05f, -5);
    }

    //CLOSE ====================
    private void OnPressCloseSettings()
    {
        // The close button keeps the stored language: it reloads the saved index before closing,
        // so the later save in _OnPressCloseSettings writes back the same value. Without
        // DataManager, m_currentLanguage is kept as it stands.
        if (DataManager.Instance != null)
        {
            m_currentLanguage = (LanguageID)DataManager.Instance.GetLanguageIndex();
        }
        // Repaints the highlight for the reloaded language before the shared close step.
        _SetLanguageTo(m_currentLanguage);
        _OnPressCloseSettings();
    }

    /// <summary>
    /// Shared close step for both the language buttons and the close button: leave the scene,
    /// commit m_currentLanguage, then refresh the title and character. SceneManager and GameManager
    /// instances are used without null checks, unlike DataManager and TitleManager.
    /// </summary>
    private void _OnPressCloseSettings()
    {
        // Exits before committing, so _ConfirmLanguageTo rebuilds the title screen after this
        // scene is left.
        SceneManager.Instance.ExitCurrentScene();

        // Saves and applies whatever m_currentLanguage holds at this point, a new choice or the
        // reloaded saved one.
        _ConfirmLanguageTo(m_currentLanguage);

        if (TitleManager.Instance != null)
        {
            // Runs only when a title screen exists, after it was rebuilt for the language.
            TitleManager.Instance.SetFace();
            TitleManager.Instance.ShowText();
        }

        // Re-applies the current character index with the flag set to true, so the character is
        // refreshed after the language change even though the index is unchanged.
        GameManager.Instance.ChangeCharacter(GameManager.Instance.CurrentCharacterIndex, true);
    }

    //OVERLAY RED X BUTTON

    private void OnOffOptionsX()
    {
        // Resting look of the close icon: normal X sprite raised to y 0.03, z 1.
        m_optionsXButton.transform.FindChild("icon_x").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.XButton);
        // The y offset mirrors OnOverOptionsX; the two differ by 0.06.
        m_optionsXButton.transform.FindChild("icon_x").localPosition = new Vector3(0, .03f, 1);
    }

    private void OnOverOptionsX()
    {
        // Hovered look: pressed X sprite, lowered to y -0.03.
        m_optionsXButton.transform.FindChild("icon_x").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.XButtonDown);
        // Keeps z at 1, the same as the resting position, so only the height changes.
        m_optionsXButton.transform.FindChild("icon_x").localPosition = new Vector3(0, -.03f, 1);
    }
}
