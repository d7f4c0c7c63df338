/*
 * Builds and drives the title screen. _Initialize reads the saved language and character index,
 * loads the language-specific title prefab through CreateTitleScreen, paints the costume face and
 * coin total, and then shows or precaches an interstitial ad. CreateTitleScreen destroys any
 * current screen object, loads the prefab for the given language, wires the four buttons to the
 * new children and applies language overrides through UpdateLanguage. Press handlers open other
 * scenes only when the current scene equals GameScene.m_scene, while hover handlers swap sprites,
 * colors and local offsets on children found by path.
 */
using UnityEngine;
using PRIRORA.UI;
        
/// <summary>
/// Derives from Manager and overrides its init check, initialization and per-frame update; the
/// frame update is empty, so every change on screen comes from button callbacks and public calls.
/// </summary>
public class TitleManager : Manager 
{
	/// <summary>
	/// Title is 0, Settings 1, Language 2 and Size 3, so Size's value equals the number of entries
	/// before it.
	/// </summary>
	public enum TitleState
	{
		Title = 0,
		Settings,
		Language,
		Size
	};

	/// <summary>
	/// Stays null until _Initialize reaches its end, so Instance returns null and _HasInitialized
	/// reports false while the screen is still being built.
	/// </summary>
	private static TitleManager s_manager = null;
    public static TitleManager Instance { get { return s_manager; } }

    /// <summary>
    /// Returns whichever screen object is current; CreateTitleScreen destroys and replaces it, so a
    /// reference kept from before a rebuild points at a destroyed object.
    /// </summary>
    public GameObject TitleObj { get { return m_titleScreenObj; } }

    /// <summary>
    /// Root of the loaded title prefab; every button, label and icon below is reached from it by
    /// child path, such as coins/text or language/flag.
    /// </summary>
    private GameObject m_titleScreenObj;
    /// <summary>
    /// The four button wrappers are recreated by every CreateTitleScreen call and belong to
    /// children of the current m_titleScreenObj.
    /// </summary>
    private UIButton m_playButton;
    private UIButton m_costumeButton;
    private UIButton m_languageButton;
	private UIButton m_settingsButton;

    /// <summary>
    /// Character index read from DataManager; values 0 to 19 map to face sprites, and the field
    /// default 0 applies when DataManager is absent.
    /// </summary>
    private int m_charIndex;
    /// <summary>
    /// Language of the screen currently built; CreateTitleScreen sets it before loading the prefab.
    /// </summary>
    private LanguageManager.LanguageID m_currentLanguage;
	/// <summary>
	/// Read only by OnPressBack; the field's default value is Title, the state in which back leads
	/// to QuitScene.
	/// </summary>
	private TitleState m_titleState;
	/// <summary>
	/// Per-axis factor multiplied into the prefab scale by CreateTitleScreen; starts as Vector3.one
	/// and is replaced by Main.Instance.AspectScale in _Initialize.
	/// </summary>
	private Vector3 m_defaultScale = Vector3.one;
    /// <summary>
    /// Has init flag
    /// </summary>
    /// <returns>true/false whether this manager has been initialized</returns>
    protected override bool _HasInitialized()
    {
        // Ties the initialized state to the singleton, which _Initialize assigns only after the
        // screen, face and coins are set up.
        return (s_manager != null);
    }

    /// <summary>
    /// INitialize 
    /// </summary>
    /// <param name="param">Params</param>
    protected override void _Initialize(params object[] param)
    {
		// Must be read before CreateTitleScreen, which multiplies the prefab scale by this value;
		// for example a prefab scale of (1, 1, 1) with an AspectScale of (0.9, 1, 1) becomes (0.9,
		// 1, 1).
		m_defaultScale = Main.Instance.AspectScale;
        // setup title screen
        if (DataManager.Instance != null)
            m_currentLanguage = (LanguageManager.LanguageID)DataManager.Instance.GetLanguageIndex();

        // Without DataManager the language keeps the field's default enum value and the screen is
        // built for that value.
        CreateTitleScreen(m_currentLanguage);

        if (DataManager.Instance != null)
            m_charIndex = DataManager.Instance.GetCurrentCharIndex();

        // The costume button exists only after CreateTitleScreen, so the face is set here and not
        // earlier. Each index from 0 to 19 picks a Normal sprite; any other index leaves the
        // prefab's face as it is. The same table appears in SetFace, OnOffCostume and
        // OnOverCostume (the last with Clicked sprites), so a new character must be added to all
        // four.
        switch (m_charIndex)
        {
            case 0:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.lionNormal);
                break;
            case 1:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.cubeyNormal);
                break;
            case 2:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.businessNormal);
                break;
            case 3:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.catNormal);
                break;
            case 4:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.tigerNormal);
                break;
            case 5:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.fairyNormal);
                break;
            case 6:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.chickenNormal);
                break;
            case 7:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.horseNormal);
                break;
            case 8:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.robotNormal);
                break;
            case 9:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.superheroNormal);
                break;
            case 10:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.madNormal);
                break;
            case 11:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.bikerNormal);
                break;
            case 12:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.discoNormal);
                break;
            case 13:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.neanNormal);
                break;
            case 14:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.unicornNormal);
                break;
            case 15:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.samuraiNormal);
                break;
            case 16:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.goldNormal);
                break;
            case 17:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.wizNormal);
                break;
            case 18:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.alienNormal);
                break;
            case 19:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.clockNormal);
                break;
        }

        // Repeats the coin placement and gold text also done at the end of CreateTitleScreen; it
        // needs a scene object named UICamera that carries a camera.
        Camera uiCam = GameObject.Find("UICamera").camera;

        // setup UI elements
        m_titleScreenObj.transform.FindChild("coins").transform.position = new Vector3(m_titleScreenObj.transform.FindChild("coins").transform.position.x, uiCam.ViewportToWorldPoint(new Vector3(0.0f, 1.0f, 1.0f)).y, m_titleScreenObj.transform.FindChild("coins").transform.position.z);
        m_titleScreenObj.transform.FindChild("coins/text").GetComponent<TextMesh>().text = GameManager.Instance.Gold.ToString();
        // From here on Instance and _HasInitialized see this manager.
        s_manager = this;

        // Show ad on load title
        if (PRIRORA.Ads.AdManager.Instance != null)
        {
            // When an interstitial is ready it is shown now; _OnShowAd and _OnHideAd pause and
            // resume all sound around it.
            if (PRIRORA.Ads.AdManager.Instance.IsAdAvailable(PRIRORA.Ads.AdType.Interstitial))
            {
                PRIRORA.Ads.AdManager.Instance.ShowInterstitialAd(this._OnShowAd, this._OnHideAd, null);
            }
            else
            {
                // Otherwise a precache starts with a callback as its second argument; that
                // callback shows the ad and then starts another precache with null callbacks. The
                // AdManager instance is checked again inside because the callback can run after
                // this method has returned.
                PRIRORA.Ads.AdManager.Instance.PrecacheAd(PRIRORA.Ads.AdType.Interstitial, ()=> {
                    if (PRIRORA.Ads.AdManager.Instance != null)
                    {
                        PRIRORA.Ads.AdManager.Instance.ShowInterstitialAd(this._OnShowAd, this._OnHideAd, null);
                        PRIRORA.Ads.AdManager.Instance.PrecacheAd(PRIRORA.Ads.AdType.Interstitial, null, null);
                    }
                }, null);
            }
        }
    }
	
	/// <summary>
    /// Update the Title Screen
	/// </summary>
	/// <param name="dt">delta time since last frame</param>
    protected override void _Update(float dt)
    {
    }

    /// <summary>
    /// Rewrites the coin label from GameManager.Instance.Gold; does nothing when no screen exists
    /// or the prefab has no coins/text child.
    /// </summary>
    public void UpdateCoins()
    {
        if (m_titleScreenObj == null)
            return;

        if (m_titleScreenObj.transform.FindChild("coins/text") != null)
            m_titleScreenObj.transform.FindChild("coins/text").GetComponent<TextMesh>().text = GameManager.Instance.Gold.ToString();
    }
    
    /// <summary>
    /// Only the Title state is handled; in any other state a back press does nothing here.
    /// </summary>
    public void OnPressBack()
    {
		if ( m_titleState == TitleState.Title )
		{
			SceneManager.Instance.SetCurrentSceneChild<QuitScene>();
		}
    }

	/// <summary>
	/// Hides six children: the language flag and label, the costume face, the settings icon and
	/// both play text layers. OnPressCostume calls this before opening the shop.
	/// </summary>
	public void HideText()
	{
		if ( m_titleScreenObj != null )
		{
			UtilityLib.SafeSetActive(m_titleScreenObj.transform.FindChild("language/flag").gameObject, false);
			UtilityLib.SafeSetActive(m_titleScreenObj.transform.FindChild("language/text").gameObject, false);
			UtilityLib.SafeSetActive(m_titleScreenObj.transform.FindChild("costume/face").gameObject, false);
			UtilityLib.SafeSetActive(m_titleScreenObj.transform.FindChild("settings/settings").gameObject, false);
			UtilityLib.SafeSetActive(m_titleScreenObj.transform.FindChild("play/text over").gameObject, false);
			UtilityLib.SafeSetActive(m_titleScreenObj.transform.FindChild("play/text under").gameObject, false);
		}
	}

	/// <summary>
	/// Counterpart of HideText with the same six paths, so a child added to one list has to be
	/// added to the other.
	/// </summary>
	public void ShowText()
	{
		if ( m_titleScreenObj != null )
		{
			UtilityLib.SafeSetActive(m_titleScreenObj.transform.FindChild("language/flag").gameObject, true);
			UtilityLib.SafeSetActive(m_titleScreenObj.transform.FindChild("language/text").gameObject, true);
			UtilityLib.SafeSetActive(m_titleScreenObj.transform.FindChild("costume/face").gameObject, true);
			UtilityLib.SafeSetActive(m_titleScreenObj.transform.FindChild("settings/settings").gameObject, true);
			UtilityLib.SafeSetActive(m_titleScreenObj.transform.FindChild("play/text over").gameObject, true);
			UtilityLib.SafeSetActive(m_titleScreenObj.transform.FindChild("play/text under").gameObject, true);
		}
	}

    /// <summary>
    /// Re-reads the current character from DataManager and applies its Normal face. The early
    /// return tests the button's transform, so m_costumeButton must already have been created by
    /// CreateTitleScreen.
    /// </summary>
    public void SetFace()
    {
        if (m_costumeButton.transform == null)
            return;

        if (DataManager.Instance != null)
            m_charIndex = DataManager.Instance.GetCurrentCharIndex();

        // Without DataManager, m_charIndex keeps its previous value and the face is set from that.
        switch (m_charIndex)
        {
            case 0:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.lionNormal);
                break;
            case 1:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.cubeyNormal);
                break;
            case 2:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.businessNormal);
                break;
            case 3:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.catNormal);
                break;
            case 4:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.tigerNormal);
                break;
            case 5:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.fairyNormal);
                break;
            case 6:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.chickenNormal);
                break;
            case 7:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.horseNormal);
                break;
            case 8:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.robotNormal);
                break;
            case 9:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.superheroNormal);
                break;
            case 10:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.madNormal);
                break;
            case 11:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.bikerNormal);
                break;
            case 12:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.discoNormal);
                break;
            case 13:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.neanNormal);
                break;
            case 14:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.unicornNormal);
                break;
            case 15:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.samuraiNormal);
                break;
            case 16:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.goldNormal);
                break;
            case 17:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.wizNormal);
                break;
            case 18:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.alienNormal);
                break;
            case 19:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.clockNormal);
                break;
        }
    }

    /// <summary>
    /// Applies per-language overrides in three independent switches: label text, flag sprite and
    /// logo sprite. The first two cover the same ten languages, so for Eng, Jpn, Kor, Rus, Tha and
    /// any other value the prefab's own labels and flag stay. For example Fra gets PlayText(Fra),
    /// the Fra flag and, having no logo case, LogoEn, while Jpn keeps its labels and flag but gets
    /// LogoJap.
    /// </summary>
    public void UpdateLanguage(LanguageManager.LanguageID id)
    {
        switch (id)
        {
            case LanguageManager.LanguageID.Fra:
            case LanguageManager.LanguageID.Spa:
            case LanguageManager.LanguageID.SChi:
            case LanguageManager.LanguageID.Ger:
            case LanguageManager.LanguageID.TChi:
            case LanguageManager.LanguageID.Ita:
            case LanguageManager.LanguageID.Por:
            case LanguageManager.LanguageID.Mal:
            case LanguageManager.LanguageID.BPor:
            case LanguageManager.LanguageID.Ind:
                // Both play layers get the same string because the hover handlers stack them with
                // a 0.03 vertical offset.
                m_playButton.transform.FindChild("text over").GetComponent<TextMesh>().text = TextParam.PlayText(id);
                m_playButton.transform.FindChild("text under").GetComponent<TextMesh>().text = TextParam.PlayText(id);
                m_languageButton.transform.FindChild("text").GetComponent<TextMesh>().text = TextParam.LangText(id);
                break;
            default:
                break;
        }

        // Each of the ten languages from the first switch maps to a SpriteID of the same name.
        switch (id)
        {
            case LanguageManager.LanguageID.SChi:
                m_languageButton.transform.FindChild("flag").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SChi);
                break;
            case LanguageManager.LanguageID.TChi:
                m_languageButton.transform.FindChild("flag").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.TChi);
                break;
            case LanguageManager.LanguageID.Fra:
                m_languageButton.transform.FindChild("flag").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.Fra);
                break;
            case LanguageManager.LanguageID.Ger:
                m_languageButton.transform.FindChild("flag").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.Ger);
                break;
            case LanguageManager.LanguageID.Ita:
                m_languageButton.transform.FindChild("flag").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.Ita);
                break;
            case LanguageManager.LanguageID.Por:
                m_languageButton.transform.FindChild("flag").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.Por);
                break;
            case LanguageManager.LanguageID.BPor:
                m_languageButton.transform.FindChild("flag").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.BPor);
                break;
            case LanguageManager.LanguageID.Spa:
                m_languageButton.transform.FindChild("flag").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.Spa);
                break;
            case LanguageManager.LanguageID.Mal:
                m_languageButton.transform.FindChild("flag").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.Mal);
                break;
            case LanguageManager.LanguageID.Ind:
                m_languageButton.transform.FindChild("flag").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.Ind);
                break;
        }
		// Every language reaches a logo sprite here; default covers Eng and those without their
		// own logo case, such as Fra, Ger, Ita, Por and BPor.
		switch (id)
		{
			case LanguageManager.LanguageID.SChi:
				m_titleScreenObj.transform.FindChild("logo/logo text").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.LogoSChi);
				break;
			case LanguageManager.LanguageID.TChi:
				m_titleScreenObj.transform.FindChild("logo/logo text").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.LogoTChi);
				break;
			case LanguageManager.LanguageID.Ind:
				m_titleScreenObj.transform.FindChild("logo/logo text").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.LogoInd);
				break;
			case LanguageManager.LanguageID.Jpn:
				m_titleScreenObj.transform.FindChild("logo/logo text").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.LogoJap);
				break;
			case LanguageManager.LanguageID.Kor:
				m_titleScreenObj.transform.FindChild("logo/logo text").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.LogoKor);
				break;
			case LanguageManager.LanguageID.Mal:
				m_titleScreenObj.transform.FindChild("logo/logo text").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.LogoMal);
				break;
			case LanguageManager.LanguageID.Rus:
				m_titleScreenObj.transform.FindChild("logo/logo text").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.LogoRus);
				break;
			case LanguageManager.LanguageID.Spa:
				m_titleScreenObj.transform.FindChild("logo/logo text").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.LogoSpa);
				break;
			case LanguageManager.LanguageID.Tha:
				m_titleScreenObj.transform.FindChild("logo/logo text").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.LogoThai);
				break;
			default:
				m_titleScreenObj.transform.FindChild("logo/logo text").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.LogoEn);
				break;
		}
    }

    /// <summary>
    /// Rebuilds the whole title screen for a language. The old object is destroyed first, so a
    /// repeat call replaces the buttons and handlers instead of stacking them. The prefab is loaded
    /// and scaled, the four buttons are wired, the coins are placed, and UpdateLanguage runs last
    /// because it writes into the children of the new buttons.
    /// </summary>
    public void CreateTitleScreen(LanguageManager.LanguageID language)
    {
        m_currentLanguage = language;

		if ( m_titleScreenObj != null )
		{
			// The field is cleared right after Destroy so it never refers to the destroyed object.
			Destroy(m_titleScreenObj);
			m_titleScreenObj = null;
		}

        // Eng, Jpn, Kor, Rus and Tha each have their own prefab, SChi and TChi share one, and
        // every other language uses OtherTitleScreen; UpdateLanguage then fills in text for the
        // ten languages it lists.
        switch (language)
        {
			case LanguageManager.LanguageID.Eng:
				m_titleScreenObj = ResourceLoader.GetResource(PrefabID.TitleScreen);
				break;
			case LanguageManager.LanguageID.SChi:
			case LanguageManager.LanguageID.TChi:
				m_titleScreenObj = ResourceLoader.GetResource(PrefabID.ChineseTitleScreen);
				break;
			case LanguageManager.LanguageID.Jpn:
				m_titleScreenObj = ResourceLoader.GetResource(PrefabID.JapaneseTitleScreen);
				break;
			case LanguageManager.LanguageID.Kor:
				m_titleScreenObj = ResourceLoader.GetResource(PrefabID.KoreanTitleScreen);
				break;
			case LanguageManager.LanguageID.Rus:
				m_titleScreenObj = ResourceLoader.GetResource(PrefabID.RussianTitleScreen);
				break;
			case LanguageManager.LanguageID.Tha:
				m_titleScreenObj = ResourceLoader.GetResource(PrefabID.ThaiTitleScreen);
				break;
			default:
				m_titleScreenObj = ResourceLoader.GetResource( PrefabID.OtherTitleScreen);
				break;
         }

		// Apply aspect ratio fix
		m_titleScreenObj.transform.localScale = new Vector3(m_titleScreenObj.transform.localScale.x * m_defaultScale.x, m_titleScreenObj.transform.localScale.y * m_defaultScale.y, m_titleScreenObj.transform.localScale.z * m_defaultScale.z);

        // Play button
        m_playButton = UILib.AddDefaultButton(m_titleScreenObj.transform.FindChild("play"), OnPressPlay);
        // The text color and offset changes on hover come from OnOverPlay and OnOffPlay, set
        // below.
        m_playButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP, ResourceLoader.GetResource(SpriteID.PlayButton));
        // Each button gets an over and an off handler, and each pair undoes the other's changes to
        // sprites, colors and positions.
        m_playButton.HoverOverDeleg = OnOverPlay;
        m_playButton.HoverOffDeleg = OnOffPlay;
        
        // Costumes
        m_costumeButton = UILib.AddDefaultButton(m_titleScreenObj.transform.FindChild("costume"), OnPressCostume);
        m_costumeButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP, ResourceLoader.GetResource(SpriteID.GreenButton));
        m_costumeButton.HoverOffDeleg = OnOffCostume;
        m_costumeButton.HoverOverDeleg = OnOverCostume;

        // Language
        m_languageButton = UILib.AddDefaultButton(m_titleScreenObj.transform.FindChild("language"), OnPressLanguage);
        m_languageButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP, ResourceLoader.GetResource(SpriteID.FlagYellowButton));
        m_languageButton.HoverOverDeleg = OnOverLanguage;
        m_languageButton.HoverOffDeleg = OnOffLanguage;

        // Settings
		m_settingsButton = UILib.AddDefaultButton(m_titleScreenObj.transform.FindChild("settings"), OnPressSettings);
		m_settingsButton.SetAnimation(UIButton.HoverAnimTypes.SPRITE_SWAP, ResourceLoader.GetResource(SpriteID.FlagYellowButton));
		m_settingsButton.HoverOffDeleg = OnOffSettings;
		m_settingsButton.HoverOverDeleg = OnOverSettings;

        // Found by name; ViewportToWorldPoint(0, 1, 1) is the world point at the top edge of the
        // camera view at depth 1, and only its y replaces the coin object's y, so x and z from the
        // prefab stay.
        Camera uiCam = GameObject.Find("UICamera").camera;

        // setup UI elements
        m_titleScreenObj.transform.FindChild("coins").transform.position = new Vector3(m_titleScreenObj.transform.FindChild("coins").transform.position.x, uiCam.ViewportToWorldPoint(new Vector3(0.0f, 1.0f, 1.0f)).y, m_titleScreenObj.transform.FindChild("coins").transform.position.z);
        // Gold is read once at build time; later changes need UpdateCoins.
        m_titleScreenObj.transform.FindChild("coins/text").GetComponent<TextMesh>().text = GameManager.Instance.Gold.ToString();

        // Runs last because it writes into children of the buttons created above and into the new
        // logo.
        this.UpdateLanguage(language);
    }

    #region Button event methods

    // Called when the play button is pressed
    private void OnPressPlay()
    {
        // Presses count only while the current scene is GameScene.m_scene; when any other scene is
        // current, the press is ignored.
        if (SceneManager.Instance.CurrentScene == GameScene.m_scene)
        {
            GameManager.Instance.TriggerGameStart(m_titleScreenObj, false);
        }
    }

    // Called when mouse hover on the play button
    private void OnOverPlay()
    {
        // Hover puts the top layer at y 0 and the under layer at y -0.03, keeping it 0.03 below.
        // Channel values are written out of 255 and divided to fit Color's 0 to 1 range.
        m_playButton.transform.FindChild("text over").GetComponent<TextMesh>().color = new Color(232.0f / 255.0f, 37.0f / 255.0f, 30.0f / 255.0f, 1.0f);
        m_playButton.transform.FindChild("text over").localPosition = new Vector3(0.0f, 0.0f, 0.0f);

        m_playButton.transform.FindChild("text under").GetComponent<TextMesh>().color = new Color(100.0f / 255.0f, 0.0f, 40.0f / 255.0f, 1.0f);
        m_playButton.transform.FindChild("text under").localPosition = new Vector3(0.0f, -0.03f, 0.0f);
    }

    // Called when mouse leave the hover area of the play butto
    private void OnOffPlay()
    {
        // Undoes OnOverPlay: the layers return to y 0.15 and 0.12, the same 0.03 gap lifted by
        // 0.15, with their resting colors.
        m_playButton.transform.FindChild("text over").GetComponent<TextMesh>().color = new Color(222.0f / 255.0f, 191.0f / 255.0f, 36.0f / 255.0f, 1.0f);
        m_playButton.transform.FindChild("text over").localPosition = new Vector3(0.0f, 0.15f, 0.0f);

        m_playButton.transform.FindChild("text under").GetComponent<TextMesh>().color = new Color(252.0f / 255.0f, 144.0f / 255.0f, 0.0f, 1.0f);
        m_playButton.transform.FindChild("text under").localPosition = new Vector3(0.0f, 0.12f, 0.0f);
    }

    // Called when costume button is pressed
    private void OnPressCostume()
    {
        if (SceneManager.Instance.CurrentScene == GameScene.m_scene)
        {
            // The analytics call gets the shop count before the increment; with a stored count of
            // 3 the event logs 3, then 4 is saved and written to the device.
            AnalyticsUtil.LogCharacterShopOpened(DataManager.Instance.GetHighScore(), DataManager.Instance.GetShopTimes());
            DataManager.Instance.SaveShopTimes(DataManager.Instance.GetShopTimes() + 1);
            DataManager.Instance.SaveToDevice();
			// Labels and icons are hidden before the shop scene opens; HideText lists the children
			// affected.
			this.HideText();
            SceneManager.Instance.SetCurrentSceneChild<ShopScene>(ShopManager.Instance);
        }
    }

    //mouse is no longer over the costume
    private void OnOffCostume()
    {
        // Reads the character again on every call, so the resting face follows DataManager's
        // current index; without DataManager the last stored index is used.
        if (DataManager.Instance != null)
            m_charIndex = DataManager.Instance.GetCurrentCharIndex();

        switch (m_charIndex)
        {
            case 0:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.lionNormal);
                break;
            case 1:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.cubeyNormal);
                break;
            case 2:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.businessNormal);
                break;
            case 3:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.catNormal);
                break;
            case 4:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.tigerNormal);
                break;
            case 5:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.fairyNormal);
                break;
            case 6:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.chickenNormal);
                break;
            case 7:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.horseNormal);
                break;
            case 8:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.robotNormal);
                break;
            case 9:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.superheroNormal);
                break;
            case 10:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.madNormal);
                break;
            case 11:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.bikerNormal);
                break;
            case 12:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.discoNormal);
                break;
            case 13:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.neanNormal);
                break;
            case 14:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.unicornNormal);
                break;
            case 15:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.samuraiNormal);
                break;
            case 16:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.goldNormal);
                break;
            case 17:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.wizNormal);
                break;
            case 18:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.alienNormal);
                break;
            case 19:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.clockNormal);
                break;
        }
        // Resting face position; OnOverCostume lowers it to y -0.1.
        m_costumeButton.transform.FindChild("face").localPosition = new Vector3(0f, 0f, 0f);
    }

    //mouse is over the costume
    private void OnOverCostume()
    {
        // Same index-to-sprite table as OnOffCostume but with Clicked sprites; an index outside 0
        // to 19 keeps the current sprite, though the face still moves down.
        if (DataManager.Instance != null)
            m_charIndex = DataManager.Instance.GetCurrentCharIndex();

        switch (m_charIndex)
        {
            case 0:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.lionClicked);
                break;
            case 1:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.cubeyClicked);
                break;
            case 2:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.businessClicked);
                break;
            case 3:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.catClicked);
                break;
            case 4:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.tigerClicked);
                break;
            case 5:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.fairyClicked);
                break;
            case 6:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.chickenClicked);
                break;
            case 7:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.horseClicked);
                break;
            case 8:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.robotClicked);
                break;
            case 9:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.superheroClicked);
                break;
            case 10:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.madClicked);
                break;
            case 11:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.bikerClicked);
                break;
            case 12:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.discoClicked);
                break;
            case 13:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.neanClicked);
                break;
            case 14:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.unicornClicked);
                break;
            case 15:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.samuraiClicked);
                break;
            case 16:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.goldClicked);
                break;
            case 17:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.wizClicked);
                break;
            case 18:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.alienClicked);
                break;
            case 19:
                m_costumeButton.transform.FindChild("face").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.clockClicked);
                break;
        }
        // Lowers the face by 0.1, a larger drop than the 0.075 step used by the language and
        // settings buttons.
        m_costumeButton.transform.FindChild("face").localPosition = new Vector3(0f, -0.1f, 0f);
    }

    //called when language button is pressed
    private void OnPressLanguage()
    {
        // Same scene check as the other press handlers.
        if (SceneManager.Instance.CurrentScene == GameScene.m_scene)
        {
            SceneManager.Instance.SetCurrentSceneChild<LanguageScene>();
        }
    }

    //language button has moused over
    private void OnOverLanguage()
    {
        // The button's own renderer is swapped here, while its label and flag are children moved
        // below.
        m_languageButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonClicked);

        m_languageButton.transform.FindChild("text").GetComponent<TextMesh>().color = new Color(0f, 0f, 0f);
        // The label's y drops from 0.1 to 0.025 and the flag's from 0.075 to 0, both by 0.075;
        // OnOffLanguage restores them.
        m_languageButton.transform.FindChild("text").localPosition = new Vector3(-0.45f, 0.025f, 0f);

        m_languageButton.transform.FindChild("flag").localPosition = new Vector3(0.3f, 0f, 0f);
    }

    //language button mouse is off on
    private void OnOffLanguage()
    {
        // Inverse of OnOverLanguage: resting sprite, white label and the raised label and flag
        // positions.
        m_languageButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.flagButtonOff);

        m_languageButton.transform.FindChild("text").GetComponent<TextMesh>().color = Color.white;
        m_languageButton.transform.FindChild("text").localPosition = new Vector3(-0.45f, 0.1f, 0f);

        m_languageButton.transform.FindChild("flag").localPosition = new Vector3(0.3f, 0.075f, 0f);
    }

    //called when settings button is pressed
    private void OnPressSettings()
    {
        // Opens OptionsScene under the same scene check as the other press handlers.
        if (SceneManager.Instance.CurrentScene == GameScene.m_scene)
        {
            SceneManager.Instance.SetCurrentSceneChild<OptionsScene>();
        }
    }

    //settings button mouse in mouse off state
    private void OnOffSettings()
    {
        // The resting icon sits at y 0.075; OnOverSettings swaps to the down sprite and drops it
        // to 0, the same 0.075 step as the language button.
        m_settingsButton.transform.FindChild("settings").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.optionsButton);
        m_settingsButton.transform.FindChild("settings").localPosition = new Vector3(0f, 0.075f, 0f);
    }

    //settings button is mouse over
    private void OnOverSettings()
    {
        m_settingsButton.transform.FindChild("settings").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.optionsButtonDown);
        m_settingsButton.transform.FindChild("settings").localPosition = new Vector3(0f, 0f, 0f);
    }
	
	/// <summary>
	/// Passed as the show callback for interstitial ads in _Initialize; sound pauses only if a
	/// SoundManager exists.
	/// </summary>
	private void _OnShowAd()
	{
		if (SoundManager.Instance != null) {
			SoundManager.Instance.PauseAllSound();
		}
	}
	
	/// <summary>
	/// Hide callback paired with _OnShowAd; it resumes the sound that _OnShowAd paused, again only
	/// when a SoundManager exists.
	/// </summary>
	private void _OnHideAd()
	{
		if (SoundManager.Instance != null) {
			SoundManager.Instance.ResumeAllSound();
		}
	}

    #endregion
}
