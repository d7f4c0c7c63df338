/*
 * Runs a tap-to-bounce game in which the current character keeps a ball in the air by tapping
 * while it falls through a sweet-spot band near the ground. _Update dispatches on State: TITLE
 * only animates scenery, SCROLLING slides the scene up into the play layout, and GAME moves the
 * ball, reverts the swing pose and animates character-specific scenery. Taps arrive through
 * TriggerTapInput, which scores and relaunches the ball. A landing either ends the run or, at
 * random after enough bounces, opens a rewarded-video offer whose callbacks build a confirmation
 * panel that AdResult later resolves. All of this shares one set of fields reached through the
 * static Instance, with coins, counters and character choice stored through DataManager.
 */
using UnityEngine;
using PRIRORA.UI;
using PRIRORA.Ads;

/// <summary>
/// Plugs into its Manager base through the three protected overrides. s_manager is assigned only at
/// the very end of _Initialize, and that assignment is what makes _HasInitialized report true.
/// </summary>
public class GameManager : Manager {
	/// <summary>
	/// Member order matches the indices 0 to 19 handled by ChangeCharacter, so index i selects the
	/// i-th member. Size is a trailing count of 20, not a character.
	/// </summary>
	public enum Character {
		LION_FOREST,
		CUBEY,
		BUSINESSMAN,
		KET,
		TIGER,
		TOOTHFAIRY,
		CHICKEN,
		HORSE,
		ROBOT,
		SUPERHERO,
		MADSCIENTIST,
		BIKER,
		AFRO,
		NEANDERTHAL,
		UNICORN,
		SAMURAI,
		GOLDEN,
		WIZARD,
		ALIEN,
		CLOCK,

		Size
	}
	
	/// <summary>
	/// Size serves as the not-yet-initialised value of m_gameState. _Update only acts in TITLE,
	/// SCROLLING and GAME, so every other state freezes the ball and scenery until something
	/// changes it. Apart from the public CurrentState setter, this class itself sets TITLE,
	/// SCROLLING, GAME, RESULTS, CHANCE and the two LAST_CHANCE values.
	/// </summary>
	public enum State {
		TITLE,
		SCROLLING,
		GAME,
		SHOP,
		RESULTS,
		CHANCE,
		AD_CONFIRMATION,
		AD_CONFIRMATION_FAILED,
		LAST_CHANCE_CONFIRMATION,
		LAST_CHANCE_CONFIRMATION_FAILED,

		Size
	}
	
	/// <summary>
	/// Selects which eye and mouth prefabs _ChangeFace attaches. START holds until the first tap in
	/// the sweet spot; LOW, MIDDLE and HIGH follow height bands in _UpdateBall; GAMEOVER is set on
	/// any run end. Size marks the value before play begins.
	/// </summary>
	public enum BallPosition {
		START,
		LOW,
		MIDDLE,
		HIGH,
		GAMEOVER,

		Size
	}
	
	/// <summary>
	/// Layout positions in unscaled world units; every use multiplies them by m_defaultScale.y, or
	/// by .x for the x value.
	/// </summary>
	private const float BG_FINAL_POS_Y = 900.0f;
	private const float CHAR_FINAL_POS_Y = -335.0f;
	private const float CHAR_FINAL_POS_X = -95.0f;
	
	/// <summary>
	/// The ball rests at -515 at the start of play. That lies inside the -525 to -485 sweet spot,
	/// so the first tap can launch it from rest. -545 is the floor at which a fall counts as a
	/// landing.
	/// </summary>
	private const float BALL_FINAL_POS_Y = -515.0f;
	private const float BALL_GROUND_POS_Y = -545.0f;
	
	/// <summary>
	/// Bounce heights: a run starts at a target of 150, each successful tap raises it by 5 to 15,
	/// and the launch height is then jittered within ±10 of the new target.
	/// </summary>
	private const float BASE_TARGET_HEIGHT = 150.0f;
	private const float TARGET_HEIGHT_RANGE = 10.0f;
	private const float MIN_HEIGHT_INCREASE = 5.0f;
	private const float MAX_HEIGHT_INCREASE = 15.0f;
	
	private const float MIN_SWEETSPOT_HEIGHT = -525.0f;
	private const float MAX_SWEETSPOT_HEIGHT = -485.0f;
	
	/// <summary>
	/// Downward acceleration in units per second squared, subtracted from m_ballSpeed each frame.
	/// The lower alien value makes the same launch speed climb higher and hang longer.
	/// </summary>
	private const float ALIEN_GRAVITY = 1500.0f;
	private const float GRAVITY = 2000.0f;
	
	/// <summary>
	/// Besides moving the clouds, this value also sets the metro wrap threshold and the bobbing
	/// speed of the clock sets.
	/// </summary>
	private const float CLOUD_SPEED = 40.0f;
	
	/// <summary>
	/// Spin rates in degrees per second for the children of Clock2 and Clock3.
	/// </summary>
	private const float CLOCK_ROTATE_A = 20.0f;
	private const float CLOCK_ROTATE_B = -30.0f;
	
	/// <summary>
	/// A landing offers a last chance only once the run has at least 5 bounces, and then only with
	/// 30% probability.
	/// </summary>
	private const int LAST_CHANCE_SCORE = 5;
	private const int LAST_CHANCE_PERCENT = 30;
	
	/// <summary>
	/// m_defaultScale is the aspect scale applied to most objects, and m_alternateScale replaces it
	/// only for the background's x axis. m_ballBaseScale records the ball scale after aspect
	/// scaling, so the wizard's 1.5× size is always computed from it and never compounds.
	/// </summary>
	private Vector3 m_defaultScale = Vector3.one;
	private Vector3 m_alternateScale = Vector3.one;
	private Vector3 m_ballBaseScale = Vector3.one;

	private Camera m_mainCamera = null;
	
	private GameObject m_chanceObj = null;
	private GameObject m_confirmationObj = null;
	
	private GameObject m_backgroundObj = null;
	
	/// <summary>
	/// Two copies of the current character, whatever it is: an idle pose and a swing pose, of which
	/// only one is active at a time. Each copy holds its own eyes and mouth children, which
	/// _ChangeFace swaps together.
	/// </summary>
	private GameObject m_lionForestIdle = null;
	private GameObject m_idleEyes = null;
	private GameObject m_idleMouth = null;
	
	private GameObject m_lionForestSwing = null;
	private GameObject m_swingEyes = null;
	private GameObject m_swingMouth = null;
	
	private GameObject m_ball = null;
	
	private GameObject m_titleObj = null;
	
	/// <summary>
	/// Scenery references cached lazily by _AnimateBackground from children of the current
	/// background.
	/// </summary>
	private GameObject m_cloudSet1 = null;
	private GameObject m_cloudSet2 = null;
	private GameObject m_metro = null;
	private GameObject m_cover = null;
	
	private Transform m_planetSet = null;
	private Transform m_asteroidSet = null;
	private Transform m_starSetL = null;
	private Transform m_starSetM = null;
	private Transform m_starSetS = null;
	
	private Transform m_clockSet1 = null;
	private Transform m_clockSet2 = null;
	private Transform m_clockSet3 = null;
	private Transform m_clockSet4 = null;
	
	private Transform m_rainbowSet = null;
	
	/// <summary>
	/// Backing field of Instance, assigned at the end of _Initialize.
	/// </summary>
	private static GameManager s_manager = null;
	
	private TextMesh m_scoreText = null;
	
	/// <summary>
	/// Seconds left to show the swing pose. Each swing or landing sets it to 0.15, and
	/// _UpdateCharacter counts it down.
	/// </summary>
	private float m_characterAnimation = 0.0f;
	
	/// <summary>
	/// Vertical velocity of the ball. Zero means the ball is at rest and _UpdateBall does not move
	/// it. The modifier scales only the displacement, not the gravity step.
	/// </summary>
	private float m_ballSpeedModifier = 1.0f;
	private float m_ballSpeed = 0.0f;
	
	/// <summary>
	/// Growth rates per second for the three alien star sets.
	/// </summary>
	private float m_starsSmallScaling = 1.0f;
	private float m_starsMediumScaling = 1.0f;
	private float m_starsLargeScaling = 1.0f;
	
	/// <summary>
	/// Bob directions (+1 up, -1 down) for Clock1 and Clock4, flipped at their limits.
	/// </summary>
	private float m_clockDirectionA = 1.0f;
	private float m_clockDirectionB = -1.0f;
	
	private int m_gold = 0;
	private int m_bounceCount = 0;
	private int m_highScore = 0;
	
	/// <summary>
	/// m_currentHeight is the rising per-run target. m_nextHeight is the jittered height actually
	/// used for the next launch speed.
	/// </summary>
	private float m_nextHeight = 0.0f;
	private float m_currentHeight = 0.0f;
	
	/// <summary>
	/// Extra tolerance added on both edges of the sweet spot, set per tap from the current
	/// character.
	/// </summary>
	private float m_sweetSpotBuffer = 0.0f;
	
	private int m_currentCharacterIndex = 0;
	private Character m_currentCharacter = Character.LION_FOREST;
	
	private State m_gameState = State.Size;
	private BallPosition m_ballPos = BallPosition.Size;
	
	/// <summary>
	/// Orthographic sizes between which the clock character's camera oscillates, derived from
	/// screen height in _Initialize.
	/// </summary>
	private float m_camSizeNormal = 0.0f;
	private float m_camSizeScaled = 0.0f;
	
	/// <summary>
	/// Pause timers for the large and medium star sets. The sets grow only while their timer is
	/// below zero.
	/// </summary>
	private float m_largeTiming = 0.0f;
	private float m_mediumTiming = 0.0f;
	
	/// <summary>
	/// Alpha the unicorn rainbow fades toward. Each scoring tap raises it by 0.2 up to 1, and
	/// resets put it back to 0.
	/// </summary>
	private float m_alphaTarget = 0.0f;
	
	/// <summary>
	/// b_chanceUsed limits the rewarded-video offer to once per run; only TriggerReset clears it,
	/// while a soft reset keeps it. b_flagResults is only stored here, exposed through ResultsFlag
	/// and cleared by both resets.
	/// </summary>
	private bool b_chanceUsed = false;
	private bool b_flagResults = false;
	
	/// <summary>
	/// Lifetime counts of continue-ad starts and completions, loaded in _Initialize and saved each
	/// time they increase.
	/// </summary>
	private int m_continueAdStarted = 0;
	private int m_continueAdFinished = 0;
	
	/// <summary>
	/// Accepts the offer. It removes the chance screen, then counts and saves the ad start before
	/// the ad is requested. If no rewarded video is ready, it goes straight to the load-failure
	/// panel instead of waiting for a callback.
	/// </summary>
	private void OnPressYes() {
		Object.Destroy(m_chanceObj);
		
		// Track
		++m_continueAdStarted;
		AnalyticsUtil.LogContinueVideoAdStarted(DataManager.Instance.GetHighScore(), m_continueAdStarted);
		DataManager.Instance.SaveContinueAdStarted(m_continueAdStarted);
		DataManager.Instance.SaveToDevice();
		
		m_chanceObj = null;
		
		if (AdManager.Instance.IsAdAvailable( AdType.Rewarded_Video )) {
			// The five callbacks cover completion, skip, load failure, and the show and hide
			// points where sound is paused and resumed.
			AdManager.Instance.ShowRewardedVideoAd(_ContinueForAd, _SkippedAd, _FailedToLoadAd, _OnShowAd, _OnHideAd);
		}
		else {
			_FailedToLoadAd();
		}
	}
	
	/// <summary>
	/// Hover feedback: swaps to the pressed sprite and drops the label 0.05 below its rest height.
	/// OnOffYes undoes both, and the No pair mirrors them.
	/// </summary>
	private void OnOverYes() {
		m_chanceObj.transform.FindChild("yes").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallGreenButtonClicked);
		m_chanceObj.transform.FindChild("yes/text").localPosition = new Vector3(0.0f, -0.05f, 0.0f);
	}
	
	private void OnOffYes() {
		m_chanceObj.transform.FindChild("yes").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallGreenButton);
		m_chanceObj.transform.FindChild("yes/text").localPosition = new Vector3(0.0f, 0.05f, 0.0f);
	}
	
	/// <summary>
	/// Declines the offer and ends the run at once with the game-over face.
	/// </summary>
	private void OnPressNo() {
		Object.Destroy(m_chanceObj);
		m_chanceObj = null;
		
		m_ballPos = BallPosition.GAMEOVER;
		_ChangeFace(m_ballPos);
		
		_TriggerGameOver();
	}
	
	private void OnOverNo() {
		m_chanceObj.transform.FindChild("no").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallRedButtonClicked);
		m_chanceObj.transform.FindChild("no/text").localPosition = new Vector3(0.0f, -0.05f, 0.0f);
	}
	
	private void OnOffNo() {
		m_chanceObj.transform.FindChild("no").GetComponent<SpriteRenderer>().sprite = ResourceLoader.GetResource(SpriteID.SmallRedButton);
		m_chanceObj.transform.FindChild("no/text").localPosition = new Vector3(0.0f, 0.05f, 0.0f);
	}
	
	/// <summary>
	/// Reports readiness only after _Initialize has finished, since s_manager is its last
	/// assignment.
	/// </summary>
	protected override bool _HasInitialized() {
		if (s_manager != null) {
			return true;
		}
		
		return false;
	}

	protected override void _Initialize( params object[] param ) {
		// Analytics
		if (DataManager.Instance != null && !DataManager.Instance.GetFirstUse()) {
			AnalyticsUtil.LogFirstUse();
			DataManager.Instance.SaveFirstUse();
			DataManager.Instance.SaveToDevice();
		}
		
		m_defaultScale = Main.Instance.AspectScale;
		m_alternateScale = Main.Instance.AlternateScale;
		
		m_gameState = State.TITLE;
		m_currentHeight = BASE_TARGET_HEIGHT;
		
		// Camera sizes follow screen height; for a 1920-pixel-tall screen they are 960 and 1440.
		m_camSizeNormal = Screen.height * 0.5f;
		m_camSizeScaled = Screen.height * 0.75f;
		
		m_mainCamera = Camera.main;
		
		// Without a DataManager, coins and high score start at zero, and the character index keeps
		// its field default of 0.
		if (DataManager.Instance != null) {
			m_gold = DataManager.Instance.GetCoins();
			m_highScore = DataManager.Instance.GetHighScore();
			m_currentCharacterIndex = DataManager.Instance.GetCurrentCharIndex();
			
			m_continueAdStarted = DataManager.Instance.GetContinueAdStarted();
			m_continueAdFinished = DataManager.Instance.GetContinueAdFinished();
		}
		
		else {
			m_gold = 0;
			m_highScore = 0;
		}
		
		// Picks the background prefab for the saved index so the title screen has scenery. The
		// m_currentCharacter set here only lasts until ChangeCharacter assigns it again from the
		// same index when play starts.
		switch ( m_currentCharacterIndex ) {
		case 0:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundBasic);
			m_currentCharacter = Character.LION_FOREST;
			
			break;
		case 1:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundCubey);
			m_currentCharacter = Character.LION_FOREST;
			
			break;
		case 2:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundBasic);
			m_currentCharacter = Character.LION_FOREST;
			
			break;
		case 3:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundBasic);
			m_currentCharacter = Character.LION_FOREST;
			
			break;
		case 4:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundBasic);
			m_currentCharacter = Character.LION_FOREST;
			
			break;
		case 5:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundToothFairy);
			m_currentCharacter = Character.LION_FOREST;
			
			break;
		case 6:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundChicken);
			m_currentCharacter = Character.LION_FOREST;
			
			break;
		case 7:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundHorseMan);
			m_currentCharacter = Character.LION_FOREST;
			
			break;
		case 8:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundRobot);
			m_currentCharacter = Character.LION_FOREST;
			
			break;
		case 9:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundSuperHero);
			m_currentCharacter = Character.LION_FOREST;
			
			break;
		case 10:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundMadScientist);
			m_currentCharacter = Character.LION_FOREST;
			
			break;
		case 11:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundBikeGuy);
			m_currentCharacter = Character.LION_FOREST;
			
			break;
		case 12:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundAfroPartyDancer);
			m_currentCharacter = Character.LION_FOREST;
			
			break;
		case 13:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundNeanderthal);
			m_currentCharacter = Character.NEANDERTHAL;
			
			break;
		case 14:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundUnicorn);
			m_currentCharacter = Character.UNICORN;
			
			break;
		case 15:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundSamurai);
			m_currentCharacter = Character.SAMURAI;
			
			break;
		case 16:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundGoldenMan);
			m_currentCharacter = Character.GOLDEN;
			
			break;
		case 17:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundWizard);
			m_currentCharacter = Character.WIZARD;
			
			break;
		case 18:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundAlien);
			m_currentCharacter = Character.ALIEN;
			
			break;
		case 19:
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundClockMan);
			m_currentCharacter = Character.CLOCK;
			
			break;
		}
		
		// Music is started only when none is playing, so a track that is already playing is not
		// restarted.
		if (!SoundManager.Instance.IsBGMPlaying()) {
			PlayCharBGM();
		}
		
		// The background takes its x scale from m_alternateScale and its y and z scales from
		// m_defaultScale, the same formula ChangeCharacter applies.
		m_backgroundObj.transform.localScale = new Vector3(m_backgroundObj.transform.localScale.x * m_alternateScale.x, m_backgroundObj.transform.localScale.y * m_defaultScale.y, m_backgroundObj.transform.localScale.z * m_defaultScale.z);
		
		s_manager = this;
	}

	/// <summary>
	/// Per-frame driver. Ball physics and the swing pose advance only in GAME, and RESULTS and
	/// CHANCE leave everything still.
	/// </summary>
	protected override void _Update(float dt ) {
		switch ( m_gameState ) {
		case State.TITLE:
			_AnimateBackground(dt);
			
			break;
		case State.SCROLLING:
			_UpdateScreenScrolling(dt);
			_AnimateBackground(dt);
			
			break;
		case State.GAME:
			_UpdateBall(dt);
			_UpdateCharacter(dt);
			_AnimateBackground(dt);
			
			break;
		case State.RESULTS:
			//Do nothing
			
			break;
		case State.CHANCE:
			//Do nothing
			
			break;
		}
		
		// Score text is white for the samurai and red for everyone else. It is written only when
		// the colour differs, to avoid a redundant assignment every frame.
		if( m_scoreText != null ) {
			if (m_currentCharacter == Character.SAMURAI) {
				if (m_scoreText.color != Color.white) {
					m_scoreText.color = Color.white;
				}
			}
			
			else if (m_scoreText.color != Color.red) {
				m_scoreText.color = Color.red;
			}
		}
	}
	
	/// <summary>
	/// Scenery animation for the current background. Each child is cached the first time it is
	/// found. Because a destroyed Unity object compares equal to null, those caches are looked up
	/// again after ChangeCharacter destroys the old background. A background without a given child
	/// simply skips that effect.
	/// </summary>
	private void _AnimateBackground(float dt) {
		if (m_cloudSet1 == null && m_backgroundObj.transform.FindChild("base/cloudSet1") != null) {
			m_cloudSet1 = m_backgroundObj.transform.FindChild("base/cloudSet1").gameObject;
		}
		
		if (m_cloudSet2 == null && m_backgroundObj.transform.FindChild("base/cloudSet2") != null) {
			m_cloudSet2 = m_backgroundObj.transform.FindChild("base/cloudSet2").gameObject;
		}
		
		// Clouds drift right at 40 world units per second. Once local x passes 10, the overshoot
		// carries over from -10, so 10.3 becomes -9.7 and the loop is seamless.
		if (m_cloudSet1 != null) {
			m_cloudSet1.transform.position = new Vector3(m_cloudSet1.transform.position.x + CLOUD_SPEED * dt, m_cloudSet1.transform.position.y, m_cloudSet1.transform.position.z);
			
			if (m_cloudSet1.transform.localPosition.x > 10.0f) {
				m_cloudSet1.transform.localPosition = new Vector3(-10.0f + (m_cloudSet1.transform.localPosition.x - 10.0f), m_cloudSet1.transform.localPosition.y, m_cloudSet1.transform.localPosition.z);
			}
		}
		
		if (m_cloudSet2 != null) {
			m_cloudSet2.transform.position = new Vector3(m_cloudSet2.transform.position.x + CLOUD_SPEED * dt, m_cloudSet2.transform.position.y, m_cloudSet2.transform.position.z);

			if (m_cloudSet2.transform.localPosition.x > 10.0f) {
				m_cloudSet2.transform.localPosition = new Vector3(-10.0f + (m_cloudSet2.transform.localPosition.x - 10.0f), m_cloudSet2.transform.localPosition.y, m_cloudSet2.transform.localPosition.z);
			}
		}
		
		// Robot only: the metro moves right at 1000 units per second and wraps from local x above
		// 40 back to -40 plus the overshoot.
		if (CurrentCharacter == Character.ROBOT) {
			if (m_metro == null && m_backgroundObj.transform.FindChild("base/metro") != null) {
				m_metro = m_backgroundObj.transform.FindChild("base/metro").gameObject;
			}
			
			if (m_metro != null) {
				m_metro.transform.position = new Vector3(m_metro.transform.position.x + 1000.0f * dt, m_metro.transform.position.y, m_metro.transform.position.z);
				
				if (m_metro.transform.localPosition.x > CLOUD_SPEED) {
					m_metro.transform.localPosition = new Vector3(-40.0f + (m_metro.transform.localPosition.x - CLOUD_SPEED), m_metro.transform.localPosition.y, m_metro.transform.localPosition.z);
				}
			}
		}
		
		// Unicorn only: the rainbow fades in at 0.5 alpha per second toward m_alphaTarget and
		// snaps down at once when the target drops, as it does on reset. Child 1 copies child 0's
		// colour. For example, a target of 0.4 is reached from 0 in 0.8 s.
		if (m_currentCharacter == Character.UNICORN) {
			if (m_rainbowSet == null && m_backgroundObj.transform.FindChild("base/rainbowSet") != null) {
				m_rainbowSet = m_backgroundObj.transform.FindChild("base/rainbowSet");
			}
			
			if (m_rainbowSet != null) {
				if (m_rainbowSet.GetChild(0).GetComponent<SpriteRenderer>().color.a < m_alphaTarget) {
					Color newAlpha = m_rainbowSet.GetChild(0).GetComponent<SpriteRenderer>().color;
					newAlpha.a += 0.5f * dt;
					
					m_rainbowSet.GetChild(0).GetComponent<SpriteRenderer>().color = newAlpha;
					m_rainbowSet.GetChild(1).GetComponent<SpriteRenderer>().color = newAlpha;
				}
				
				else if (m_rainbowSet.GetChild(0).GetComponent<SpriteRenderer>().color.a > m_alphaTarget) {
					Color newAlpha = m_rainbowSet.GetChild(0).GetComponent<SpriteRenderer>().color;
					newAlpha.a = m_alphaTarget;
					
					m_rainbowSet.GetChild(0).GetComponent<SpriteRenderer>().color = newAlpha;
					m_rainbowSet.GetChild(1).GetComponent<SpriteRenderer>().color = newAlpha;
				}
			}
		}
		
		// Clock character during GAME or CHANCE: the camera turns 10° per second, one turn every
		// 36 s. Its size follows a triangle wave per 90° quarter, normal at 0° and 180° and scaled
		// at 90° and 270°. At 45° on a 1920-pixel screen, the size is halfway between 960 and
		// 1440, which is 1200.
		if( m_mainCamera != null ) {
			if (CurrentCharacter == Character.CLOCK && (m_gameState == State.GAME || m_gameState == State.CHANCE)) {
				m_mainCamera.transform.Rotate(new Vector3(0.0f, 0.0f, 10.0f * dt));
				
				if (m_mainCamera.transform.localRotation.eulerAngles.z >= 0.0f && m_mainCamera.transform.localRotation.eulerAngles.z < 90.0f) {
					m_mainCamera.orthographicSize = Mathf.Lerp(m_camSizeNormal, m_camSizeScaled, m_mainCamera.transform.localRotation.eulerAngles.z / 90.0f);
				}
				
				else if (m_mainCamera.transform.localRotation.eulerAngles.z >= 90.0f && m_mainCamera.transform.localRotation.eulerAngles.z < 180.0f) {
					m_mainCamera.orthographicSize = Mathf.Lerp(m_camSizeScaled, m_camSizeNormal, (m_mainCamera.transform.localRotation.eulerAngles.z - 90.0f) / 90.0f);
				}
				
				else if (m_mainCamera.transform.localRotation.eulerAngles.z >= 180.0f && m_mainCamera.transform.localRotation.eulerAngles.z < 270.0f) {
					m_mainCamera.orthographicSize = Mathf.Lerp(m_camSizeNormal, m_camSizeScaled, (m_mainCamera.transform.localRotation.eulerAngles.z - 180.0f) / 90.0f);
				}
				
				else {
					m_mainCamera.orthographicSize = Mathf.Lerp(m_camSizeScaled, m_camSizeNormal, (m_mainCamera.transform.localRotation.eulerAngles.z - 270.0f) / 90.0f);
				}
				
				// Each clock set moves only once it has been found, so the frame that finds it
				// leaves it unmoved.
				if (m_clockSet1 == null) {
					if (m_backgroundObj.transform.FindChild("base/Clock1") != null) {
						m_clockSet1 = m_backgroundObj.transform.FindChild("base/Clock1");
					}
				}
				
				else {
					// Clock1 bobs at 30 units per second (40 × 0.75) between local y 0 and 15,
					// reusing MAX_HEIGHT_INCREASE as the upper bound.
					m_clockSet1.position = new Vector3(m_clockSet1.position.x, m_clockSet1.position.y + CLOUD_SPEED * m_clockDirectionA * 0.75f * dt, m_clockSet1.position.z);
					
					if (m_clockDirectionA > 0.0f) {
						if (m_clockSet1.transform.localPosition.y > MAX_HEIGHT_INCREASE) {
							m_clockDirectionA = -1.0f;
						}
					}
					
					else {
						if (m_clockSet1.transform.localPosition.y < 0.0f) {
							m_clockDirectionA = 1.0f;
						}
					}
				}
				
				if (m_clockSet2 == null) {
					if (m_backgroundObj.transform.FindChild("base/Clock2") != null) {
						m_clockSet2 = m_backgroundObj.transform.FindChild("base/Clock2");
					}
				}
				
				else {
					// Every child of Clock2 spins at 20° per second, and every child of Clock3 at
					// -30° per second.
					for (int i = 0; i < m_clockSet2.childCount; ++i) {
						m_clockSet2.GetChild(i).Rotate(new Vector3(0.0f, 0.0f, CLOCK_ROTATE_A * dt));
					}
				}
				
				if (m_clockSet3 == null) {
					if (m_backgroundObj.transform.FindChild("base/Clock3") != null) {
						m_clockSet3 = m_backgroundObj.transform.FindChild("base/Clock3");
					}
				}
				
				else {
					for (int i = 0; i < m_clockSet3.childCount; ++i) {
						m_clockSet3.GetChild(i).Rotate(new Vector3(0.0f, 0.0f, CLOCK_ROTATE_B * dt));
					}
				}
				
				if (m_clockSet4 == null) {
					if (m_backgroundObj.transform.FindChild("base/Clock4") != null) {
						m_clockSet4 = m_backgroundObj.transform.FindChild("base/Clock4");
					}
				}
				
				else {
					// Clock4 bobs at 40 units per second between local y -10 and 20.
					m_clockSet4.position = new Vector3(m_clockSet4.position.x, m_clockSet4.position.y + CLOUD_SPEED * m_clockDirectionB * 1.0f * dt, m_clockSet4.transform.position.z);
					
					if (m_clockDirectionB > 0.0f) {
						if (m_clockSet4.transform.localPosition.y > 20.0f) {
							m_clockDirectionB = -1.0f;
						}
					}
					
					else {
						if (m_clockSet4.transform.localPosition.y < -10.0f) {
							m_clockDirectionB = 1.0f;
						}
					}
				}
			}
			
			else {
				// For other characters, the camera's rotation and size are restored once after a
				// switch away from the clock. The size check stops this from writing every frame.
				// A clock character outside GAME or CHANCE keeps whatever angle and size it had.
				if (CurrentCharacter != Character.CLOCK && m_mainCamera.orthographicSize != m_camSizeNormal) {
					m_mainCamera.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
					m_mainCamera.orthographicSize = m_camSizeNormal;
				}
			}
		}
		
		if (CurrentCharacter == Character.ALIEN) {
			if (m_planetSet == null && m_backgroundObj.transform.FindChild("base/Planets") != null) {
				m_planetSet = m_backgroundObj.transform.FindChild("base/Planets");
			}
			
			if (m_asteroidSet == null && m_backgroundObj.transform.FindChild("base/Asteroids") != null) {
				m_asteroidSet = m_backgroundObj.transform.FindChild("base/Asteroids");
			}
			
			if (m_starSetL == null && m_backgroundObj.transform.FindChild("base/StarsLarge") != null) {
				m_starSetL = m_backgroundObj.transform.FindChild("base/StarsLarge");
			}
			
			if (m_starSetM == null && m_backgroundObj.transform.FindChild("base/StarsMedium") != null) {
				m_starSetM = m_backgroundObj.transform.FindChild("base/StarsMedium");
			}
			
			if (m_starSetS == null && m_backgroundObj.transform.FindChild("base/StarsSmall") != null) {
				m_starSetS = m_backgroundObj.transform.FindChild("base/StarsSmall");
			}
			
			
			if (m_planetSet != null) {
				// Planets orbit the background's moon at 2° per second about the z axis.
				m_planetSet.RotateAround(m_backgroundObj.transform.FindChild("base/moon").position, Vector3.forward, 2.0f * dt);
			}
			
			if (m_asteroidSet != null) {
				// Asteroids fall diagonally down-left at 1000 units per second on each axis. Past
				// local x -15, each one jumps back 3000 units up and right to re-enter.
				for (int i = 0; i < m_asteroidSet.childCount; ++i) {
					m_asteroidSet.GetChild(i).transform.position = new Vector3(m_asteroidSet.GetChild(i).transform.position.x - 1000.0f * dt, m_asteroidSet.GetChild(i).transform.position.y - 1000.0f * dt, m_asteroidSet.GetChild(i).transform.position.z);
					
					if (m_asteroidSet.GetChild(i).transform.localPosition.x < -15.0f) {
						m_asteroidSet.GetChild(i).transform.position = new Vector3(m_asteroidSet.GetChild(i).transform.position.x + 3000.0f, m_asteroidSet.GetChild(i).transform.position.y + 3000.0f, m_asteroidSet.GetChild(i).transform.position.z);
					}
				}
			}
			
			// Large stars grow only after their pause has run out; the timer starts at 0 and must
			// first tick below zero. Child 0 stands for the whole set, so the set needs at least
			// one child. Once it exceeds scale 1, all stars collapse to zero and pause 0.25 s. At
			// rate 1 a cycle is about 1.25 s.
			if (m_starSetL != null) {
				if (m_largeTiming < 0.0f) {
					for (int i = 0; i < m_starSetL.childCount; ++i) {
						m_starSetL.GetChild(i).localScale = new Vector3(m_starSetL.GetChild(i).localScale.x + m_starsLargeScaling * dt, m_starSetL.GetChild(i).localScale.y + m_starsLargeScaling * dt, m_starSetL.GetChild(i).localScale.z + m_starsLargeScaling * dt);
					}
				}
				
				else {
					m_largeTiming -= dt;
				}
				
				if (m_starsLargeScaling > 0.0f) {
					if (m_starSetL.GetChild(0).localScale.x > 1.0f) {
						for (int i = 0; i < m_starSetL.childCount; ++i) {
							m_starSetL.GetChild(i).localScale = Vector3.zero;
							m_largeTiming = 0.25f;
						}
					}
				}
				
				else {
					if (m_starSetL.GetChild(0).localScale.x < 0.0f) {
						m_starsLargeScaling = 2.5f;
					}
				}
			}
			
			// Medium stars follow the same grow, collapse and pause cycle as the large set, with
			// their own timer and rate.
			if (m_starSetM != null) {
				if (m_mediumTiming < 0.0f) {
					for (int i = 0; i < m_starSetM.childCount; ++i) {
						m_starSetM.GetChild(i).localScale = new Vector3(m_starSetM.GetChild(i).localScale.x + m_starsMediumScaling * dt, m_starSetM.GetChild(i).localScale.y + m_starsMediumScaling * dt, m_starSetM.GetChild(i).localScale.z + m_starsMediumScaling * dt);
					}
				}
				
				else {
					m_mediumTiming -= dt;
				}
				
				if (m_starsMediumScaling > 0.0f) {
					if (m_starSetM.GetChild(0).localScale.x > 1.0f) {
						for (int i = 0; i < m_starSetM.childCount; ++i) {
							m_starSetM.GetChild(i).localScale = Vector3.zero;
							m_mediumTiming = 0.25f;
						}
					}
				}
				
				else {
					if (m_starSetM.GetChild(0).localScale.x < 0.0f) {
						m_starsMediumScaling = 2.5f;
					}
				}
			}
			
			if (m_starSetS != null) {
				for (int i = 0; i < m_starSetS.childCount; ++i) {
				}
				
				if (m_starsSmallScaling > 0.0f) {
					if (m_starSetS.GetChild(0).localScale.x > 1.0f) {
						for (int i = 0; i < m_starSetS.childCount; ++i) {
							m_starSetS.GetChild(i).localScale = Vector3.zero;
						}
					}
				}
				
				else {
					if (m_starSetS.GetChild(0).localScale.x < 0.0f) {
						m_starsSmallScaling = 2.5f;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Slides the background, idle character and ball up at 500 scaled units per second, and the
	/// title faster at 625, so it leaves first. The ball and idle character start exactly 900 below
	/// their final spots (-1415 to -515, -1235 to -335), so they arrive together.
	/// </summary>
	private void _UpdateScreenScrolling(float dt) {
		if (m_backgroundObj.transform.position.y < BG_FINAL_POS_Y * m_defaultScale.y) {
			m_backgroundObj.transform.position = new Vector3(m_backgroundObj.transform.position.x, m_backgroundObj.transform.position.y + 500.0f * dt * m_defaultScale.y, m_backgroundObj.transform.position.z);
			m_lionForestIdle.transform.position = new Vector3(m_lionForestIdle.transform.position.x, m_lionForestIdle.transform.position.y + 500.0f * dt * m_defaultScale.y, m_lionForestIdle.transform.position.z);
			m_ball.transform.position = new Vector3(m_ball.transform.position.x, m_ball.transform.position.y + 500.0f * dt * m_defaultScale.y, m_ball.transform.position.z);
			
			if (m_titleObj != null) {
				m_titleObj.transform.position = new Vector3(m_titleObj.transform.position.x, m_titleObj.transform.position.y + 625.0f * dt * m_defaultScale.y, m_titleObj.transform.position.z);
			}
			
			// On overshoot, every part is snapped to its exact final spot and play begins in GAME
			// with the START face. The swing pose is not moved, because ChangeCharacter already
			// placed it at its final spot.
			if (m_backgroundObj.transform.position.y > BG_FINAL_POS_Y * m_defaultScale.y) {
				m_gameState = State.GAME;
				
				m_ballPos = BallPosition.START;
				_ChangeFace(m_ballPos);
				
				m_backgroundObj.transform.position = new Vector3(m_backgroundObj.transform.position.x, BG_FINAL_POS_Y * m_defaultScale.y, m_backgroundObj.transform.position.z);
				m_lionForestIdle.transform.position = new Vector3(m_lionForestIdle.transform.position.x, CHAR_FINAL_POS_Y * m_defaultScale.y, m_lionForestIdle.transform.position.z);
				
				// Copying the idle face offsets onto the swing pose keeps the eyes and mouth in
				// the same place when the two poses alternate.
				if(m_idleEyes != null) {
					m_swingEyes.transform.localPosition = m_idleEyes.transform.localPosition;
				}
				
				if(m_idleMouth != null) {
					m_swingMouth.transform.localPosition = m_idleMouth.transform.localPosition;
				}
				
				m_ball.transform.position = new Vector3(m_ball.transform.position.x, BALL_FINAL_POS_Y * m_defaultScale.y, m_ball.transform.position.z);
				
				// The score display is created only here and in the reset paths, and is scaled
				// with the aspect scale.
				m_scoreText = ResourceLoader.GetResource(PrefabID.Score).GetComponent<TextMesh>();
				m_scoreText.transform.position = new Vector3(m_scoreText.transform.position.x, m_scoreText.transform.position.y * m_defaultScale.y, m_scoreText.transform.position.z);
				m_scoreText.transform.localScale = Main.Instance.AspectScale;
				
				if (m_titleObj != null) {
					Object.Destroy(m_titleObj);
					m_titleObj = null;
				}
			}
		}
	}
	
	/// <summary>
	/// Euler integration: the position moves by speed × dt × scale, then gravity lowers the speed,
	/// so the ball rises, slows and falls. A speed of zero leaves it resting until a tap.
	/// </summary>
	private void _UpdateBall(float dt) {
		if (m_gameState != State.GAME) {
			return;
		}
		
		if (m_ballSpeed != 0.0f) {
			if (m_ball.transform.position.y > BALL_GROUND_POS_Y * m_defaultScale.y) {
				m_ball.transform.position = new Vector3(m_ball.transform.position.x, m_ball.transform.position.y + m_ballSpeed * m_ballSpeedModifier * dt * m_defaultScale.y, m_ball.transform.position.z);
				
				if (m_currentCharacter == Character.ALIEN) {
					m_ballSpeed -= ALIEN_GRAVITY * dt;
				}
				
				else {
					m_ballSpeed -= GRAVITY * dt;
				}
				
				// Crossing the floor counts as a landing. The ball is clamped to -545 and the
				// swing pose is shown as the visual response. Its speed is left as it is; leaving
				// GAME is what stops further integration, and both resets zero the speed.
				if (m_ball.transform.position.y < BALL_GROUND_POS_Y * m_defaultScale.y) {
					m_lionForestIdle.SetActive(false);
					m_lionForestSwing.SetActive(true);
					m_characterAnimation = 0.15f;
					
					m_ball.transform.position = new Vector3(m_ball.transform.position.x, BALL_GROUND_POS_Y * m_defaultScale.y, m_ball.transform.position.z);
					
					// Random.Range on ints excludes the upper bound, so the draw is 0 to 99 and
					// below 30 means 30%. If the offer wins but no rewarded video is ready, a
					// precache is requested and the run ends this time anyway.
					if (m_bounceCount >= LAST_CHANCE_SCORE && !b_chanceUsed && Random.Range( 0, 100 ) < LAST_CHANCE_PERCENT && AdManager.Instance != null) {
						if (AdManager.Instance.IsAdAvailable( AdType.Rewarded_Video )) {
							_CreateLastChance();
						}
						
						else {
							AdManager.Instance.PrecacheAd( AdType.Rewarded_Video, null, null );
							
							m_ball.transform.position = new Vector3(m_ball.transform.position.x, BALL_GROUND_POS_Y * m_defaultScale.y, m_ball.transform.position.z);
							
							m_ballPos = BallPosition.GAMEOVER;
							_ChangeFace(m_ballPos);
							
							_TriggerGameOver();
							b_chanceUsed = false;
						}
					}

					else {
						m_ball.transform.position = new Vector3(m_ball.transform.position.x, BALL_GROUND_POS_Y * m_defaultScale.y, m_ball.transform.position.z);
						
						m_ballPos = BallPosition.GAMEOVER;
						_ChangeFace(m_ballPos);
						
						_TriggerGameOver();
						b_chanceUsed = false;
					}
				}
			}
		}
		
		// Face bands in scaled units: LOW between -295 and -130, MIDDLE between -130 and -90, HIGH
		// above -90. Below -295, and exactly at -130 or -90, the face is kept. The early returns
		// stop _ChangeFace from rebuilding the same face every frame.
		if (m_ballPos != BallPosition.START) {
			if (m_ball.transform.position.y < -130.0f * m_defaultScale.y && m_ball.transform.position.y > -295.0f * m_defaultScale.y) {
				if (m_ballPos == BallPosition.LOW) {
					return;
				}
				
				m_ballPos = BallPosition.LOW;
				_ChangeFace(m_ballPos);
			}
			
			else if (m_ball.transform.position.y < -90.0f * m_defaultScale.y && m_ball.transform.position.y > -130.0f * m_defaultScale.y) {
				if (m_ballPos == BallPosition.MIDDLE) {
					return;
				}
				
				m_ballPos = BallPosition.MIDDLE;
				_ChangeFace(m_ballPos);
			}
			
			else if (m_ball.transform.position.y > -90.0f * m_defaultScale.y) {
				if (m_ballPos == BallPosition.HIGH) {
					return;
				}
				
				m_ballPos = BallPosition.HIGH;
				_ChangeFace(m_ballPos);
			}
		}
	}
	
	/// <summary>
	/// Launch speed that peaks h units up under GRAVITY: v = sqrt(2 × 2000 × h). For h = 150 that
	/// is about 774.6. Under ALIEN_GRAVITY the same speed climbs 774.6² / 3000 = 200.
	/// </summary>
	private float _CalculateSpeedRequired(float newTargetHeight) {
		return Mathf.Sqrt(4000.0f * newTargetHeight);
	}
	
	/// <summary>
	/// Counts down the swing pose and returns to idle once the timer drops below zero. While idle
	/// is active, nothing happens.
	/// </summary>
	private void _UpdateCharacter(float dt) {
		if (m_lionForestIdle.activeSelf) {
			return;
		}
		
		if (m_characterAnimation > 0.0f) {
			m_characterAnimation -= dt;
			
			if (m_characterAnimation < 0.0f) {
				m_characterAnimation = 0.0f;
				m_lionForestIdle.SetActive(true);
				m_lionForestSwing.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the eyes and mouth on both poses for the given ball position, but only for parts
	/// the idle pose actually has. Cubey and Alien have their own eyes, Cubey, Golden and Alien
	/// have their own mouths, and HIGH uses one open mouth for everyone. Each new part takes the
	/// old idle part's world position, is reparented, and gets a unit local scale.
	/// </summary>
	private void _ChangeFace(BallPosition ballpos) {
		if(m_idleEyes != null) {
			Vector3 prevPos = m_idleEyes.transform.position;
			
			Object.Destroy(m_idleEyes);
			Object.Destroy(m_swingEyes);
		
			switch(ballpos) {
			case BallPosition.START:
				if (m_currentCharacter == Character.CUBEY) {
					m_idleEyes = ResourceLoader.GetResource(PrefabID.CubeyEyesLow);
					m_swingEyes = ResourceLoader.GetResource(PrefabID.CubeyEyesLow);
				}
				
				else if (m_currentCharacter == Character.ALIEN) {
					m_idleEyes = ResourceLoader.GetResource(PrefabID.AlienEyesLow);
					m_swingEyes = ResourceLoader.GetResource(PrefabID.AlienEyesLow);
				}
				
				else {
					m_idleEyes = ResourceLoader.GetResource(PrefabID.EyesLow);
					m_swingEyes = ResourceLoader.GetResource(PrefabID.EyesLow);
				}
				
				break;
			case BallPosition.LOW:
				if (m_currentCharacter == Character.CUBEY) {
					m_idleEyes = ResourceLoader.GetResource(PrefabID.CubeyEyesLow);
					m_swingEyes = ResourceLoader.GetResource(PrefabID.CubeyEyesLow);
				}
				
				else if (m_currentCharacter == Character.ALIEN) {
					m_idleEyes = ResourceLoader.GetResource(PrefabID.AlienEyesLow);
					m_swingEyes = ResourceLoader.GetResource(PrefabID.AlienEyesLow);
				}
				
				else {
					m_idleEyes = ResourceLoader.GetResource(PrefabID.EyesLow);
					m_swingEyes = ResourceLoader.GetResource(PrefabID.EyesLow);
				}
				
				break;
			case BallPosition.MIDDLE:
				if (m_currentCharacter == Character.CUBEY) {
					m_idleEyes = ResourceLoader.GetResource(PrefabID.CubeyEyesMid);
					m_swingEyes = ResourceLoader.GetResource(PrefabID.CubeyEyesMid);
				}
				
				else if (m_currentCharacter == Character.ALIEN) {
					m_idleEyes = ResourceLoader.GetResource(PrefabID.AlienEyesMid);
					m_swingEyes = ResourceLoader.GetResource(PrefabID.AlienEyesMid);
				}
				
				else {
					m_idleEyes = ResourceLoader.GetResource(PrefabID.EyesMid);
					m_swingEyes = ResourceLoader.GetResource(PrefabID.EyesMid);
				}
				
				break;
			case BallPosition.HIGH:
				if (m_currentCharacter == Character.CUBEY) {
					m_idleEyes = ResourceLoader.GetResource(PrefabID.CubeyEyesUp);
					m_swingEyes = ResourceLoader.GetResource(PrefabID.CubeyEyesUp);
				}
				
				else if (m_currentCharacter == Character.ALIEN) {
					m_idleEyes = ResourceLoader.GetResource(PrefabID.AlienEyesUp);
					m_swingEyes = ResourceLoader.GetResource(PrefabID.AlienEyesUp);
				}
				
				else {
					m_idleEyes = ResourceLoader.GetResource(PrefabID.EyesUp);
					m_swingEyes = ResourceLoader.GetResource(PrefabID.EyesUp);
				}
				
				break;
			case BallPosition.GAMEOVER:
				if (m_currentCharacter == Character.CUBEY) {
					m_idleEyes = ResourceLoader.GetResource(PrefabID.CubeyEyesLow);
					m_swingEyes = ResourceLoader.GetResource(PrefabID.CubeyEyesLow);
				}
				
				else if (m_currentCharacter == Character.ALIEN) {
					m_idleEyes = ResourceLoader.GetResource(PrefabID.AlienEyesLow);
					m_swingEyes = ResourceLoader.GetResource(PrefabID.AlienEyesLow);
				}
				
				else {
					m_idleEyes = ResourceLoader.GetResource(PrefabID.EyesLow);
					m_swingEyes = ResourceLoader.GetResource(PrefabID.EyesLow);
				}
				
				break;
			}
			
			if(m_idleEyes != null) {
				m_idleEyes.transform.position = prevPos;
				
				// Assigning transform.parent keeps the world position just set, and the following
				// localScale line then fixes the size relative to the pose.
				m_idleEyes.transform.parent = m_lionForestIdle.transform;
				m_idleEyes.transform.localScale = Vector3.one;
			}
			
			if(m_swingEyes != null) {
				m_swingEyes.transform.position = prevPos;
				
				m_swingEyes.transform.parent = m_lionForestSwing.transform;
				m_swingEyes.transform.localScale = Vector3.one;
			}
		}
		
		if(m_idleMouth != null) {
			Vector3 prevPos = m_idleMouth.transform.position;
			
			Object.Destroy(m_idleMouth);
			Object.Destroy(m_swingMouth);
			
			switch(ballpos) {
			case BallPosition.START:
				if (m_currentCharacter == Character.CUBEY) {
					m_idleMouth = ResourceLoader.GetResource(PrefabID.CubeyMouthFlat);
					m_swingMouth = ResourceLoader.GetResource(PrefabID.CubeyMouthFlat);
				}
				
				else if (m_currentCharacter == Character.GOLDEN) {
					m_idleMouth = ResourceLoader.GetResource(PrefabID.GoldenMouthFlat);
					m_swingMouth = ResourceLoader.GetResource(PrefabID.GoldenMouthFlat);
				}
				
				else if (m_currentCharacter == Character.ALIEN) {
					m_idleMouth = ResourceLoader.GetResource(PrefabID.AlienMouthFlat);
					m_swingMouth = ResourceLoader.GetResource(PrefabID.AlienMouthFlat);
				}
				
				else {
					m_idleMouth = ResourceLoader.GetResource(PrefabID.MouthFlat);
					m_swingMouth = ResourceLoader.GetResource(PrefabID.MouthFlat);
				}
				
				break;
			case BallPosition.LOW:
				if (m_currentCharacter == Character.CUBEY) {
					m_idleMouth = ResourceLoader.GetResource(PrefabID.CubeyMouthUp);
					m_swingMouth = ResourceLoader.GetResource(PrefabID.CubeyMouthUp);
				}
				
				else if (m_currentCharacter == Character.GOLDEN) {
					m_idleMouth = ResourceLoader.GetResource(PrefabID.GoldenMouthUp);
					m_swingMouth = ResourceLoader.GetResource(PrefabID.GoldenMouthUp);
				}
				
				else if (m_currentCharacter == Character.ALIEN) {
					m_idleMouth = ResourceLoader.GetResource(PrefabID.AlienMouthUp);
					m_swingMouth = ResourceLoader.GetResource(PrefabID.AlienMouthUp);
				}
				
				else {
					m_idleMouth = ResourceLoader.GetResource(PrefabID.MouthUp);
					m_swingMouth = ResourceLoader.GetResource(PrefabID.MouthUp);
				}

				break;
			case BallPosition.MIDDLE:
				if (m_currentCharacter == Character.CUBEY) {
					m_idleMouth = ResourceLoader.GetResource(PrefabID.CubeyMouthUp);
					m_swingMouth = ResourceLoader.GetResource(PrefabID.CubeyMouthUp);
				}
				
				else if (m_currentCharacter == Character.GOLDEN) {
					m_idleMouth = ResourceLoader.GetResource(PrefabID.GoldenMouthUp);
					m_swingMouth = ResourceLoader.GetResource(PrefabID.GoldenMouthUp);
				}
				
				else if (m_currentCharacter == Character.ALIEN) {
					m_idleMouth = ResourceLoader.GetResource(PrefabID.AlienMouthUp);
					m_swingMouth = ResourceLoader.GetResource(PrefabID.AlienMouthUp);
				}
				
				else {
					m_idleMouth = ResourceLoader.GetResource(PrefabID.MouthUp);
					m_swingMouth = ResourceLoader.GetResource(PrefabID.MouthUp);
				}
				
				break;
			case BallPosition.HIGH:
				m_idleMouth = ResourceLoader.GetResource(PrefabID.MouthOpen);
				m_swingMouth = ResourceLoader.GetResource(PrefabID.MouthOpen);

				break;
			case BallPosition.GAMEOVER:
				if (m_currentCharacter == Character.CUBEY) {
					m_idleMouth = ResourceLoader.GetResource(PrefabID.CubeyMouthDown);
					m_swingMouth = ResourceLoader.GetResource(PrefabID.CubeyMouthDown);
				}
				
				else if (m_currentCharacter == Character.GOLDEN) {
					m_idleMouth = ResourceLoader.GetResource(PrefabID.GoldenMouthDown);
					m_swingMouth = ResourceLoader.GetResource(PrefabID.GoldenMouthDown);
				}
				
				else if (m_currentCharacter == Character.ALIEN) {
					m_idleMouth = ResourceLoader.GetResource(PrefabID.AlienMouthDown);
					m_swingMouth = ResourceLoader.GetResource(PrefabID.AlienMouthDown);
				}
				
				else {
					m_idleMouth = ResourceLoader.GetResource(PrefabID.MouthDown);
					m_swingMouth = ResourceLoader.GetResource(PrefabID.MouthDown);
				}
				
				break;
			}
			
			if(m_idleMouth != null) {
				m_idleMouth.transform.position = prevPos;
				
				m_idleMouth.transform.parent = m_lionForestIdle.transform;
				m_idleMouth.transform.localScale = Vector3.one;
			}
			
			if(m_swingMouth != null) {
				m_swingMouth.transform.position = prevPos;
				
				m_swingMouth.transform.parent = m_lionForestSwing.transform;
				m_swingMouth.transform.localScale = Vector3.one;
			}
		}
	}
	
	/// <summary>
	/// Ends the run. It creates the cover once and reuses it until a reset destroys it, moves to
	/// RESULTS so _Update stops the ball, hides the score, switches the scene child to ResultsScene
	/// and saves the coin total.
	/// </summary>
	private void _TriggerGameOver() {
		if (m_cover == null) {
			m_cover = ResourceLoader.GetResource(PrefabID.Cover);
			m_cover.transform.localScale = new Vector3( m_cover.transform.localScale.x * m_defaultScale.x, m_cover.transform.localScale.y * m_defaultScale.y, m_cover.transform.localScale.z );
		}
		
		m_gameState = State.RESULTS;
		
		if ( m_scoreText != null && m_scoreText.gameObject.activeInHierarchy ) {
			UtilityLib.SafeSetActive( m_scoreText.gameObject, false );
		}
		
		SceneManager.Instance.SetCurrentSceneChild<ResultsScene>();
		
		DataManager.Instance.SaveCoins(m_gold);
		DataManager.Instance.SaveToDevice();
	}
	
	/// <summary>
	/// Continues a run after a completed ad. It matches TriggerReset but keeps m_bounceCount and
	/// b_chanceUsed, so the score carries on and the offer cannot appear again in this run. The
	/// ball goes back to rest with the target height reset to 150.
	/// </summary>
	private void _TriggerSoftReset() {
		if ( m_scoreText != null ) {
			if ( !m_scoreText.gameObject.activeInHierarchy ) {
				UtilityLib.SafeSetActive( m_scoreText.gameObject, true );
			}
		} 
		
		else {
			m_scoreText = ResourceLoader.GetResource(PrefabID.Score).GetComponent<TextMesh>();
			UtilityLib.SafeSetActive( m_scoreText.gameObject, true );
		}
		
		m_ballSpeed = 0.0f;
		m_alphaTarget = 0.0f;
		m_scoreText.text = m_bounceCount.ToString();

		m_ball.transform.position = new Vector3(m_ball.transform.position.x, BALL_FINAL_POS_Y * m_defaultScale.y, m_ball.transform.position.z);
		m_currentHeight = BASE_TARGET_HEIGHT;
		
		m_ballPos = BallPosition.START;
		_ChangeFace(m_ballPos);
		
		m_gameState = State.GAME;
		b_flagResults = false;

		if ( m_cover != null ) {
			Object.Destroy( m_cover );
			m_cover = null;
		}
	}
	
	/// <summary>
	/// Pauses the run on the offer screen. The screen prefab is chosen by language, with both
	/// Chinese variants sharing one. Yes and No are wired with hover feedback. Optional text
	/// children are filled only if present, but the yes/text and no/text children are required by
	/// the unconditional label reset.
	/// </summary>
	private void _CreateLastChance() {
		// The stored language index is cast straight to LanguageID, so it must match that enum's
		// numbering.
		LanguageManager.LanguageID currentLanguage = (LanguageManager.LanguageID)DataManager.Instance.GetLanguageIndex();
		
		m_gameState = State.CHANCE;
		b_chanceUsed = true;
		
		if ( m_scoreText != null && m_scoreText.gameObject.activeInHierarchy ) {
			UtilityLib.SafeSetActive( m_scoreText.gameObject, false );
		}
		
		switch (currentLanguage) {
		case LanguageManager.LanguageID.Eng:
			m_chanceObj = ResourceLoader.GetResource(PrefabID.ChanceScreen);
			
			break;
		case LanguageManager.LanguageID.SChi:
		case LanguageManager.LanguageID.TChi:
			m_chanceObj = ResourceLoader.GetResource(PrefabID.ChineseChanceScreen);
			
			break;
		case LanguageManager.LanguageID.Jpn:
			m_chanceObj = ResourceLoader.GetResource(PrefabID.JapaneseChanceScreen);
			
			break;
		case LanguageManager.LanguageID.Kor:
			m_chanceObj = ResourceLoader.GetResource(PrefabID.KoreanChanceScreen);
			
			break;
		case LanguageManager.LanguageID.Rus:
			m_chanceObj = ResourceLoader.GetResource(PrefabID.RussianChanceScreen);
			
			break;
		case LanguageManager.LanguageID.Tha:
			m_chanceObj = ResourceLoader.GetResource(PrefabID.ThaiChanceScreen);
			
			break;
		default:
			m_chanceObj = ResourceLoader.GetResource(PrefabID.OtherChanceScreen);
			
			break;
		}
		
		m_chanceObj.transform.localScale = new Vector3(m_chanceObj.transform.localScale.x * m_defaultScale.x, m_chanceObj.transform.localScale.y * m_defaultScale.y, m_chanceObj.transform.localScale.z * m_defaultScale.z);
		
		UIButton button = UILib.AddDefaultButton( m_chanceObj.transform.FindChild( "yes" ), OnPressYes );
		button.HoverOverDeleg = OnOverYes;
		button.HoverOffDeleg = OnOffYes;
		
		button = UILib.AddDefaultButton( m_chanceObj.transform.FindChild( "no" ), OnPressNo );
		button.HoverOverDeleg = OnOverNo;
		button.HoverOffDeleg = OnOffNo;
		
		if ( m_chanceObj.transform.FindChild("ad text upper") != null ) {
			m_chanceObj.transform.FindChild("ad text upper").GetComponent<TextMesh>().text = TextParam.WatchVideoContinueText(currentLanguage);
		}
		
		if ( m_chanceObj.transform.FindChild("ad text lower") != null ) {
			m_chanceObj.transform.FindChild("ad text lower").GetComponent<TextMesh>().text = TextParam.FreeContinueText(currentLanguage);
		}
		
		if ( m_chanceObj.transform.FindChild("frame_onelastchance/text upper") != null ) {
			m_chanceObj.transform.FindChild("frame_onelastchance/text upper").GetComponent<TextMesh>().text = TextParam.OneLastText(currentLanguage);
		}
		
		if ( m_chanceObj.transform.FindChild("frame_onelastchance/text lower") != null ) {
			m_chanceObj.transform.FindChild("frame_onelastchance/text lower").GetComponent<TextMesh>().text = TextParam.ChanceText(currentLanguage);
		}
		
		if ( m_chanceObj.transform.FindChild("score") != null ) {
			m_chanceObj.transform.FindChild("score").GetComponent<TextMesh>().text = m_bounceCount.ToString();
		}

		if ( m_chanceObj.transform.FindChild("score text") != null ) {
			m_chanceObj.transform.FindChild("score text").GetComponent<TextMesh>().text = TextParam.ScoreText(currentLanguage);
		}

		if ( m_chanceObj.transform.FindChild("top score") != null ) {
			m_chanceObj.transform.FindChild("top score").GetComponent<TextMesh>().text = TextParam.TopScoreText(currentLanguage) + ": " + m_highScore.ToString();
		}

		if ( m_chanceObj.transform.FindChild("no/text") != null ) {
			m_chanceObj.transform.FindChild("no/text").GetComponent<TextMesh>().text = TextParam.NoText(currentLanguage);
		}

		if ( m_chanceObj.transform.FindChild("yes/text") != null ) {
			m_chanceObj.transform.FindChild("yes/text").GetComponent<TextMesh>().text = TextParam.YesText(currentLanguage);
		}
		
		m_chanceObj.transform.FindChild("yes/text").localPosition = new Vector3(0.0f, 0.05f, 0.0f);
		m_chanceObj.transform.FindChild("no/text").localPosition = new Vector3(0.0f, 0.05f, 0.0f);
		
		// German and Italian use smaller character sizes for the two ad lines.
		if (currentLanguage == LanguageManager.LanguageID.Ger || currentLanguage == LanguageManager.LanguageID.Ita) {
			if (m_chanceObj.transform.FindChild("ad text upper") != null) {
				m_chanceObj.transform.FindChild("ad text upper").GetComponent<TextMesh>().characterSize = 2.0f;
			}
			
			if (m_chanceObj.transform.FindChild("ad text lower") != null) {
				m_chanceObj.transform.FindChild("ad text lower").GetComponent<TextMesh>().characterSize = 1.75f;
			}
		}
	}
	
	/// <summary>
	/// Honours the music setting, then stops the current track and plays the character's own theme.
	/// Seven characters have one, and all others use General.
	/// </summary>
	public void PlayCharBGM() {
		if (!DataManager.Instance.GetBGMOn()) {
			return;
		}
		
		SoundManager.Instance.StopBGM();
		
		switch (m_currentCharacter) {
		case Character.ALIEN:
			SoundManager.Instance.PlayBGM(SoundManager.BgmID.Alien);
			
			break;
		case Character.CLOCK:
			SoundManager.Instance.PlayBGM(SoundManager.BgmID.Clock);
			
			break;
		case Character.SAMURAI:
			SoundManager.Instance.PlayBGM(SoundManager.BgmID.Samurai);
			
			break;
		case Character.UNICORN:
			SoundManager.Instance.PlayBGM(SoundManager.BgmID.Unicorn);
			
			break;
		case Character.NEANDERTHAL:
			SoundManager.Instance.PlayBGM(SoundManager.BgmID.Neanderthal);
			
			break;
		case Character.WIZARD:
			SoundManager.Instance.PlayBGM(SoundManager.BgmID.Wizard);
			
			break;
		case Character.GOLDEN:
			SoundManager.Instance.PlayBGM(SoundManager.BgmID.Golden);
			
			break;
		default:
			SoundManager.Instance.PlayBGM(SoundManager.BgmID.General);
			
			break;
		}
	}
	
	/// <summary>
	/// Starts a fresh run: zero bounces, offer available again, ball at rest at -515 with target
	/// 150, START face and GAME state. Because the speed is zero, the first sweet-spot tap launches
	/// the ball without scoring.
	/// </summary>
	public void TriggerReset() {
		if ( m_scoreText != null ) {
			if ( !m_scoreText.gameObject.activeInHierarchy ) {
				UtilityLib.SafeSetActive( m_scoreText.gameObject, true );
			}
		} 
		
		else {
			m_scoreText = ResourceLoader.GetResource(PrefabID.Score).GetComponent<TextMesh>();
			UtilityLib.SafeSetActive( m_scoreText.gameObject, true );
		}
		
		m_ballSpeed = 0.0f;
		m_bounceCount = 0;
		m_alphaTarget = 0.0f;
		m_scoreText.text = m_bounceCount.ToString();

		m_ball.transform.position = new Vector3(m_ball.transform.position.x, BALL_FINAL_POS_Y * m_defaultScale.y, m_ball.transform.position.z);
		m_currentHeight = BASE_TARGET_HEIGHT;
		
		m_ballPos = BallPosition.START;
		_ChangeFace(m_ballPos);
		
		m_gameState = State.GAME;
		b_chanceUsed = false;
		b_flagResults = false;

		if ( m_cover != null ) {
			Object.Destroy( m_cover );
			m_cover = null;
		}
	}
	
	/// <summary>
	/// Creates and scales the ball, records its base scale, and places it 900 units below its play
	/// spot. ChangeCharacter then builds the character, and SCROLLING brings everything into view.
	/// </summary>
	public void TriggerGameStart(GameObject titleObj, bool removeTitle) {
		m_titleObj = titleObj;
		
		m_ball = ResourceLoader.GetResource(PrefabID.Ball);
		m_ball.transform.localScale = new Vector3(m_ball.transform.localScale.x * m_defaultScale.x, m_ball.transform.localScale.y * m_defaultScale.y, m_ball.transform.localScale.z * m_defaultScale.z);
		m_ballBaseScale = m_ball.transform.localScale;
		
		m_ball.transform.position = new Vector3(0.0f, -1415.0f * m_defaultScale.y, 0.0f);
		
		ChangeCharacter(m_currentCharacterIndex, removeTitle);
		
		if (removeTitle) {
		}
		
		m_gameState = State.SCROLLING;
	}
	
	/// <summary>
	/// Taps are ignored while the swing pose shows, which limits swings to one per 0.15 s. A tap
	/// counts only when the ball is within the sweet spot, widened per character; Neanderthal's
	/// buffer of 5 gives -530 to -480 before scaling. A miss changes nothing else and the ball
	/// keeps falling.
	/// </summary>
	public void TriggerTapInput() {
		if(m_lionForestSwing.activeSelf) {
			return;
		}
		
		m_lionForestIdle.SetActive(false);
		m_lionForestSwing.SetActive(true);
		
		m_characterAnimation = 0.15f;
		
		if (m_currentCharacter == Character.NEANDERTHAL) {
			m_sweetSpotBuffer = 5.0f;
		}
		
		else if (m_currentCharacter == Character.WIZARD) {
			m_sweetSpotBuffer = 2.5f;
		}
		
		else {
			m_sweetSpotBuffer = 0.0f;
		}
		
		if (m_ball.transform.position.y <= (MAX_SWEETSPOT_HEIGHT + m_sweetSpotBuffer) * m_defaultScale.y &&
			m_ball.transform.position.y >= (MIN_SWEETSPOT_HEIGHT - m_sweetSpotBuffer) * m_defaultScale.y) {
			if (m_ballPos == BallPosition.START) {
				m_ballPos = BallPosition.LOW;
				_ChangeFace(m_ballPos);
			}
			
			// Only a moving ball scores, so the launch from rest adds nothing. Each scoring tap
			// adds one bounce and one coin, Golden earns a second coin, and Unicorn raises the
			// rainbow target by 0.2, reaching full after five bounces.
			if (m_ballSpeed != 0.0f) {
				if (DataManager.Instance.GetSoundOn()) {
					if (m_currentCharacter == Character.SAMURAI) {
						SoundManager.Instance.PlaySFX(SoundManager.SfxID.swordswing);
					}
					
					else {
						SoundManager.Instance.PlaySFX(SoundManager.SfxID.ballbounce);
					}
				}
				
				++m_bounceCount;
				m_scoreText.text = m_bounceCount.ToString();

				++m_gold;
				
				if (m_currentCharacter == Character.GOLDEN) {
					++m_gold;
				}
				
				else if (m_currentCharacter == Character.UNICORN) {
					if (m_alphaTarget < 1.0f) {
						m_alphaTarget += 0.2f;
						
						if (m_alphaTarget > 1.0f) {
							m_alphaTarget = 1.0f;
						}
					}
				}
			}
			
			// Float Random.Range includes both ends. For example, from 150 the target rises to,
			// say, 160; the launch height is drawn from 150 to 170, say 163, giving a speed of
			// sqrt(4000 × 163) ≈ 807.5.
			m_nextHeight = m_currentHeight + Random.Range(MIN_HEIGHT_INCREASE, MAX_HEIGHT_INCREASE);
			m_currentHeight = m_nextHeight;
			m_nextHeight = Random.Range(m_nextHeight - TARGET_HEIGHT_RANGE, m_nextHeight + TARGET_HEIGHT_RANGE);
			
			m_ballSpeed = _CalculateSpeedRequired(m_nextHeight);
		}
	}
	
	/// <summary>
	/// Replaces the idle pose, swing pose and background for the given index. It keeps the old
	/// world positions and which pose was active, so a switch mid-scene lines up. On the first call
	/// there are no old objects, so the idle pose starts 900 below its spot for the scroll and the
	/// swing pose starts at its final spot. The index is saved at once.
	/// </summary>
	public void ChangeCharacter(int index, bool removeTitle) {
		Vector3 lioni_pos = Vector3.zero;
		Vector3 lionw_pos = Vector3.zero;
		Vector3 bg_pos = Vector3.zero;
		bool idleStanding = true;
		
		if(m_backgroundObj != null) {
			bg_pos = m_backgroundObj.transform.position;
			Object.Destroy(m_backgroundObj);
		}
		
		if(m_lionForestIdle != null) {
			lioni_pos = m_lionForestIdle.transform.position;
			idleStanding = m_lionForestIdle.activeInHierarchy;
			Object.Destroy(m_lionForestIdle);
		}
		
		else {
			lioni_pos = new Vector3(CHAR_FINAL_POS_X * m_defaultScale.x, -1235.0f * m_defaultScale.y, 0.0f);
		}
		
		if(m_lionForestSwing != null) {
			lionw_pos = m_lionForestSwing.transform.position;
			Object.Destroy(m_lionForestSwing);
		} 
		
		else {
			lionw_pos = new Vector3(CHAR_FINAL_POS_X * m_defaultScale.x, CHAR_FINAL_POS_Y * m_defaultScale.y, 0.0f);
		}
		
		switch (index) {
		case 0:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.LION_FOREST;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.LionForestIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.LionForestSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundBasic);

			break;
		case 1:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.CUBEY;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.CubeyIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.CubeySwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundCubey);

			break;
		case 2:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.BUSINESSMAN;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.BusinessIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.BusinessSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundBasic);

			break;
		case 3:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.KET;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.KetIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.KetSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundBasic);

			break;
		case 4:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.TIGER;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.TigerIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.TigerSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundBasic);

			break;
		case 5:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.TOOTHFAIRY;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.ToothFairyIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.ToothFairySwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundToothFairy);

			break;
		case 6:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.CHICKEN;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.ChickenIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.ChickenSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundChicken);

			break;
		case 7:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.HORSE;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.HorsemanIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.HorsemanSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundHorseMan);

			break;
		case 8:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.ROBOT;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.RobotIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.RobotSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundRobot);

			break;
		case 9:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.SUPERHERO;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.SuperheroIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.SuperheroSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundSuperHero);

			break;
		case 10:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.MADSCIENTIST;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.MadScientistIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.MadScientistSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundMadScientist);

			break;
		case 11:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.BIKER;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.BikerGuyIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.BikerGuySwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundBikeGuy);

			break;
		case 12:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.AFRO;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.AfroPartyDancerIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.AfroPartyDancerSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundAfroPartyDancer);

			break;
		case 13:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.NEANDERTHAL;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.NeanderthalIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.NeanderthalSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundNeanderthal);

			break;
		case 14:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.UNICORN;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.UnicornIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.UnicornSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundUnicorn);

			break;
		case 15:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.SAMURAI;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.SamuraiIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.SamuraiSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundSamurai);

			break;
		case 16:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.GOLDEN;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.GoldenIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.GoldenSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundGoldenMan);

			break;
		case 17:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.WIZARD;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.WizardIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.WizardSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundWizard);

			break;
		case 18:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.ALIEN;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.AlienIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.AlienSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundAlien);

			break;
		case 19:
			m_currentCharacterIndex = index;
			m_currentCharacter = Character.CLOCK;
			
			m_lionForestIdle = ResourceLoader.GetResource(PrefabID.ClockIdle);
			m_lionForestSwing = ResourceLoader.GetResource(PrefabID.ClockSwing);
			m_backgroundObj = ResourceLoader.GetResource(PrefabID.BackgroundClockMan);

			break;
		}
		
		DataManager.Instance.SaveCurrentCharIndex(m_currentCharacterIndex);
		DataManager.Instance.SaveToDevice();

		m_lionForestIdle.transform.localScale = new Vector3(m_lionForestIdle.transform.localScale.x * m_defaultScale.x, m_lionForestIdle.transform.localScale.y * m_defaultScale.y, m_lionForestIdle.transform.localScale.z * m_defaultScale.z); 
		m_lionForestSwing.transform.localScale = new Vector3(m_lionForestSwing.transform.localScale.x * m_defaultScale.x, m_lionForestSwing.transform.localScale.y * m_defaultScale.y, m_lionForestSwing.transform.localScale.z * m_defaultScale.z);
		m_backgroundObj.transform.localScale = new Vector3(m_backgroundObj.transform.localScale.x * m_alternateScale.x, m_backgroundObj.transform.localScale.y * m_defaultScale.y, m_backgroundObj.transform.localScale.z * m_defaultScale.z);
		
		m_backgroundObj.transform.position = bg_pos;
		m_lionForestIdle.transform.position = lioni_pos;
		
		if(m_ball != null) {
			// The wizard's ball is 1.5× the recorded base scale, and every other character resets
			// to the base.
			if (m_currentCharacter == Character.WIZARD) {
				m_ball.transform.localScale = m_ballBaseScale * 1.5f;
			}
			
			else {
				m_ball.transform.localScale = m_ballBaseScale;
			}
		}
		
		// These lookups decide whether _ChangeFace touches each part. A pose without an eyes or
		// mouth child keeps a null reference, and that part is skipped.
		if(m_lionForestIdle.transform.FindChild("mouth") != null)
		{
			m_idleMouth = m_lionForestIdle.transform.FindChild("mouth").gameObject;
		}
		
		else {
			m_idleMouth = null;
		}
		
		if(m_lionForestIdle.transform.FindChild("eyes") != null)
		{
			m_idleEyes = m_lionForestIdle.transform.FindChild("eyes").gameObject;
		}
		
		else {
			m_idleEyes = null;
		}
		
		m_lionForestSwing.transform.position = lionw_pos;
		
		if(m_lionForestSwing.transform.FindChild("mouth") != null)
		{
			m_swingMouth = m_lionForestSwing.transform.FindChild("mouth").gameObject;
		}
		
		else {
			m_swingMouth = null;
		}
		
		if(m_lionForestSwing.transform.FindChild("eyes") != null)
		{
			m_swingEyes = m_lionForestSwing.transform.FindChild("eyes").gameObject;
		}
		
		else {
			m_swingEyes = null;
		}
		
		if(idleStanding) {
			UtilityLib.SafeSetActive(m_lionForestIdle, true);
			UtilityLib.SafeSetActive(m_lionForestSwing, false);
		}
		
		else {
			UtilityLib.SafeSetActive(m_lionForestIdle, false);
			UtilityLib.SafeSetActive(m_lionForestSwing, true);
		}
		
		
		// While TitleManager still holds a title, only this class's own title reference is
		// removed. Otherwise the switch also starts a fresh run through TriggerReset.
		if( TitleManager.Instance.TitleObj != null ) {
			if ( m_titleObj != null ) {
				Object.Destroy(m_titleObj);
				m_titleObj = null;
			}
		} 
		
		else {
			TriggerReset();
		}
	}
	
	/// <summary>
	/// Completed-ad callback. It enters LAST_CHANCE_CONFIRMATION, counts and saves the completion,
	/// and shows the localized success panel. AdResult later resolves that panel into a soft reset.
	/// </summary>
	private void _ContinueForAd() {
		Instance.CurrentState = State.LAST_CHANCE_CONFIRMATION;
		
		// Track
		++m_continueAdFinished;
		AnalyticsUtil.LogContinueVideoAdCompleted(DataManager.Instance.GetHighScore(), m_continueAdFinished);
		DataManager.Instance.SaveContinueAdFinished(m_continueAdFinished);
		DataManager.Instance.SaveToDevice();
		
		LanguageManager.LanguageID currentLanguage = (LanguageManager.LanguageID)DataManager.Instance.GetLanguageIndex();
		
		switch (currentLanguage) {
		case LanguageManager.LanguageID.Eng:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.ConfirmLastChance);
			
			break;
		case LanguageManager.LanguageID.SChi:
		case LanguageManager.LanguageID.TChi:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.ChineseConfirmLastChance);
			
			break;
		case LanguageManager.LanguageID.Jpn:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.JapaneseConfirmLastChance);
			
			break;
		case LanguageManager.LanguageID.Kor:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.KoreanConfirmLastChance);
			
			break;
		case LanguageManager.LanguageID.Rus:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.RussianConfirmLastChance);
			
			break;
		case LanguageManager.LanguageID.Tha:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.ThaiConfirmLastChance);
			
			break;
		default:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.OtherConfirmLastChance);
			
			break;
		}
		
		m_confirmationObj.transform.localScale = new Vector3(m_confirmationObj.transform.localScale.x * m_defaultScale.x, m_confirmationObj.transform.localScale.y * m_defaultScale.y, m_confirmationObj.transform.localScale.z);

		m_confirmationObj.transform.FindChild("success").GetComponent<TextMesh>().text = TextParam.SuccessText(currentLanguage);
		m_confirmationObj.transform.FindChild("continue").GetComponent<TextMesh>().text = TextParam.TapToContinueText(currentLanguage);
	}
	
	/// <summary>
	/// Skipped-ad callback. It enters LAST_CHANCE_CONFIRMATION_FAILED and shows the failure panel
	/// with skip text, which AdResult resolves into a game over.
	/// </summary>
	private void _SkippedAd() {
		Instance.CurrentState = State.LAST_CHANCE_CONFIRMATION_FAILED;
		LanguageManager.LanguageID currentLanguage = (LanguageManager.LanguageID)DataManager.Instance.GetLanguageIndex();

		switch (currentLanguage) {
		case LanguageManager.LanguageID.Eng:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.FailConfirm);
			
			break;
		case LanguageManager.LanguageID.SChi:
		case LanguageManager.LanguageID.TChi:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.ChineseFailConfirm);
			
			break;
		case LanguageManager.LanguageID.Jpn:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.JapaneseFailConfirm);
			
			break;
		case LanguageManager.LanguageID.Kor:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.KoreanFailConfirm);
			
			break;
		case LanguageManager.LanguageID.Rus:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.RussianFailConfirm);
			
			break;
		case LanguageManager.LanguageID.Tha:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.ThaiFailConfirm);
			
			break;
		default:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.OtherFailConfirm);
			
			break;
		}
		
		m_confirmationObj.transform.localScale = new Vector3(m_confirmationObj.transform.localScale.x * m_defaultScale.x, m_confirmationObj.transform.localScale.y * m_defaultScale.y, m_confirmationObj.transform.localScale.z);

		m_confirmationObj.transform.FindChild("text").GetComponent<TextMesh>().text = TextParam.SkippedText(currentLanguage);
		m_confirmationObj.transform.FindChild("continue").GetComponent<TextMesh>().text = TextParam.TapToContinueText(currentLanguage);
	}
	
	/// <summary>
	/// Load-failure path, reached by callback or directly from OnPressYes. It shows the same
	/// failure panel as a skip, with load-failure text instead.
	/// </summary>
	private void _FailedToLoadAd() {
		Instance.CurrentState = State.LAST_CHANCE_CONFIRMATION_FAILED;
		LanguageManager.LanguageID currentLanguage = (LanguageManager.LanguageID)DataManager.Instance.GetLanguageIndex();

		switch (currentLanguage) {
		case LanguageManager.LanguageID.Eng:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.FailConfirm);
			
			break;
		case LanguageManager.LanguageID.SChi:
		case LanguageManager.LanguageID.TChi:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.ChineseFailConfirm);
			
			break;
		case LanguageManager.LanguageID.Jpn:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.JapaneseFailConfirm);
			
			break;
		case LanguageManager.LanguageID.Kor:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.KoreanFailConfirm);
			
			break;
		case LanguageManager.LanguageID.Rus:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.RussianFailConfirm);
			
			break;
		case LanguageManager.LanguageID.Tha:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.ThaiFailConfirm);
			
			break;
		default:
			m_confirmationObj = ResourceLoader.GetResource(PrefabID.OtherFailConfirm);
			
			break;
		}
		
		m_confirmationObj.transform.localScale = new Vector3(m_confirmationObj.transform.localScale.x * m_defaultScale.x, m_confirmationObj.transform.localScale.y * m_defaultScale.y, m_confirmationObj.transform.localScale.z);
		
		m_confirmationObj.transform.FindChild("text").GetComponent<TextMesh>().text = TextParam.FailedToLoadText(currentLanguage);
		m_confirmationObj.transform.FindChild("continue").GetComponent<TextMesh>().text = TextParam.TapToContinueText(currentLanguage);
	}
	
	/// <summary>
	/// Resolves a confirmation panel: a completed ad continues the run, and any other state ends
	/// it. Without a panel it does nothing, so repeated calls after the first have no effect.
	/// </summary>
	public void AdResult() {
		if(m_confirmationObj != null) {
			if (m_gameState == State.LAST_CHANCE_CONFIRMATION) {
				Object.Destroy(m_confirmationObj);
				m_confirmationObj = null;
				
				_TriggerSoftReset();
			}
			
			else {
				Object.Destroy(m_confirmationObj);
				m_confirmationObj = null;
				
				m_ballPos = BallPosition.GAMEOVER;
				_ChangeFace(m_ballPos);
				
				_TriggerGameOver();
			}
		}
	}
	
	// Sound
	private void _OnShowAd() {
		if (SoundManager.Instance != null) {
			SoundManager.Instance.PauseAllSound();
		}
	}
	
	private void _OnHideAd() {
		if (SoundManager.Instance != null) {
			SoundManager.Instance.ResumeAllSound();
		}
	}
	
	public Character CurrentCharacter {
		get {
			return m_currentCharacter;
		}
	}
	
	public int CurrentCharacterIndex {
		get {
			return m_currentCharacterIndex;
		}
	}
	
	public static GameManager Instance {
		get {
			return s_manager;
		}
	}
	
	public int BounceCount {
		get {
			return m_bounceCount;
		}
	}

	/// <summary>
	/// This setter only changes the value in memory; nothing in this class saves the high score.
	/// </summary>
	public int HighScore {
		get {
			return m_highScore;
		}
		
		set {
			m_highScore = value;
		}
	}
	
	/// <summary>
	/// This setter only changes the value in memory; _TriggerGameOver is where the coin total is
	/// saved.
	/// </summary>
	public int Gold {
		get {
			return m_gold;
		}
		
		set {
			m_gold = value;
		}
	}
	
	/// <summary>
	/// The setter changes the state directly, without any of the side effects of the methods above.
	/// </summary>
	public State CurrentState {
		get {
			return m_gameState;
		}
		
		set {
			m_gameState = value;
		}
	}

	public BallPosition BallPos {
		get {
			return m_ballPos;
		}
	}

	public bool ResultsFlag {
		get {
			return b_flagResults;
		}
		
		set {
			b_flagResults = value;
		}
	}
}
