/*
 * Runs the character shop screen. _CreateStore loads a language-specific equipment screen, then
 * wires its buttons and text. _Update lets the user drag a horizontal list of 20 characters, snaps
 * it to the selected slot and shows either the play button or the coin and money buy buttons,
 * depending on the unlock flag in the shared GameParam.unlockedCharacters array. Coin purchases
 * change gold and unlock flags directly, then save through DataManager. Money purchases and
 * restores first check internet access through callbacks. When a fail or success popup is shown,
 * the equipment screen is destroyed and _Update only waits for a tap, which calls OnConfirm to
 * remove the popup and rebuild the store.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PRIRORA.UI;

/// <summary>
/// Manager that deals with the game shop
/// </summary>
public class ShopManager : Manager
{
#region Constants
	/// <summary>
	/// The character count.
	/// </summary>
	private const int CHARACTER_COUNT = 20;

	/// <summary>
	/// The min snap value for the list.
	/// </summary>
	private const int MIN_CHAR_SCROLL = 0;

	/// <summary>
	/// The max snap value for the list.
	/// </summary>
	private const int MAX_CHAR_SCROLL = -2280;

	/// <summary>
	/// The snap speed for the scrolling list.
	/// </summary>
	private const int SNAP_SPEED = 1000;
#endregion


#region Instance
	/// <summary>
	/// The instance variable for this manager
	/// </summary>
	private static ShopManager s_manager = null;
	/// <summary>
	/// Public member to access the instance variable
	/// </summary>
	/// <value>The instance.</value>
	public static ShopManager Instance { get { return s_manager; } }

	/// <summary>
	/// Which confirmation popup is on screen; any value other than NONE makes _Update skip
	/// scrolling and only listen for a tap to dismiss the popup.
	/// </summary>
	public enum ConfirmState
	{
		NONE,
		NO_INTERNET,
		NO_RESTORE,
		SUCCESS_RESTORE,

		/// <summary>
		/// Counts the states listed before it (four); no code here assigns it as a state.
		/// </summary>
		Size,
	};
	/// <summary>
	/// Read-only view of m_confirmState for other managers.
	/// </summary>
	public ConfirmState ConfirmationState { get {return m_confirmState;} }
#endregion

#region Variables
	/// <summary>
	/// The state of scrolling for the list.
	/// </summary>
	private ScrollState m_state;

	/// <summary>
	/// The touch infomation.
	/// </summary>
	private TapHandler.Touch m_touch = new TapHandler.Touch();			// the touch infomation from the TapHandler

	/// <summary>
	/// The character root.
	/// </summary>
	private Transform m_characterRoot;
#endregion

	///////

#region state
	/// <summary>
	/// States for scrolling the item list.
	/// </summary>
	private enum ScrollState
	{
		IDLE,				// does nothing
		SCROLLING,			// it's being scrolled by user
		SNAP_POSITION,		// snap to nearest option

		Size, // ***SIZE OF ENUM***
	}
#endregion

#region Objects
	/// <summary>
	/// The equip object.
	/// </summary>
	private GameObject m_equipObj;

	/// <summary>
	/// The confirm prefab
	/// </summary>
	private GameObject m_confirmObj;

	/// <summary>
	/// The back button.
	/// </summary>
	private UIButton m_backButton;					// the back button that goes back to start
#endregion
	///////

#region Sprite values
	/// <summary>
	/// The current index of the character.
	/// </summary>
	private int m_currentCharacterIndex;

	/// <summary>
	/// The index of the character to be purchased.
	/// </summary>
	private int m_characterToBePurchasedIndex;

	/// <summary>
	/// The zoomed in.
	/// </summary>
	private Vector3 m_zoomedIn = new Vector3(75.0f, 75.0f, 1.0f);

	/// <summary>
	/// The zoomed out.
	/// </summary>
	private Vector3 m_zoomedOut = new Vector3(40.0f, 40.0f, 1.0f);

	/// <summary>
	/// The current character status of assets.
	/// </summary>
	private bool[] m_currentCharacterStatus = new bool[CHARACTER_COUNT];
#endregion
	///////

#region Button values
	/// <summary>
	/// The coins button.
	/// </summary>
	private UIButton m_coinsButton;

	/// <summary>
	/// The money button.
	/// </summary>
	private UIButton m_moneyButton;

	/// <summary>
	/// The play button.
	/// </summary>
	private UIButton m_playButton;

	/// <summary>
	/// The restore button.
	/// </summary>
	private UIButton m_restoreButton;

	/// <summary>
	/// The money text.
	/// </summary>
	private TextMesh m_moneyText;

	/// <summary>
	/// The coins text.
	/// </summary>
	private TextMesh m_coinsText;

	/// <summary>
	/// The name text.
	/// </summary>
	private TextMesh m_nameText;

	/// <summary>
	/// The description text.
	/// </summary>
	private TextMesh m_descriptionText;

	/// <summary>
	/// The default scale.
	/// </summary>
	private Vector3 m_defaultScale = Vector3.one;
#endregion
	///////

#region UI
	/// <summary>
	/// The current language.
	/// </summary>
	private LanguageManager.LanguageID m_currentLanguage;

	/// <summary>
	/// The state of the confirm.
	/// </summary>
	private ConfirmState m_confirmState;

	/// <summary>
	/// Can tap to confirm and clear.
	/// </summary>
	private bool m_tapToContinuePossible;

	/// <summary>
	/// The confirm to be created.
	/// </summary>
	private bool m_confirmToBeCreated;
#endregion
	///////

#region Initializers
	/// <summary>
	/// Determines whether this instance has initialized.
	/// </summary>
	/// <returns><c>true</c> if this instance has initialized; otherwise, <c>false</c>.</returns>
	protected override bool _HasInitialized()
	{
		// Reports initialized only after _Initialize has run to its last step, because s_manager
		// is assigned only there.
		if(s_manager != null)
			return true;
		return false;
	}

	/// <summary>
	/// Sets up the scene.
	/// </summary>
	protected override void _Initialize (params object[] param)
	{
		// Set this instance to be the public static instance

		GameParam.Init ();
		// Aspect scale multiplied into the x and y scale of the equipment screen and every popup,
		// and into the lower scroll limit in ScrollList.
		m_defaultScale = Main.Instance.AspectScale;
		m_confirmToBeCreated = false;
		// Stored language index cast to the enum; ActivateStore reads it again, so a language
		// change made before reopening the shop is picked up.
		m_currentLanguage = (LanguageManager.LanguageID)DataManager.Instance.GetLanguageIndex ();
		// Arrays are reference types, so this field and GameParam.unlockedCharacters are the same
		// array; unlocks written through GameParam by purchases and restores are seen here by
		// _UpdatePurchaseButtons.
		m_currentCharacterStatus = GameParam.unlockedCharacters;	// load the current characters data in list

		// Set last so _HasInitialized stays false until the fields above are ready.
		s_manager = this;										// set instance
	}
#endregion

#region Update Logic
	/// <summary>
	/// Update the specified dt.
	/// </summary>
	/// <param name="dt">Dt.</param>
	protected override void _Update(float dt)
	{
		// While a popup is shown, only touch 0 is read. A Began must be seen before an Ended
		// confirms, so a finger already down when the popup appeared cannot dismiss it on release.
		if (m_confirmState != ConfirmState.NONE)
		{
			if (TapHandler.TouchCount > 0)
			{
				m_touch = TapHandler.GetTouch(0);
				if(m_touch.phase == TouchPhase.Began)
				{
					m_tapToContinuePossible = true;
				}
				if(m_tapToContinuePossible && m_touch.phase == TouchPhase.Ended)
				{
					// OnConfirm destroys the popup, clears the state and rebuilds the destroyed
					// equipment screen; the flag is then reset for the next popup.
					OnConfirm();
					m_tapToContinuePossible = false;
				}
			}
			// Skips all list and button handling while any popup is up.
			return;
		}

		// Nothing to scroll or update before the screen is built, or after it was destroyed for a
		// popup.
		if (m_equipObj == null)
		{
			return;
		}
		// Runs every frame so the play and buy buttons follow the unlock flag of whichever
		// character is centred.
		_UpdatePurchaseButtons();
		if(TapHandler.TouchCount > 0)
		{
			// A touch that is pressing a UI button is left to that button, so tapping play or buy
			// does not also drag the list.
			if(SceneManager.Instance.CurrentScene.UIManager.m_currButton != null)		// check if currently selecting a button
			{
				return;
			}

			m_touch = TapHandler.GetTouch(0);
			Vector2 deltaValue = m_touch.deltaPosition;

			// Moved drags the list by the horizontal finger delta. Ended requests a snap. Began
			// and Stationary keep the previous scroll state.
			if(m_touch.phase == TouchPhase.Moved)
			{
				m_state = ShopManager.ScrollState.SCROLLING;
				deltaValue = m_touch.deltaPosition;
				ScrollList(deltaValue.x);
			}
			else if(m_touch.phase == TouchPhase.Ended)
			{
				m_state = ShopManager.ScrollState.SNAP_POSITION;
			}
		}
		else
		{
			// With no touch at all, the state falls to IDLE, which also lets the snap below run.
			m_state = ScrollState.IDLE;
		}
		// Whenever the user is not dragging, the list is placed on the slot of the current index.
		if (m_state != ScrollState.SCROLLING)
		{
			_SnapToPosition(dt);
		}
		// Escape leaves the shop exactly as the back button does.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnPressBack();
		}
	}
	/// <summary>
	/// Opens the shop. It builds the screen on first use or after a popup destroyed it; otherwise
	/// it re-shows the hidden screen and refreshes the coin total, since gold may have changed
	/// while it was hidden.
	/// </summary>
	public void ActivateStore()
	{
		m_currentLanguage = (LanguageManager.LanguageID)DataManager.Instance.GetLanguageIndex ();
		if (m_equipObj == null)
		{
			_CreateStore();
		}
		else
		{
			m_equipObj.SetActive(true);
			m_equipObj.transform.FindChild("coins/text").GetComponent<TextMesh>().text = GameManager.Instance.Gold.ToString();
		}
	}
	/// <summary>
	/// Hides the screen without destroying it, so ActivateStore can show it again without
	/// rebuilding.
	/// </summary>
	public void DeactivateStore()
	{
		if (m_equipObj != null)
		{
			m_equipObj.SetActive(false);
		}
	}
	/// <summary>
	/// Swaps between the play button (unlocked) and the group of gold button, money button, their
	/// price texts and coin icon (locked). The active-in-hierarchy checks make the SafeSetActive
	/// calls happen only when the visible group has to change. The coins button stands for the
	/// whole buy group. m_currentCharacterIndex must be 0 to 19 to index the status array.
	/// </summary>
	private void _UpdatePurchaseButtons()
	{
		if (m_currentCharacterStatus [m_currentCharacterIndex])		//Unlocked (Interchanging between play and gold/money)
		{
			if (m_playButton.IsGameObjectActiveInHeirarchy == false)
			{
				UtilityLib.SafeSetActive(m_equipObj.transform.FindChild ("play").gameObject, true);
			}
			if (m_coinsButton.IsGameObjectActiveInHeirarchy == true)
			{
				UtilityLib.SafeSetActive(m_equipObj.transform.FindChild ("gold").gameObject, false);
				UtilityLib.SafeSetActive(m_coinsText.gameObject, false);
				UtilityLib.SafeSetActive(m_equipObj.transform.FindChild ("money").gameObject, false);
				UtilityLib.SafeSetActive(m_moneyText.gameObject, false);
				UtilityLib.SafeSetActive(m_equipObj.transform.FindChild ("coin").gameObject, false);
			}
		}
		else														//Locked	(interchanging between play and gold/money)
		{
			if (m_playButton.IsGameObjectActiveInHeirarchy == true)
			{
				UtilityLib.SafeSetActive(m_equipObj.transform.FindChild ("play").gameObject, false);
			}
			if (m_coinsButton.IsGameObjectActiveInHeirarchy == false)
			{
				UtilityLib.SafeSetActive(m_equipObj.transform.FindChild ("gold").gameObject, true);
				UtilityLib.SafeSetActive(m_coinsText.gameObject, true);
				UtilityLib.SafeSetActive(m_equipObj.transform.FindChild ("money").gameObject, true);
				UtilityLib.SafeSetActive(m_moneyText.gameObject, true);
				UtilityLib.SafeSetActive(m_equipObj.transform.FindChild ("coin").gameObject, true);
			}
		}
	}
	/// <summary>
	/// Hides both the play button and the whole buy group, whatever the unlock status is.
	/// </summary>
	private void _HidePurchaseButtons()
	{
		if (m_playButton.IsGameObjectActiveInHeirarchy == true)
		{
			UtilityLib.SafeSetActive(m_equipObj.transform.FindChild ("play").gameObject, false);
		}
		if (m_coinsButton.IsGameObjectActiveInHeirarchy == true)
		{
			UtilityLib.SafeSetActive(m_equipObj.transform.FindChild ("gold").gameObject, false);
			UtilityLib.SafeSetActive(m_coinsText.gameObject, false);
			UtilityLib.SafeSetActive(m_equipObj.transform.FindChild ("money").gameObject, false);
			UtilityLib.SafeSetActive(m_moneyText.gameObject, false);
			UtilityLib.SafeSetActive(m_equipObj.transform.FindChild ("coin").gameObject, false);
		}
	}
	/// <summary>
	/// Slots are 120 units apart, and slot i is centred at x = -120 * i. The index moves only once
	/// the list is 80 units past the current slot. Example at index 2 (slot -240): it advances when
	/// x &lt; -320 and goes back when x &gt; -160. At most one step happens per call, and the old
	/// slot is zoomed out before the new one is zoomed in.
	/// </summary>
	private void _UpdateCurrentIndex()
	{
		// Update character depending on screen position
		if (m_characterRoot.localPosition.x < -80 - 120 * m_currentCharacterIndex)
		{
			m_characterRoot.GetChild (m_currentCharacterIndex).localScale = m_zoomedOut;
			m_currentCharacterIndex++;
			m_characterRoot.GetChild (m_currentCharacterIndex).localScale = m_zoomedIn;
		}
		else if (m_characterRoot.localPosition.x > 80 - 120 * m_currentCharacterIndex)
		{
			m_characterRoot.GetChild (m_currentCharacterIndex).localScale = m_zoomedOut;
			m_currentCharacterIndex--;
			m_characterRoot.GetChild (m_currentCharacterIndex).localScale = m_zoomedIn;
		}

		// Update Purchase button graphics
		if (m_currentCharacterIndex != 0)
		{
			m_moneyText.text = SoomlaIAPManager.Instance.GetItemPrice(m_currentCharacterIndex);
			m_coinsText.text = GameParam.goldCost [m_currentCharacterIndex].ToString();
			if (GameParam.goldCost [m_currentCharacterIndex] <= GameManager.Instance.Gold)
			{
				m_coinsButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.GreenButtonMed);
				m_coinsButton.IsEnabled = true;
			}
			else
			{
				m_coinsButton.transform.GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.GreyButton);
				m_coinsButton.IsEnabled = false;
			}
		}

		// Update Text
		switch (m_currentCharacterIndex)
		{
		    case 0:
				{
					m_nameText.text = TextParam.LionForestText(m_currentLanguage);
					m_descriptionText.text = string.Empty;
				}break;
			case 1:
				{
					m_nameText.text = TextParam.CubeyText(m_currentLanguage);
					m_descriptionText.text = string.Empty;
				}break;

			case 2:
				{
					m_nameText.text = TextParam.BusinessmanText(m_currentLanguage);
					m_descriptionText.text = string.Empty;
				}break;
	
			case 3:
				{
					m_nameText.text = TextParam.CatsuitText(m_currentLanguage);
					m_descriptionText.text = string.Empty;
				}break;

			case 4:
				{
					m_nameText.text = TextParam.TigersuitText(m_currentLanguage);
					m_descriptionText.text = string.Empty;
				}break;

			case 5:
				{
					m_nameText.text = TextParam.ToothfairyText(m_currentLanguage);
					m_descriptionText.text = string.Empty;
				}break;	

			case 6:
				{				
					m_nameText.text = TextParam.ChickenText(m_currentLanguage);
					m_descriptionText.text = string.Empty;
				}break;

			case 7:
				{
					m_nameText.text = TextParam.HorseText(m_currentLanguage);
					m_descriptionText.text = string.Empty;
				}break;

			case 8:
				{	
					m_nameText.text = TextParam.RobotText(m_currentLanguage);
					m_descriptionText.text = string.Empty;
				}break;

			case 9:
				{
					m_nameText.text = TextParam.SuperText(m_currentLanguage);
					m_descriptionText.text = string.Empty;
				}break;

			case 10:
				{
					m_nameText.text = TextParam.MadText(m_currentLanguage);
					m_descriptionText.text = string.Empty;
				}break;

			case 11:
				{
					m_nameText.text = TextParam.BikerText(m_currentLanguage);
					m_descriptionText.text = string.Empty;
				}break;

			case 12:
				{
					m_nameText.text = TextParam.AfroText(m_currentLanguage);
					m_descriptionText.text = string.Empty;
				}break;
			
			case 13:
				{
					m_nameText.text = TextParam.NeanderthalText(m_currentLanguage);
					m_descriptionText.text = TextParam.NeanderthalEffectText(m_currentLanguage);
				}break;
			
			case 14:
				{
					m_nameText.text = TextParam.UnicornText(m_currentLanguage);
					m_descriptionText.text = TextParam.UnicornEffectText(m_currentLanguage);
				}break;
			
			case 15:
				{
					m_nameText.text = TextParam.SamuraiText(m_currentLanguage);
					m_descriptionText.text = TextParam.SamuraiEffectText(m_currentLanguage);
				}break;
			
			case 16:
				{
					m_nameText.text = TextParam.GoldenText(m_currentLanguage);
					m_descriptionText.text = TextParam.GoldenEffectText(m_currentLanguage);
				}break;

			case 17:
				{
					m_nameText.text = TextParam.WizardText(m_currentLanguage);
					m_descriptionText.text = TextParam.WizardEffectText(m_currentLanguage);
				}break;
			
			case 18:
				{
					m_nameText.text = TextParam.AlienText(m_currentLanguage);
					m_descriptionText.text = TextParam.AlienEffectText(m_currentLanguage);
				}break;
			
			case 19:
				{
					m_nameText.text = TextParam.ClockText(m_currentLanguage);
					m_descriptionText.text = TextParam.ClockEffectText(m_currentLanguage);
				}break;
		}
	}
#endregion

#region Charactor List Control
	/// <summary>
	/// Created the store.
	/// </summary>
	private void _CreateStore()
	{
		// Reset status
		m_tapToContinuePossible = false;
		// Clearing these flags means a touch begun earlier cannot confirm a popup, and a restore
		// callback that arrives after a rebuild shows no popup.
		m_confirmToBeCreated = false;

		// Clear old constraint
		if(m_confirmObj != null)
		{
			// Removes any popup left over before the screen is rebuilt.
			UtilityLib.SafeDestroy (m_confirmObj);
			m_confirmObj = null;
		}

		// load the equip screen in
		if(m_equipObj == null)
		{
			// Chooses the screen prefab by language. Simplified and Traditional Chinese share one
			// prefab, and any language not listed gets the generic prefab.
			switch (m_currentLanguage)
			{
			case LanguageManager.LanguageID.Eng:
				m_equipObj = ResourceLoader.GetResource(PrefabID.EquipmentScreen);
				break;
			case LanguageManager.LanguageID.SChi:
			case LanguageManager.LanguageID.TChi:
				m_equipObj = ResourceLoader.GetResource(PrefabID.ChineseEquipmentScreen);
				break;
			case LanguageManager.LanguageID.Jpn:
				m_equipObj = ResourceLoader.GetResource(PrefabID.JapaneseEquipmentScreen);
				break;
			case LanguageManager.LanguageID.Kor:
				m_equipObj = ResourceLoader.GetResource(PrefabID.KoreanEquipmentScreen);
				break;
			case LanguageManager.LanguageID.Rus:
				m_equipObj = ResourceLoader.GetResource(PrefabID.RussianEquipmentScreen);
				break;
			case LanguageManager.LanguageID.Tha:
				m_equipObj = ResourceLoader.GetResource(PrefabID.ThaiEquipmentScreen);
				break;
			default:
				m_equipObj = ResourceLoader.GetResource(PrefabID.OtherEquipmentScreen);
				break;
			}
		}
		// If the prefab failed to load, nothing else is set up, and _Update keeps returning early
		// because the screen is still null.
		if(m_equipObj == null)
		{
			return;
		}
		// The list opens on the saved current character.
		m_currentCharacterIndex = DataManager.Instance.GetCurrentCharIndex ();
		// Scales x and y by the aspect scale and keeps z. This runs once per freshly loaded
		// screen; re-showing through ActivateStore does not scale again.
		m_equipObj.transform.localScale = new Vector3(m_equipObj.transform.localScale.x * m_defaultScale.x, m_equipObj.transform.localScale.y * m_defaultScale.y, m_equipObj.transform.localScale.z); // apply aspect scale

		// Set up the variables of the scene
		m_characterRoot = m_equipObj.transform.FindChild ("character list");

		// Create the Play Button and assign it a function
		m_playButton = m_equipObj.transform.FindChild ("play").AddDefaultButton(OnPressPlay);
		// Language index 0 gets the PlayButtonTitleOld sprite and no hover text handlers. Every
		// other index gets PlayButton with OnOverPlay and OnOffPlay, which move and recolour the
		// two play text layers.
		if (DataManager.Instance.GetLanguageIndex () == 0)
		{
			m_playButton.SetAnimation (UIButton.HoverAnimTypes.SPRITE_SWAP, ResourceLoader.GetResource (SpriteID.PlayButtonTitleOld));
		}
		else
		{
			m_playButton.SetAnimation (UIButton.HoverAnimTypes.SPRITE_SWAP, ResourceLoader.GetResource (SpriteID.PlayButton));
			m_playButton.HoverOverDeleg = OnOverPlay;
			m_playButton.HoverOffDeleg = OnOffPlay;
		}
		// For these languages, both the over and under text layers of the play button show the
		// localized play word. Other languages keep the text already in their prefab.
		switch (m_currentLanguage)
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
			(m_playButton.transform.FindChild ("text over")).GetComponent<TextMesh>().text = TextParam.PlayText(m_currentLanguage);
			(m_playButton.transform.FindChild ("text under")).GetComponent<TextMesh>().text = TextParam.PlayText(m_currentLanguage);
			break;
		}
	
		// Create the Coins Button and assign it a function
		m_coinsButton = m_equipObj.transform.FindChild ("gold").AddDefaultButton (OnPressCoins);
		// The pressed sprite is GreenButtonMedClicked. The hover handlers shift the price text and
		// coin icon instead of changing the label.
		m_coinsButton.SetAnimation (UIButton.HoverAnimTypes.SPRITE_SWAP, ResourceLoader.GetResource (SpriteID.GreenButtonMedClicked));
		m_coinsButton.HoverOverDeleg = OnOverCoins;
		m_coinsButton.HoverOffDeleg = OnOffCoins;
		// Lowers the world z of the gold and money buttons by 0.1 each time a screen is built.
		m_equipObj.transform.FindChild ("gold").position = new Vector3 (m_equipObj.transform.FindChild ("gold").position.x, m_equipObj.transform.FindChild ("gold").position.y, m_equipObj.transform.FindChild ("gold").position.z - 0.1f);
		m_equipObj.transform.FindChild ("money").position = new Vector3 (m_equipObj.transform.FindChild ("money").position.x, m_equipObj.transform.FindChild ("money").position.y, m_equipObj.transform.FindChild ("money").position.z - 0.1f);
	
		// Create the Money Button and assign it a function
		m_moneyButton = m_equipObj.transform.FindChild ("money").AddExternalLinkButton (OnPressMoney);
		m_moneyButton.SetAnimation (UIButton.HoverAnimTypes.SPRITE_SWAP, ResourceLoader.GetResource (SpriteID.GreenButtonMedClicked));
		m_moneyButton.HoverOverDeleg = OnOverMoney;
		m_moneyButton.HoverOffDeleg = OnOffMoney;
	
		// Create the Back Button and assign it a function
		m_backButton = m_equipObj.transform.FindChild ("back").AddDefaultButton (OnPressBack);
		m_backButton.SetAnimation (UIButton.HoverAnimTypes.SPRITE_SWAP, ResourceLoader.GetResource (SpriteID.ShopBackButton));

		// Set up back button position
		Vector3 tempPosition = UICamera.Instance.GetComponent<Camera>().ViewportToWorldPoint (new Vector3 (0.0f, 1.0f, 1.0f));
		// Viewport (0, 1) is the top-left corner of the UI camera. Moving right and down by 1.2
		// times the half-size keeps the whole button on screen with a small margin; for example,
		// extents of 0.5 put its centre 0.6 in from each edge. z is then fixed at -4.
		tempPosition.x += m_backButton.transform.GetComponent<Renderer> ().bounds.extents.x * 1.2f;
		tempPosition.y -= m_backButton.transform.GetComponent<Renderer> ().bounds.extents.y * 1.2f;
		tempPosition.z = -4.0f;
		m_backButton.transform.position = tempPosition;
	
		// Create the Restore Button and assign it a function
		m_restoreButton = m_equipObj.transform.FindChild ("restore").AddDefaultButton (OnPressRestore);

		// Set up restore button position
		tempPosition = UICamera.Instance.GetComponent<Camera>().ViewportToWorldPoint (new Vector3 (0.5f, 0.0f, 1.0f));
		// Viewport (0.5, 0) is the bottom centre. Raising by twice the half-height, which is one
		// full height, lifts the button clear of the bottom edge.
		tempPosition.y += m_restoreButton.transform.GetComponent<Renderer> ().bounds.extents.y * 2.0f;
		tempPosition.z = -4.0f;
		m_restoreButton.transform.position = tempPosition;
		m_restoreButton.SetAnimation (UIButton.HoverAnimTypes.SPRITE_SWAP, ResourceLoader.GetResource (SpriteID.MedYellowButton));
		m_restoreButton.HoverOffDeleg = OnOffRestore;
		m_restoreButton.HoverOverDeleg = OnOverRestore;
		// The restore label text is set from code for every language.
		m_restoreButton.transform.FindChild ("text").GetComponent<TextMesh>().text = TextParam.RestorePurchasesText(m_currentLanguage);

		// Get values
		m_moneyText = m_equipObj.transform.FindChild ("money text").GetComponent<TextMesh>();
		// These text meshes are cached because _UpdateCurrentIndex and the hover handlers rewrite
		// or move them repeatedly.
		m_coinsText = m_equipObj.transform.FindChild ("gold text").GetComponent<TextMesh>();
		m_nameText = m_equipObj.transform.FindChild ("Nameplate/text").GetComponent<TextMesh>();
		m_descriptionText = m_equipObj.transform.FindChild ("description").GetComponent<TextMesh>();

		// Fix up coins display
		GameObject cameraObject = GameObject.Find("UICamera");
		// The camera is found by object name here, while the back and restore buttons above use
		// UICamera.Instance.
		Camera camera = cameraObject.GetComponent<Camera>();
		// Pins the coin counter's y to the top edge of the UI camera view, then sets its z 0.1
		// below the z of the "Quad" child.
		m_equipObj.transform.FindChild ("coins").transform.position = new Vector3(m_equipObj.transform.FindChild ("coins").transform.position.x, camera.ViewportToWorldPoint (new Vector3(0.0f, 1.0f, 1.0f)).y, m_equipObj.transform.FindChild ("coins").transform.position.z);
		m_equipObj.transform.FindChild ("coins").position = new Vector3(m_equipObj.transform.FindChild ("coins").position.x, m_equipObj.transform.FindChild ("coins").position.y, m_equipObj.transform.FindChild ("Quad").position.z - 0.1f);
		// Shows the current gold total on the counter.
		m_equipObj.transform.FindChild ("coins/text").GetComponent<TextMesh>().text = GameManager.Instance.Gold.ToString();

		// The first money text comes from GameParam.moneyCost. Once the list scrolls,
		// _UpdateCurrentIndex replaces it with the purchase manager's price string.
		m_moneyText.text = GameParam.moneyCost [m_currentCharacterIndex].ToString();
		m_coinsText.text = GameParam.goldCost [m_currentCharacterIndex].ToString();

		// Sets the same name and description mapping as _UpdateCurrentIndex, for the starting
		// character.
		switch (m_currentCharacterIndex)
		{
		case 0:
			{
				m_nameText.text = TextParam.LionForestText(m_currentLanguage);
				m_descriptionText.text = string.Empty;
			}break;
		case 1:
			{
				m_nameText.text = TextParam.CubeyText(m_currentLanguage);
				m_descriptionText.text = string.Empty;
			}break;
			
		case 2:
			{
				m_nameText.text = TextParam.BusinessmanText(m_currentLanguage);
				m_descriptionText.text = string.Empty;
			}break;
			
		case 3:
			{
				m_nameText.text = TextParam.CatsuitText(m_currentLanguage);
				m_descriptionText.text = string.Empty;
			}break;
			
		case 4:
			{
				m_nameText.text = TextParam.TigersuitText(m_currentLanguage);
				m_descriptionText.text = string.Empty;
			}break;
			
		case 5:
			{
				m_nameText.text = TextParam.ToothfairyText(m_currentLanguage);
				m_descriptionText.text = string.Empty;
			}break;	
			
		case 6:
			{				
				m_nameText.text = TextParam.ChickenText(m_currentLanguage);
				m_descriptionText.text = string.Empty;
			}break;
			
		case 7:
			{
				m_nameText.text = TextParam.HorseText(m_currentLanguage);
				m_descriptionText.text = string.Empty;
			}break;
			
		case 8:
			{	
				m_nameText.text = TextParam.RobotText(m_currentLanguage);
				m_descriptionText.text = string.Empty;
			}break;
			
		case 9:
			{
				m_nameText.text = TextParam.SuperText(m_currentLanguage);
				m_descriptionText.text = string.Empty;
			}break;
			
		case 10:
			{
				m_nameText.text = TextParam.MadText(m_currentLanguage);
				m_descriptionText.text = string.Empty;
			}break;
			
		case 11:
			{
				m_nameText.text = TextParam.BikerText(m_currentLanguage);
				m_descriptionText.text = string.Empty;
			}break;
			
		case 12:
			{
				m_nameText.text = TextParam.AfroText(m_currentLanguage);
				m_descriptionText.text = string.Empty;
			}break;
			
		case 13:
			{
				m_nameText.text = TextParam.NeanderthalText(m_currentLanguage);
				m_descriptionText.text = TextParam.NeanderthalEffectText(m_currentLanguage);
			}break;
			
		case 14:
			{
				m_nameText.text = TextParam.UnicornText(m_currentLanguage);
				m_descriptionText.text = TextParam.UnicornEffectText(m_currentLanguage);
			}break;
			
		case 15:
			{
				m_nameText.text = TextParam.SamuraiText(m_currentLanguage);
				m_descriptionText.text = TextParam.SamuraiEffectText(m_currentLanguage);
			}break;
			
		case 16:
			{
				m_nameText.text = TextParam.GoldenText(m_currentLanguage);
				m_descriptionText.text = TextParam.GoldenEffectText(m_currentLanguage);
			}break;
			
		case 17:
			{
				m_nameText.text = TextParam.WizardText(m_currentLanguage);
				m_descriptionText.text = TextParam.WizardEffectText(m_currentLanguage);
			}break;
			
		case 18:
			{
				m_nameText.text = TextParam.AlienText(m_currentLanguage);
				m_descriptionText.text = TextParam.AlienEffectText(m_currentLanguage);
			}break;
			
		case 19:
			{
				m_nameText.text = TextParam.ClockText(m_currentLanguage);
				m_descriptionText.text = TextParam.ClockEffectText(m_currentLanguage);
			}break;
		}
		// One immediate update makes the buttons match the starting character's unlock flag and
		// snaps the list to its slot before the first frame.
		_Update (Time.deltaTime);
	}

	/// <summary>
	/// Sets the prev character index.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="amount">Amount.</param>
	private int _PrevIndex(int index, int amount)							// scroll back the index of selected items in list
	{
		// Wraps a negative index back to the end of the list, and handles steps of up to 3. -1
		// becomes 19, -2 becomes 18, and -3 or lower becomes 17. Example: index 1 with amount 3
		// gives -2, which becomes 18.
		index -= amount;
		if(index < -2)
		{
			index = CHARACTER_COUNT - 3;		// scroll back to end of list
		}
		else if(index < -1)
		{
			index = CHARACTER_COUNT - 2;		// scroll back to end of list
		}
		else if(index < 0)
		{
			index = CHARACTER_COUNT - 1;		// scroll back to end of list
		}
		
		return index;
	}
	
	/// <summary>
	/// Sets the next character index.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="amount">Amount.</param>
	private int _NextIndex(int index, int amount)							// scroll forward the index of selected items in list
	{
		// Wraps an index past the end back to the start. 20 becomes 0, 21 becomes 1, and 22 or
		// more becomes 2. Example: index 18 with amount 3 gives 21, which becomes 1.
		index += amount;
		if(index > CHARACTER_COUNT + 1)
		{
			index = 2;			// scroll to start of list
		}
		else if(index > CHARACTER_COUNT)
		{
			index = 1;			// scroll to start of list
		}
		else if(index > CHARACTER_COUNT - 1)
		{
			index = 0;			// scroll to start of list
		}
		
		return index;
	}
	
	/// <summary>
	/// Scrolls the list.
	/// </summary>
	/// <param name="scrollAmount">Scroll amount.</param>
	private void ScrollList(float scrollAmount)
	{
		// Make the character List scroll as the user scrolls
		m_characterRoot.position = new Vector3(m_characterRoot.position.x + scrollAmount, m_characterRoot.position.y, m_characterRoot.position.z);
		// Clamps world x to the range from MAX_CHAR_SCROLL times the aspect x scale up to 0. -2280
		// is 19 slots of -120, the last of the 20 characters; with a scale of 0.5 the range is
		// -1140 to 0.
		m_characterRoot.position = new Vector3(Mathf.Clamp (m_characterRoot.position.x, MAX_CHAR_SCROLL * m_defaultScale.x, MIN_CHAR_SCROLL), m_characterRoot.position.y, m_characterRoot.position.z);

		// Update the current character
		_UpdateCurrentIndex ();
	}

	/// <summary>
	/// Snaps to the option closest to the center of the menu.
	/// </summary>
	/// <param name="dt">Dt.</param>
	private void _SnapToPosition(float dt)
	{
		// Snap character into place
		m_characterRoot.localPosition = new Vector3(-120 * m_currentCharacterIndex, m_characterRoot.localPosition.y, m_characterRoot.localPosition.z);
		// Places the list exactly on the slot for the index, with no easing. Index 3, for example,
		// puts x at -360. The centred character is also zoomed in again.
		m_characterRoot.GetChild (m_currentCharacterIndex).localScale = m_zoomedIn;

		m_state = ScrollState.IDLE;
	}
#endregion

#region Button Functions
	void OnPressPlay()
	{
		// Leaves the shop scene, then equips and plays music for the centred character. This
		// button is visible only when that character is unlocked. The title screen is refreshed
		// only if it exists.
		SceneManager.Instance.ExitCurrentScene ();

		GameManager.Instance.ChangeCharacter (m_currentCharacterIndex, true);
		GameManager.Instance.PlayCharBGM ();

		if(TitleManager.Instance != null)
		{
			TitleManager.Instance.ShowText ();
			TitleManager.Instance.SetFace ();
		}
	}
	private void OnPressCoins()
	{
		if(DataManager.Instance == null)
		{
			return;
		}
		// Affordability is checked again here, even though _UpdateCurrentIndex already disables
		// the button. The order is: unlock, swap buttons, deduct gold, refresh the counters on
		// every open screen, then save coins and unlocks and write them to the device.
		if(GameParam.goldCost [m_currentCharacterIndex] <= GameManager.Instance.Gold)
		{
			AnalyticsUtil.LogBuyCharacterWithCoins (m_currentCharacterIndex, DataManager.Instance.GetHighScore ());

			GameParam.unlockedCharacters [m_currentCharacterIndex] = true;
			_UpdatePurchaseButtons ();
			GameManager.Instance.Gold -= GameParam.goldCost [m_currentCharacterIndex];
			m_equipObj.transform.FindChild ("coins/text").GetComponent<TextMesh>().text = GameManager.Instance.Gold.ToString();

			if(TitleManager.Instance != null)
			{
				TitleManager.Instance.UpdateCoins ();
			}
			if(ResultsManager.Instance != null)
			{
				ResultsManager.Instance.UpdateCoins ();
			}

			DataManager.Instance.SaveCoins(GameManager.Instance.Gold);
			DataManager.Instance.SaveUnlockedChars(GameParam.unlockedCharacters);
			DataManager.Instance.SaveToDevice();
		}
	}
	private void OnPressMoney()
	{
		// The purchase flow continues in OnIAPPurchase once internet access is known.
		UtilityLib.CheckForInternetAvailability(OnIAPPurchase);
	}
	private void OnIAPPurchase(bool hasInternet)
	{
		if(hasInternet)
		{
			if(SoomlaIAPManager.Instance != null)
			{
				// The index is stored at purchase time because the list can still scroll before
				// the callback fires. _OnSuccessPurchase unlocks this stored index and ignores its
				// id argument.
				m_characterToBePurchasedIndex = m_currentCharacterIndex;
				SoomlaIAPManager.Instance.BuyItem(m_characterToBePurchasedIndex, _OnSuccessPurchase);
			}
		}
		else
		{
			// With no internet, the state is set and a fail popup is loaded only if none exists
			// yet. Its text and continue lines are filled even when an existing popup is reused.
			m_confirmState = ConfirmState.NO_INTERNET;
			if (m_confirmObj == null)
			{
				switch (m_currentLanguage)
				{
				case LanguageManager.LanguageID.Eng:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.FailConfirm);
					break;
				case LanguageManager.LanguageID.SChi:
				case LanguageManager.LanguageID.TChi:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.ChineseFailConfirm);
					break;
				case LanguageManager.LanguageID.Jpn:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.JapaneseFailConfirm);
					break;
				case LanguageManager.LanguageID.Kor:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.KoreanFailConfirm);
					break;
				case LanguageManager.LanguageID.Rus:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.RussianFailConfirm);
					break;
				case LanguageManager.LanguageID.Tha:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.ThaiFailConfirm);
					break;
				default:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.OtherFailConfirm);
					break;
				}
				// Only a newly loaded popup takes the aspect scale.
				if(m_confirmObj != null)
					m_confirmObj.transform.localScale = new Vector3(m_confirmObj.transform.localScale.x *  m_defaultScale.x, m_confirmObj.transform.localScale.y *  m_defaultScale.y, m_confirmObj.transform.localScale.z); // apply aspect scale
			}
			// The popup could not be loaded, so the screen is left in place.
			if(m_confirmObj == null)
			{
				return;
			}
			if(m_confirmObj.transform.FindChild ("text") == null || m_confirmObj.transform.FindChild ("text").GetComponent<TextMesh>() == null)
			{
				return;
			}
			m_confirmObj.transform.FindChild ("text").GetComponent<TextMesh>().text = TextParam.NoInternetText(m_currentLanguage);
			if(m_confirmObj.transform.FindChild ("continue") == null || m_confirmObj.transform.FindChild ("continue").GetComponent<TextMesh>() == null)
			{
				return;
			}
			m_confirmObj.transform.FindChild ("continue").GetComponent<TextMesh>().text = TextParam.TapToContinueText(m_currentLanguage);
			if (m_equipObj != null)
			{
				// The screen is destroyed rather than hidden, so the popup branch of _Update takes
				// over and OnConfirm later rebuilds the screen from scratch.
				Destroy (m_equipObj);
				m_equipObj = null;
			}
		}
	}
	private void _OnSuccessPurchase(int idPurchased)
	{
		// Unlock character
		if(DataManager.Instance == null)
		{
			return;
		}

		// Unlocks the character stored when the purchase began, swaps its buttons at once and logs
		// the sale before saving.
		GameParam.unlockedCharacters [m_characterToBePurchasedIndex] = true;
		_UpdatePurchaseButtons ();
		AnalyticsUtil.LogBuyCharacterWithMoney (m_characterToBePurchasedIndex, DataManager.Instance.GetHighScore ());
		
		if(DataManager.Instance == null)
		{
			return;
		}
		DataManager.Instance.SaveUnlockedChars(GameParam.unlockedCharacters);
		DataManager.Instance.SaveToDevice();
		// The stored index is reset to 0 once the unlock is saved.
		m_characterToBePurchasedIndex = 0;
	}

	void OnPressRestore()
	{
		// Marks that a restore was asked for from this screen. The internet and restore callbacks
		// show a popup only while this flag is set, and _CreateStore clears it.
		m_confirmToBeCreated = true;
		UtilityLib.CheckForInternetAvailability(OnCheckInternet);
	}
	private void OnCheckInternet(bool HasInternet)
	{
		if (HasInternet)
		{	// Restore purchases
			// Success, no-items and restore popups are handled in _OnSuccessRestore once the
			// restored IDs arrive.
			SoomlaIAPManager.Instance.RestorePurchases(_OnSuccessRestore);
		}
		else
		{
			if (!m_confirmToBeCreated)
			{
				return;
			}
			m_confirmState = ConfirmState.NO_INTERNET;
			if (m_confirmObj == null)
			{
				switch (m_currentLanguage)
				{
				case LanguageManager.LanguageID.Eng:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.FailConfirm);
					break;
				case LanguageManager.LanguageID.SChi:
				case LanguageManager.LanguageID.TChi:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.ChineseFailConfirm);
					break;
				case LanguageManager.LanguageID.Jpn:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.JapaneseFailConfirm);
					break;
				case LanguageManager.LanguageID.Kor:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.KoreanFailConfirm);
					break;
				case LanguageManager.LanguageID.Rus:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.RussianFailConfirm);
					break;
				case LanguageManager.LanguageID.Tha:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.ThaiFailConfirm);
					break;
				default:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.OtherFailConfirm);
					break;
				}
				// Here scaling and text filling happen only for a newly loaded popup; an existing
				// popup is kept as it is.
				if(m_confirmObj == null)
				{
					return;
				}
				m_confirmObj.transform.localScale = new Vector3(m_confirmObj.transform.localScale.x *  m_defaultScale.x, m_confirmObj.transform.localScale.y *  m_defaultScale.y, m_confirmObj.transform.localScale.z); // apply aspect scale
				if(m_confirmObj.transform.FindChild ("text") == null || m_confirmObj.transform.FindChild ("text").GetComponent<TextMesh>() == null)
				{
					return;
				}
				m_confirmObj.transform.FindChild ("text").GetComponent<TextMesh>().text = TextParam.NoInternetText(m_currentLanguage);
				if(m_confirmObj.transform.FindChild ("continue") == null || m_confirmObj.transform.FindChild ("continue").GetComponent<TextMesh>() == null)
				{
					return;
				}
				m_confirmObj.transform.FindChild ("continue").GetComponent<TextMesh>().text = TextParam.TapToContinueText(m_currentLanguage);
			}
			// Cleared so a later callback from the same request cannot open a second popup.
			m_confirmToBeCreated = false;
			if (m_equipObj != null)
			{
				Destroy (m_equipObj);
				m_equipObj = null;
			}
		}
	}
	private void OnOffRestore()
	{
		// Hover off: the restore label goes back to white at local y 0.25.
		m_restoreButton.transform.FindChild ("text").GetComponent<TextMesh>().color = Color.white;
		m_restoreButton.transform.FindChild ("text").localPosition = new Vector3(0,0.25f,-4);
	}
	private void OnOverRestore()
	{
		// Hover on: the label turns opaque black and drops to y 0.12, which reads as a press.
		m_restoreButton.transform.FindChild ("text").GetComponent<TextMesh>().color = new Vector4(0,0,0,1);
		m_restoreButton.transform.FindChild ("text").localPosition = new Vector3(0,0.12f,-4);
	}

	public void OnConfirm()
	{
		// Acts only when a popup exists. It destroys the popup, clears the state, and rebuilds the
		// screen if a popup flow destroyed it.
		if(m_confirmObj != null)
		{
			UtilityLib.SafeDestroy (m_confirmObj);
			m_confirmState = ConfirmState.NONE;
			if(m_equipObj == null)
			{
				_CreateStore();
			}
		}
	}

	private void _OnSuccessRestore (List<int> restoredIDs)
	{
		if(restoredIDs == null)
		{
			return;
		}

		int restoreCount = 0;
		// Counts only characters that were locked before. Restored IDs are used directly as
		// indexes into the unlock array, so a restore of characters already owned leaves
		// restoreCount at 0 and leads to the no-items popup.
		for (int i = 0; i < restoredIDs.Count; ++i)
		{
			if(!GameParam.unlockedCharacters[restoredIDs[i]])
			{
				GameParam.unlockedCharacters[restoredIDs[i]] = true;
				restoreCount+= 1;
			}
		}

		// Save To Device
		if(DataManager.Instance == null)
		{
			return;
		}
		// The unlock array is saved even when nothing new was unlocked.
		DataManager.Instance.SaveUnlockedChars(GameParam.unlockedCharacters);
		DataManager.Instance.SaveToDevice();
		if(restoreCount > 0)
		{
			// Without a pending restore request, this returns before any popup or screen change,
			// so the equipment screen stays as it is.
			if (!m_confirmToBeCreated)
			{
				return;
			}
			m_confirmState = ConfirmState.SUCCESS_RESTORE;
			if (m_confirmObj == null)
			{
				switch (m_currentLanguage)
				{
				case LanguageManager.LanguageID.Eng:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.SuccessConfirm);
					break;
				case LanguageManager.LanguageID.SChi:
				case LanguageManager.LanguageID.TChi:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.ChineseSuccessConfirm);
					break;
				case LanguageManager.LanguageID.Jpn:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.JapaneseSuccessConfirm);
					break;
				case LanguageManager.LanguageID.Kor:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.KoreanSuccessConfirm);
					break;
				case LanguageManager.LanguageID.Rus:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.RussianSuccessConfirm);
					break;
				case LanguageManager.LanguageID.Tha:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.ThaiSuccessConfirm);
					break;
				default:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.OtherSuccessConfirm);
					break;
				}
				if(m_confirmObj == null)
				{
					return;
				}
				m_confirmObj.transform.localScale = new Vector3(m_confirmObj.transform.localScale.x *  m_defaultScale.x, m_confirmObj.transform.localScale.y *  m_defaultScale.y, m_confirmObj.transform.localScale.z); // apply aspect scale
				if(m_confirmObj.transform.FindChild ("text") == null || m_confirmObj.transform.FindChild ("text").GetComponent<TextMesh>() == null)
				{
					return;
				}
				// The success popup uses the success prefabs and SuccessRestoreText; the branch
				// below reuses the fail prefabs with NoItemsText.
				m_confirmObj.transform.FindChild ("text").GetComponent<TextMesh>().text = TextParam.SuccessRestoreText(m_currentLanguage);
				if(m_confirmObj.transform.FindChild ("continue") == null || m_confirmObj.transform.FindChild ("continue").GetComponent<TextMesh>() == null)
				{
					return;
				}
				m_confirmObj.transform.FindChild ("continue").GetComponent<TextMesh>().text = TextParam.TapToContinueText(m_currentLanguage);
			}
		}
		else
		{
			if (!m_confirmToBeCreated)
			{
				return;
			}
			m_confirmState = ConfirmState.NO_RESTORE;
			if (m_confirmObj == null)
			{
				switch (m_currentLanguage)
				{
				case LanguageManager.LanguageID.Eng:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.FailConfirm);
					break;
				case LanguageManager.LanguageID.SChi:
				case LanguageManager.LanguageID.TChi:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.ChineseFailConfirm);
					break;
				case LanguageManager.LanguageID.Jpn:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.JapaneseFailConfirm);
					break;
				case LanguageManager.LanguageID.Kor:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.KoreanFailConfirm);
					break;
				case LanguageManager.LanguageID.Rus:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.RussianFailConfirm);
					break;
				case LanguageManager.LanguageID.Tha:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.ThaiFailConfirm);
					break;
				default:
					m_confirmObj = ResourceLoader.GetResource(PrefabID.OtherFailConfirm);
					break;
				}
				if(m_confirmObj == null)
				{
					return;
				}
				m_confirmObj.transform.localScale = new Vector3(m_confirmObj.transform.localScale.x *  m_defaultScale.x, m_confirmObj.transform.localScale.y *  m_defaultScale.y, m_confirmObj.transform.localScale.z); // apply aspect scale
				if(m_confirmObj.transform.FindChild ("text") == null || m_confirmObj.transform.FindChild ("text").GetComponent<TextMesh>() == null)
				{
					return;
				}
				m_confirmObj.transform.FindChild ("text").GetComponent<TextMesh>().text  = TextParam.NoItemsText(m_currentLanguage);
				if(m_confirmObj.transform.FindChild ("continue") == null || m_confirmObj.transform.FindChild ("continue").GetComponent<TextMesh>() == null)
				{
					return;
				}
				m_confirmObj.transform.FindChild ("continue").GetComponent<TextMesh>().text  = TextParam.TapToContinueText(m_currentLanguage);
			}
		}
		// After either popup path completes, the request flag is cleared and the screen is
		// destroyed, so the popup branch of _Update waits for a tap. Early returns above skip this
		// step.
		m_confirmToBeCreated = false;
		if (m_equipObj != null)
		{
			Destroy (m_equipObj);
			m_equipObj = null;
		}
	}

	void OnPressBack()
	{
		// Leaves the shop. From the results state it returns to the results scene; otherwise it
		// refreshes the title screen and re-equips the previously current character, not the one
		// centred in the list.
		SceneManager.Instance.ExitCurrentScene ();
		if (GameManager.Instance.CurrentState == GameManager.State.RESULTS)
		{
			GameManager.Instance.ResultsFlag = true;
			SceneManager.Instance.SetCurrentSceneChild <ResultsScene>(new object[0]);
		}
		else
		{
			TitleManager.Instance.SetFace();
			TitleManager.Instance.ShowText ();
			GameManager.Instance.ChangeCharacter(GameManager.Instance.CurrentCharacterIndex, true);
		}
	}
	private void OnOverPlay()
	{
		// Hover on: colours are 0 to 255 channel values divided by 255. The over text moves to y 0
		// and the under text to y -0.05, drawing the two layers together like a press.
		m_playButton.transform.FindChild ("text over").GetComponent<TextMesh> ().color = new Vector4 (232.0f / 255, 37.0f / 255, 30.0f / 255, 1.0f);
		m_playButton.transform.FindChild ("text over").localPosition = new Vector3(0,0.0f,0);
		m_playButton.transform.FindChild ("text under").GetComponent<TextMesh> ().color = new Vector4 (100.0f / 255, 0 / 255, 40.0f / 255, 1.0f);
		m_playButton.transform.FindChild ("text under").localPosition = new Vector3(0,-0.05f,0);
	}
	private void OnOffPlay()
	{
		// Hover off: the normal colours return, with the over text at y 0.15 and the under text at
		// y 0.1.
		m_playButton.transform.FindChild ("text over").GetComponent<TextMesh> ().color = new Vector4 (222.0f / 255, 191.0f / 255, 36.0f / 255, 1.0f);
		m_playButton.transform.FindChild ("text over").localPosition = new Vector3(0,0.15f,0);
		m_playButton.transform.FindChild ("text under").GetComponent<TextMesh> ().color = new Vector4 (252.0f / 255, 144.0f / 255, 0 / 255, 1.0f);
		m_playButton.transform.FindChild ("text under").localPosition = new Vector3(0,0.1f,0);
	}
	private void OnOverCoins()
	{
		// If the centred character is unaffordable, the button stays grey. Otherwise the price
		// text and coin icon drop from y -332 to -340 as press feedback.
		if (GameParam.goldCost [m_currentCharacterIndex] > GameManager.Instance.Gold)
		{
			m_equipObj.transform.FindChild ("gold").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.GreyButton);
		}
		else if (m_coinsText != null)
		{
			m_coinsText.transform.localPosition = new Vector3(25, -340, -2);
			m_equipObj.transform.FindChild ("coin").localPosition = new Vector3(-50, -340, -2);
		}
	}
	private void OnOffCoins()
	{
		// Restores the y -332 position set for the unpressed coin button, or keeps the grey sprite
		// when gold is too low.
		if (GameParam.goldCost [m_currentCharacterIndex] > GameManager.Instance.Gold)
		{
			m_equipObj.transform.FindChild ("gold").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.GreyButton);
		}
		else if (m_coinsText != null)
		{
			m_coinsText.transform.localPosition = new Vector3(25, -332, -2);
			m_equipObj.transform.FindChild ("coin").localPosition = new Vector3(-50, -332, -2);
		}
	}
	private void OnOverMoney()
	{
		if (m_moneyText != null)
		{
			// Hover on moves the money price text down 8 units, from -207 to -215.
			m_moneyText.transform.localPosition = new Vector3(0, -215, -2);
		}
	}
	private void OnOffMoney()
	{
		if (m_moneyText != null)
		{
			// Hover off puts the money price text back at its resting y of -207.
			m_moneyText.transform.localPosition = new Vector3(0, -207, -2);
		}
	}
#endregion
}
