/*
 * Runs a six-machine, three-reel slot game in Unity. Awake sets up world scaling and audio, and
 * Start restores the saved credit, bet, reel positions and reward timers, then builds the
 * free-credits, info and game views in code. A spin is decided entirely in startSpin, which
 * charges the bet on every machine, draws each reel index, scores each machine through getWin,
 * merges machines with matching centre rows and only then starts the reel animation. Reel
 * callbacks chain the stopping of later reels and, once every machine is still, call stopSpin to
 * pay out, save and report achievements. Update drives the reward countdowns and the result
 * banner, and isSpinning is the lock every button checks while a spin is in flight.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.Advertisements;

public class Game:MonoBehaviour
{
	// Project
	private const string PROJECT_NAME = "Crime Scene Slots";
	private const string PROJECT_ID = "crimescene";
	private const string PROJECT_VERSION = "1.0";

	/// <summary>
	/// Resource paths passed to Resources.Load&lt;Font&gt;; COMMON_FONT is used for labels and
	/// NUMBER_FONT for the credit, win, bet and countdown digits.
	/// </summary>
	private const string COMMON_FONT = "Fonts/Rambla-Bold";
	private const string NUMBER_FONT = "Fonts/Digital-7MonoA";

	private const string APPLE_ID = "YOUR_APPLE_ID";  //Apple ID

	// URL
	private const string APP_ID = "com.fenvonix.crimescene";
	private const string CROSS_URL = "http://cross.zensavik.example/cross/?title=crimescene";

	private const string REVIEW_URL_IOS = "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=YOUR_APPLE_ID&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8";
	private const string REVIEW_URL_ANDROID = "market://details?id=com.fenvonix.crimescene";
	private const string FACEBOOK_URL = "http://www.facebook.com/midalio";

	private const string DEVELOPER_URL_IOS = "itms-apps://itunes.com/apps/fenvonix";
	private const string DEVELOPER_URL_ANDROID = "market://search?q=pub:Luna Valley";

	// Game configuration
	private const int CREDITS = 1000;
	/// <summary>
	/// Amounts added to credit by getHourly, getDaily and getAdReward; after collection the hourly
	/// reward returns four hours later, the daily one a day later and the ad one five minutes
	/// later. CREDITS is the credit used when nothing is saved yet.
	/// </summary>
	private const int HOURLY_REWARD = 500;
	private const int DAILY_REWARD = 1000;
	private const int AD_REWARD = 250;

	/// <summary>
	/// All MACHINE machines are played at once and each is charged the bet, so a spin costs
	/// bet*MACHINE, 18 credits at bet 3. REEL_COUNT and PAYLINES size the per-machine arrays,
	/// MAXBET caps the bet, and MULTIPLE is the factor applied for each symbol 1 on a scoring line.
	/// </summary>
	private const int MACHINE = 6;
	private const int REEL_COUNT = 3;
	private const int PAYLINES = 1;
	private const int MAXBET = 3;
	private const int MULTIPLE = 3;

	// UI
	private float S_WIDTH;
	/// <summary>
	/// S_ values are the screen size in pixels; W_ values are the visible area in world units,
	/// fixed at 1136 high with the width following the aspect ratio, and they size full-screen
	/// backdrops and push hidden popups off screen.
	/// </summary>
	private float S_HEIGHT;
	private float W_WIDTH;
	private float W_HEIGHT;
	private bool isTouch;
	private float touchPosX;
	private float touchPosY;
	private float touchPosX0;
	private float touchPosY0;
	private float touchWorldX0;
	private float touchWorldX;
	private bool isMovingX;

	// AudioSource
	public AudioClip buttonSound;

	public AudioClip stopSound;
	public AudioClip winSound;
	public AudioClip loseSound;
	public AudioClip adjustSound;
	public AudioClip creditSound;

	/// <summary>
	/// One clip is picked at random per spin for the looping reel sound; Awake reads element 0, so
	/// the array set in the inspector must hold at least one clip.
	/// </summary>
	public AudioClip[] reelSound;
	/// <summary>
	/// audioSource plays the one-shot effects through playSound; reelSource is a separate looping
	/// source, so the reel noise can be stopped without cutting other sounds.
	/// </summary>
	AudioSource audioSource;
	private AudioSource reelSource;

	private GameObject gameView;
	private GameObject freeView;
	private GameObject infoView;
	private GameObject bannerView;
	/// <summary>
	/// Holds the result banner image that stopSpin creates; Update scales it and destroys it after
	/// two seconds.
	/// </summary>
	private GameObject show;

	private bool isSound;
	private bool isNoAD;
	private bool isReview;
	/// <summary>
	/// Set from the start of startSpin until the result is shown; the spin, bet and paytable
	/// handlers return early while it is set.
	/// </summary>
	private bool isSpinning;
	private bool isFreeView = false;
	private bool isInfoView = false;
	/// <summary>
	/// isRunLineEffect keeps the runLineEffect coroutines repeating; isRunEffect and timerEffect
	/// drive the banner animation in Update.
	/// </summary>
	private bool isRunLineEffect;
	private bool isRunEffect;
	private float timerEffect;

	private int spin_count;	// use to decide suggestion of review
	/// <summary>
	/// Remaining spins of a lucky streak; while it is positive, each reel draw gets a higher chance
	/// of using all strip positions.
	/// </summary>
	private int lucky_timer;

	/// <summary>
	/// Hold the Number components that show credit in the main view and in the free-credits popup;
	/// both must be refreshed whenever credit changes outside a spin.
	/// </summary>
	private GameObject creditNumber;
	private GameObject creditNumber_free;
	private GameObject winNumber;
	private GameObject betNumber;
	private GameObject freeCredit;
	private GameObject payTable;
	/// <summary>
	/// One list per machine of the payline overlay objects, filled by initGameView in payline
	/// order.
	/// </summary>
	private ArrayList[] paylineImages;

	// Countdown
	private System.DateTime hourly;
	/// <summary>
	/// Next UTC times at which the hourly, daily and ad rewards become available, saved as strings
	/// under the keys hourly, daily and ad.
	/// </summary>
	private System.DateTime daily;
	private System.DateTime ad;
	/// <summary>
	/// UTC ticks at the last countdown refresh; Update compares its whole seconds with the current
	/// time, so updateTimer runs about once per second.
	/// </summary>
	private long ticks;

	private Text hourlyText;
	private Text dailyText;
	private Text adText;
	private Text hourlyGetText;
	private Text dailyGetText;
	private Text adWatchText;

	/// <summary>
	/// True while the matching reward can be collected; each countdown is refreshed only while its
	/// flag is false.
	/// </summary>
	private bool isHourly;
	private bool isDaily;
	private bool isAdAvailable;
	private bool isAdTimed;

	/// <summary>
	/// DllImport with "__Internal" binds to functions that are statically linked into the native
	/// player rather than loaded from a separate library.
	/// </summary>
	[DllImport ("__Internal")] public static extern void _ShowAlertView(string title,string message,string buttonOKText);
	[DllImport ("__Internal")] public static extern void _ShowConfirmView(string title,string message,string buttonNoText,string buttonYesText);

	[DllImport ("__Internal")] private static extern void _InAppInit();
	[DllImport ("__Internal")] private static extern void _BuyItem (string strProductId);
	[DllImport ("__Internal")] private static extern void _RestoreCompletedTransactions();

	// Unity Ads
	[SerializeField] private string iosGameId;
	/// <summary>
	/// Game IDs and the test flag are set in the inspector; Start initializes Unity Ads with
	/// androidGameId.
	/// </summary>
	[SerializeField] private string androidGameId;
	[SerializeField] private bool enableTestMode;

	// ==========================================

	private string[] achievementID = new string[]{
		GPGames.achievement_triple_police,
		GPGames.achievement_triple_7,
		GPGames.achievement_triple_3bar,
		GPGames.achievement_triple_2bar,
		GPGames.achievement_triple_1bar
	};

	/// <summary>
	/// achievementID above is indexed by win_type minus one for the symbol triples (types 1 to 5);
	/// this array is indexed by the size of a group of matching machines minus two, from two
	/// machines up to six.
	/// </summary>
	private string[] achievementXID = new string[]{
		GPGames.achievement_twins,
		GPGames.achievement_triplets,
		GPGames.achievement_quadruplets,
		GPGames.achievement_quintuplets,
		GPGames.achievement_sextuplets
	};

	/// <summary>
	/// Indexed by evidence threshold: 0 for all 18 sixes, 1 for at least 12, 2 for at least 6.
	/// </summary>
	private string[] achievement_evidence_ID = new string[]{
		GPGames.achievement_full_evidences,
		GPGames.achievement_12_evidences,
		GPGames.achievement_6_evidences
	};

	// key: reel[w]
	private int[][] reel;

	// key: paylines[n]
	private int[][] paylines;

	// key: reel_index[m][c] 
	private int[][] reel_index;

	// key: reel_item[M][w][r]
	private int[][][] reel_item;
	// key: reel_adjust[m][c]
	private int[][] reel_adjust;

	// key: win_type[M]
	private int[][] win_type;

	// key: payline_win[M][payline][c]
	private int[][][] payline_win;

	// key: reel_status[W][c]
	private int[][] reel_status;
	/// <summary>
	/// 1 while any reel of that machine is still moving; onReelStopped sets it to 0 and calls
	/// stopSpin once the maximum over all machines is 0. reel_status above holds the same flag for
	/// each reel.
	/// </summary>
	private int[] machine_status;

	/// <summary>
	/// Groups of winning machine indexes whose centre rows show the same symbols; after startSpin
	/// only groups of two or more remain.
	/// </summary>
	private List<int[]> identicals;

	private int credit;
	private int bet;
	private int win;
	/// <summary>
	/// Count of symbol 6 on the centre rows of all machines in the current spin, added by getWin,
	/// so 18 means every reel of every machine shows a 6.
	/// </summary>
	private int evidences;
	/// <summary>
	/// Payout of each machine for the current spin after the group and evidence multipliers.
	/// </summary>
	private int[] machine_win;

	/// <summary>
	/// Target link of the promotional banner and whether one is on screen; isBanner keeps a second
	/// banner from opening over the first.
	/// </summary>
	private string bannerLink;
	private bool isBanner;

	private int[] stats_type;

	private int big_win;

	// Use this for initialization

	void Awake ()
	{
		// A zero gravity vector turns off gravity for every physics body in the scene.
		Physics.gravity = new Vector3 (0f, 0f, 0f);

		S_WIDTH = Screen.width;
		S_HEIGHT = Screen.height;
		// An orthographic size of 568 shows 1136 world units vertically; the width follows the
		// aspect ratio, so a 1080x1920 screen gives 1136*0.5625 = 639 units.
		Camera.main.orthographicSize = 568f;
		W_WIDTH = 1136f * (S_WIDTH / S_HEIGHT);
		W_HEIGHT = 1136f;

		Application.targetFrameRate = 60;
		if (S_HEIGHT > 1000f)
		{
			Time.fixedDeltaTime = 0.005f;
		}
		else
		{
			Time.fixedDeltaTime = 0.005f;
		}

		// Awake runs before Start, so both sources exist by the time initFreeView and initGameView
		// hand audioSource to the credit readouts.
		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.playOnAwake = false;

		// A second source keeps the looping reel clip apart from effects, so spinReels can swap
		// its clip and onReelStopped can stop it alone.
		reelSource = gameObject.AddComponent<AudioSource>();
		reelSource.playOnAwake = false;
		reelSource.volume = 1.0f;
		reelSource.loop = true;
		reelSource.clip = reelSound[0];

		// Create and register an instance of PlayGamesPlatform as the platform
		PlayGamesPlatform.Activate();

		// login
		Social.localUser.Authenticate(HandleAuthenticated);
	}

	void Start ()
	{

		// Set default isSound
		isSound = Boolean.Parse(SecurityPlayerPrefs.GetString("isSound",true.ToString()));
		isReview = Boolean.Parse(SecurityPlayerPrefs.GetString("isReview",false.ToString()));
		isNoAD = false;
		// When no time is saved, the hourly reward opens after 10 minutes, the daily one after an
		// hour and the ad one at once; the times are written back immediately so these defaults
		// persist across launches.
		hourly = System.DateTime.Parse(SecurityPlayerPrefs.GetString("hourly",System.DateTime.UtcNow.AddMinutes(10).ToString()));
		daily = System.DateTime.Parse(SecurityPlayerPrefs.GetString("daily",System.DateTime.UtcNow.AddHours(1).ToString()));
		ad = System.DateTime.Parse(SecurityPlayerPrefs.GetString("ad",System.DateTime.UtcNow.ToString()));
		SecurityPlayerPrefs.SetString("hourly",hourly.ToString());
		SecurityPlayerPrefs.SetString("daily",daily.ToString());
		SecurityPlayerPrefs.SetString("ad",ad.ToString());

		// A new player starts with CREDITS and the maximum bet; the stored spin count later
		// decides the lucky streak and the review prompt.
		spin_count = SecurityPlayerPrefs.GetInt("SpinCount",0);
		credit = SecurityPlayerPrefs.GetInt("Credit",CREDITS);
		bet = SecurityPlayerPrefs.GetInt("Bet",MAXBET);
		win = 0;
		evidences = 0;

		lucky_timer = 0;
		isSpinning = false;

		isRunEffect = false; 
		timerEffect = 0f;

		// Reel formula
		reel = new int[REEL_COUNT][];
		// Each strip has 30 positions: every even index holds a symbol from 1 to 6 and every odd
		// index holds 0, which scores nothing in getWin. Index 0 holds symbol 1 on all three
		// strips and is its only position, so startSpin excludes symbol 1 by excluding index 0 and
		// forces an empty centre by choosing an odd index.
		reel[0] = new int[]{1,0,6,0,4,0,5,0,3,0,2,0,5,0,2,0,3,0,4,0,5,0,3,0,2,0,4,0,6,0};
		reel[1] = new int[]{1,0,5,0,3,0,4,0,2,0,6,0,4,0,5,0,3,0,2,0,4,0,2,0,3,0,6,0,5,0};
		reel[2] = new int[]{1,0,4,0,2,0,6,0,3,0,5,0,3,0,4,0,2,0,5,0,6,0,3,0,5,0,4,0,2,0};


		// Paylines
		paylines = new int[][]{
			new int[]{1,1,1}
		};

		// key: reel_item[M][w][r]
		reel_item = new int[MACHINE][][];

		// key: reel_index[m][c] 
		reel_index = new int[MACHINE][];

		// key: reel_status[W][c]
		reel_status = new int[MACHINE][];

		// key: reel_adjust[m][c]
		reel_adjust = new int[MACHINE][];

		// key: win_type[M]
		win_type = new int[MACHINE][];

		// key: payline_win[M][payline][c]
		payline_win = new int[MACHINE][][];

		// key: machine_status[M]
		machine_status = new int[MACHINE];

		machine_win = new int[MACHINE];

		// Allocates the per-machine arrays and restores each machine's reel positions, which
		// updateResult saves as "a|b|c"; the default places every reel on an even index, that is
		// on a symbol.
		for (int m = 0; m < MACHINE; m++)
		{
			reel_item[m] = new int[REEL_COUNT][];

			// Reel Index Initialization
			string[] reelIndex = SecurityPlayerPrefs.GetString("Reel"+(m+1),"2|10|6").Split('|');
			reel_index[m] = new int[REEL_COUNT];
			// A saved string with fewer than three parts or with non-numeric text makes the
			// indexing or Int32.Parse throw, which ends Start at this point.
			reel_index[m][0] = Int32.Parse(reelIndex[0]);
			reel_index[m][1] = Int32.Parse(reelIndex[1]);
			reel_index[m][2] = Int32.Parse(reelIndex[2]);

			reel_status[m] = new int[REEL_COUNT];

			reel_adjust[m] = new int[REEL_COUNT];

			win_type[m] = new int[PAYLINES];

			payline_win[m] = new int[PAYLINES][];
		}

		identicals = new List<int[]>();

		// The scene objects are looked up by name, and each must exist because the view builders
		// parent their content to them.
		gameView = GameObject.Find("GameView");
		freeView = GameObject.Find("FreeView");
		infoView = GameObject.Find("InfoView");
		bannerView = GameObject.Find("BannerView");

		paylineImages = new ArrayList[MACHINE];
		for (int m = 0; m < MACHINE; m++)
		{
			paylineImages[m] = new ArrayList();
		}

		// The views are built only after credit, the timers and the reel indexes are loaded,
		// because the builders read them; initGameView also creates the named reel objects that
		// later code finds by name.
		initFreeView();
		initInfoView();
		initGameView();

		// The banner is fetched only from the second launch on; the launch counter grows on every
		// launch.
		int openCount = SecurityPlayerPrefs.GetInt("OpenCount",0);
		if (openCount > 0)
		{
			StartCoroutine(wwwBannerInfo());
		}
		SecurityPlayerPrefs.SetInt("OpenCount",(openCount+1));

		stats_type = new int[13];

		// Ads are initialized with the Android game ID; each guard below returns before
		// Advertisement.Initialize, which leaves ads uninitialized for the session.
		string gameId = androidGameId;

		if (string.IsNullOrEmpty(gameId))
		{
			UnityEngine.Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
			return;
		}

		if (!Advertisement.isSupported)
		{
			UnityEngine.Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
			return;
		}

		if (Advertisement.isInitialized)
		{
			UnityEngine.Debug.Log("Unity Ads is already initialized." + enableTestMode);
			return;
		}

		UnityEngine.Debug.Log(string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId, enableTestMode ? "enabled" : "disabled"));
		UnityEngine.Advertisements.Advertisement.Initialize(gameId, enableTestMode);

	}

	/// <summary>
	/// Callback for the authentication started in Awake, onLeaderBoard and onAchievement; it only
	/// logs the result.
	/// </summary>
	void HandleAuthenticated(bool success)
	{
		Debug.Log ("HandleAuthenticated: " + success);
	}

	/// <summary>
	/// Logs the result of an achievement report.
	/// </summary>
	void HandleAchievement(bool success)
	{
		Debug.Log (success?  "AchievementReport: Success":"AchievementReport: Fail");
	}

	/// <summary>
	/// Builds the free-credits popup under FreeView: a half-transparent full-screen backdrop, the
	/// panel, a credit readout and three reward buttons for hourly, daily and ad credits. Each
	/// button starts clickable only if its stored time has passed; otherwise its countdown shows
	/// instead of its title. The view is then hidden to the left, and onFreeCredits and
	/// closeFreeCredits move it in and out.
	/// </summary>
	private void initFreeView()
	{
		// black screen
		GameObject blackScreen = new GameObject();
		blackScreen.AddComponent<Image>().canvasRenderer.SetColor(new Color(0f,0f,0f,0.5f));
		RectTransform blackRectTransform = blackScreen.GetComponent<RectTransform>();
		// Offsets of half the world size on each side make the backdrop cover the whole visible
		// area.
		blackRectTransform.offsetMin = new Vector2(-W_WIDTH/2, -W_HEIGHT/2);
		blackRectTransform.offsetMax = new Vector2(W_WIDTH/2, W_HEIGHT/2);
		blackScreen.transform.SetParent(freeView.transform, false);
		blackScreen.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);

		// background
		GameObject freeViewBG = new GameObject();
		freeViewBG.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/popup_freecredits");
		freeViewBG.GetComponent<Image>().SetNativeSize();
		freeViewBG.transform.SetParent(blackScreen.transform,false);
		freeViewBG.transform.localPosition  = Vector3.zero;

		// close button
		GameObject closeButton = new GameObject();
		closeButton.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_close");
		closeButton.GetComponent<Image>().SetNativeSize();
		closeButton.AddComponent<Button>().image = closeButton.GetComponent<Image>();
		closeButton.GetComponent<Button>().onClick.AddListener(closeFreeCredits);
		closeButton.transform.SetParent(blackScreen.transform,false);
		// Places the close button at the panel's top-right corner, 60 units below the top edge.
		closeButton.transform.localPosition = new Vector3(freeViewBG.GetComponent<RectTransform>().rect.size.x/2,freeViewBG.GetComponent<RectTransform>().rect.size.y/2-60,0.0f);
		
		// textField
		GameObject fieldCredits = new GameObject();
		fieldCredits.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg_l");
		fieldCredits.GetComponent<Image>().SetNativeSize();
		fieldCredits.transform.SetParent(freeViewBG.transform,false);
		fieldCredits.transform.localPosition = new Vector3(0.0f,250.0f,0.0f);
		
		creditNumber_free = new GameObject();
		creditNumber_free.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		creditNumber_free.GetComponent<Text>().text = string.Empty;
		creditNumber_free.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
		creditNumber_free.GetComponent<Text>().color = Color.red;
		creditNumber_free.GetComponent<Text>().fontSize = 45;
		// This readout is refreshed by onFreeCredits and the reward collectors, because credit can
		// change while the popup is hidden.
		creditNumber_free.AddComponent<Number>().SetNumber(credit);
		creditNumber_free.GetComponent<Number>().SetAudio(audioSource,creditSound);
		creditNumber_free.AddComponent<Outline>().effectColor = new Color(150f/255,0f,0f);
		creditNumber_free.GetComponent<RectTransform>().offsetMax = new Vector2(105,50);
		creditNumber_free.GetComponent<RectTransform>().offsetMin = new Vector2(-105,-50);
		creditNumber_free.transform.SetParent(fieldCredits.transform,false);
		creditNumber_free.transform.localPosition = new Vector3(0.0f,5.0f,0.0f);
		
		GameObject txtCredits = new GameObject();
		txtCredits.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		txtCredits.GetComponent<Text>().text = "CURRENT CREDITS";
		txtCredits.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		txtCredits.GetComponent<Text>().fontSize = 25;
		txtCredits.GetComponent<Text>().color = new Color(100f/255,90f/255,90f/255);
		txtCredits.GetComponent<RectTransform>().offsetMax = new Vector2(100,50);
		txtCredits.GetComponent<RectTransform>().offsetMin = new Vector2(-100,-50);
		txtCredits.transform.SetParent(fieldCredits.transform,false);
		txtCredits.transform.localPosition= new Vector3(0.0f,42.0f,0.0f);

		// description
		GameObject txtCollectHourly = new GameObject();
		txtCollectHourly.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		txtCollectHourly.GetComponent<Text>().text = "Collect free "+HOURLY_REWARD+" CREDITS every 4 hours!";
		txtCollectHourly.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		txtCollectHourly.GetComponent<Text>().fontSize = 30;
		txtCollectHourly.GetComponent<Text>().color = new Color(100f/255,90f/255,90f/255);
		txtCollectHourly.GetComponent<RectTransform>().offsetMax = new Vector2(250,50);
		txtCollectHourly.GetComponent<RectTransform>().offsetMin = new Vector2(-250,-50);
		txtCollectHourly.transform.SetParent(freeViewBG.transform,false);
		txtCollectHourly.transform.localPosition = new Vector3(0.0f,140.0f,0.0f);
		
		// Named so that getHourly and updateTimer can find it with GameObject.Find; DailyObject
		// and RewardAds below work the same way.
		GameObject buttonHourly = new GameObject("HourlyObject");
		buttonHourly.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
		buttonHourly.GetComponent<Image>().SetNativeSize();
		buttonHourly.AddComponent<Button>().image = buttonHourly.GetComponent<Image>();
		buttonHourly.GetComponent<Button>().onClick.AddListener(getHourly);
		buttonHourly.transform.localPosition = new Vector3(0.0f,60.0f,0.0f);
		buttonHourly.transform.SetParent(freeViewBG.transform,false);

		// [Hourly] - Countdown/Title
		ticks = System.DateTime.UtcNow.Ticks;
		GameObject txtCountdownHourly = new GameObject();
		hourlyText = txtCountdownHourly.AddComponent<Text>();
		hourlyText.font = Resources.Load<Font>(NUMBER_FONT);
		// TimeSpan text reads hh:mm:ss.fffffff for spans under a day, so the first 8 characters
		// keep hh:mm:ss; for example, 03:59:59.1234567 becomes 03:59:59.
		hourlyText.text = new TimeSpan(hourly.Ticks-ticks).ToString().Substring(0,8);
		hourlyText.alignment = TextAnchor.MiddleCenter;
		hourlyText.color = new Color(100f/255,90f/255,90f/255);
		hourlyText.fontSize = 40;
		txtCountdownHourly.AddComponent<Outline>().effectColor = new Color(100f/255,90f/255,90f/255,0.3f);
		txtCountdownHourly.GetComponent<RectTransform>().offsetMax = new Vector2(200,50);
		txtCountdownHourly.GetComponent<RectTransform>().offsetMin = new Vector2(-200,-50);
		txtCountdownHourly.transform.SetParent(buttonHourly.transform,false);
		txtCountdownHourly.transform.localPosition = new Vector3(0.0f,5.0f,0.0f);
		
		GameObject txtGetHourlyTitle = new GameObject();
		hourlyGetText = txtGetHourlyTitle.AddComponent<Text>();
		hourlyGetText.font = Resources.Load<Font>(COMMON_FONT);
		hourlyGetText.text = "Get "+HOURLY_REWARD+" Credits";
		hourlyGetText.alignment = TextAnchor.MiddleCenter;
		hourlyGetText.color = Color.white;
		hourlyGetText.fontSize = 35;
		txtGetHourlyTitle.AddComponent<Outline>().effectColor = Color.black;
		txtGetHourlyTitle.GetComponent<RectTransform>().offsetMax = new Vector2(200,50);
		txtGetHourlyTitle.GetComponent<RectTransform>().offsetMin = new Vector2(-200,-50);
		txtGetHourlyTitle.transform.SetParent(buttonHourly.transform,false);
		txtGetHourlyTitle.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);

		// ticks was taken once above, so all three availability checks compare against the same
		// moment. A time already past shows the title and leaves the button clickable; a future
		// one shows the countdown and disables the button until updateTimer enables it again.
		if (hourly.Ticks < ticks)
		{
			isHourly = true;
			hourlyText.enabled = false;
			hourlyGetText.enabled = true;
		}
		else
		{
			isHourly = false;
			hourlyText.enabled = true;
			hourlyGetText.enabled = false;
			buttonHourly.GetComponent<Button>().interactable = false;
		}

		// description
		GameObject txtCollectDaily = new GameObject();
		txtCollectDaily.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		txtCollectDaily.GetComponent<Text>().text = "Collect free "+DAILY_REWARD+" CREDITS every day!";
		txtCollectDaily.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		txtCollectDaily.GetComponent<Text>().fontSize = 30;
		txtCollectDaily.GetComponent<Text>().color = new Color(100f/255,90f/255,90f/255);
		txtCollectDaily.GetComponent<RectTransform>().offsetMax = new Vector2(250,50);
		txtCollectDaily.GetComponent<RectTransform>().offsetMin = new Vector2(-250,-50);
		txtCollectDaily.transform.SetParent(freeViewBG.transform,false);
		txtCollectDaily.transform.localPosition = new Vector3(0.0f,-40.0f,0.0f);
		
		GameObject buttonDaily = new GameObject("DailyObject");
		buttonDaily.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
		buttonDaily.GetComponent<Image>().SetNativeSize();
		buttonDaily.AddComponent<Button>().image = buttonDaily.GetComponent<Image>();
		buttonDaily.GetComponent<Button>().onClick.AddListener(getDaily);
		buttonDaily.transform.localPosition = new Vector3(0.0f,-120.0f,0.0f);
		buttonDaily.transform.SetParent(freeViewBG.transform,false);

		Debug.Log("isDaily: "+isDaily.ToString());

		// [Daily] - Countdown/Title
		GameObject txtCountdownDaily = new GameObject();
		dailyText = txtCountdownDaily.AddComponent<Text>();
		dailyText.font = Resources.Load<Font>(NUMBER_FONT);
		dailyText.text = new TimeSpan(daily.Ticks-ticks).ToString().Substring(0,8);
		dailyText.alignment = TextAnchor.MiddleCenter;
		dailyText.color = new Color(100f/255,90f/255,90f/255);
		dailyText.fontSize = 40;
		txtCountdownDaily.AddComponent<Outline>().effectColor = new Color(100f/255,90f/255,90f/255,0.3f);
		txtCountdownDaily.GetComponent<RectTransform>().offsetMax = new Vector2(200,50);
		txtCountdownDaily.GetComponent<RectTransform>().offsetMin = new Vector2(-200,-50);
		txtCountdownDaily.transform.SetParent(buttonDaily.transform,false);
		txtCountdownDaily.transform.localPosition = new Vector3(0.0f,5.0f,0.0f);
		
		GameObject txtGetDailyTitle = new GameObject();
		dailyGetText = txtGetDailyTitle.AddComponent<Text>();
		dailyGetText.font = Resources.Load<Font>(COMMON_FONT);
		dailyGetText.text = "Get "+DAILY_REWARD+" Credits";
		dailyGetText.alignment = TextAnchor.MiddleCenter;
		dailyGetText.color = Color.white;
		dailyGetText.fontSize = 35;
		txtGetDailyTitle.AddComponent<Outline>().effectColor = Color.black;
		txtGetDailyTitle.GetComponent<RectTransform>().offsetMax = new Vector2(200,50);
		txtGetDailyTitle.GetComponent<RectTransform>().offsetMin = new Vector2(-200,-50);
		txtGetDailyTitle.transform.SetParent(buttonDaily.transform,false);
		txtGetDailyTitle.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);

		if (daily.Ticks < ticks)
		{
			isDaily = true;
			dailyText.enabled = false;
			dailyGetText.enabled = true;
		}
		else
		{
			isDaily = false;
			dailyText.enabled = true;
			dailyGetText.enabled = false;
			buttonDaily.GetComponent<Button>().interactable = false;
		}

		// description
		GameObject txtCollectAds = new GameObject();
		txtCollectAds.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		txtCollectAds.GetComponent<Text>().text = "Watch a Video ad\nand get free "+AD_REWARD+" CREDITS!";
		txtCollectAds.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		txtCollectAds.GetComponent<Text>().fontSize = 30;
		txtCollectAds.GetComponent<Text>().color = new Color(100f/255,90f/255,90f/255);
		txtCollectAds.GetComponent<RectTransform>().offsetMax = new Vector2(200,50);
		txtCollectAds.GetComponent<RectTransform>().offsetMin = new Vector2(-200,-50);
		txtCollectAds.transform.SetParent(freeViewBG.transform,false);
		txtCollectAds.transform.localPosition = new Vector3(0.0f,-230.0f,0.0f);

		GameObject buttonAds = new GameObject("RewardAds");
		buttonAds.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_green");
		buttonAds.GetComponent<Image>().SetNativeSize();
		buttonAds.AddComponent<Button>().image = buttonAds.GetComponent<Image>();
		buttonAds.GetComponent<Button>().onClick.AddListener(onRewardAds);
		buttonAds.transform.localPosition = new Vector3(0.0f,-320.0f,0.0f);
		buttonAds.transform.SetParent(freeViewBG.transform,false);
		
		GameObject txtCountdownRewardAds = new GameObject();
		adText = txtCountdownRewardAds.AddComponent<Text>();
		adText.font = Resources.Load<Font>(COMMON_FONT);
		// Characters 3 to 7 of the span text are mm:ss, so a span of 00:04:59.5 shows as 04:59.
		adText.text = "Next Ad in "+new TimeSpan(ad.Ticks-ticks).ToString().Substring(3,5);
		adText.alignment = TextAnchor.MiddleLeft;
		adText.color = new Color(100f/255,90f/255,90f/255);
		adText.fontSize = 35;
		txtCountdownRewardAds.GetComponent<RectTransform>().offsetMax = new Vector2(130,50);
		txtCountdownRewardAds.GetComponent<RectTransform>().offsetMin = new Vector2(-130,-50);
		txtCountdownRewardAds.transform.SetParent(buttonAds.transform,false);
		txtCountdownRewardAds.transform.localPosition = new Vector3(0.0f,5.0f,0.0f);
		
		GameObject txtClickToReward = new GameObject();
		adWatchText = txtClickToReward.AddComponent<Text>();
		adWatchText.font = Resources.Load<Font>(COMMON_FONT);
		adWatchText.text = "WATCH AD & GET "+AD_REWARD;
		adWatchText.alignment = TextAnchor.MiddleCenter;
		adWatchText.color = Color.white;
		adWatchText.fontSize = 33;
		txtClickToReward.AddComponent<Outline>().effectColor = Color.black;
		txtClickToReward.GetComponent<RectTransform>().offsetMax = new Vector2(200,50);
		txtClickToReward.GetComponent<RectTransform>().offsetMin = new Vector2(-200,-50);
		txtClickToReward.transform.SetParent(buttonAds.transform,false);
		txtClickToReward.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);

		// Same switch as for the hourly and daily buttons, except that the ad button is also
		// enabled explicitly when its time has passed.
		if (ad.Ticks < ticks)
		{
			isAdTimed = true;
			adText.enabled = false;
			adWatchText.enabled = true;
			buttonAds.GetComponent<Button>().interactable = true;
		}
		else
		{
			isAdTimed = false;
			adText.enabled = true;
			adWatchText.enabled = false;
			buttonAds.GetComponent<Button>().interactable = false;
		}
		
		// hide view
		freeView.transform.localPosition = new Vector3(-W_WIDTH,0.0f);
		// The view is hidden by moving it one world width to the left rather than by deactivating
		// it, and isFreeView tracks which state it is in.
		isFreeView = false;
	}
	
	/// <summary>
	/// Builds the info popup under InfoView with the achievements, leaderboard and review buttons
	/// and a row of stars, then moves it one world width to the right; onSetting and closeSetting
	/// bring it in and send it back.
	/// </summary>
	private void initInfoView()
	{
		// black screen
		GameObject blackScreen = new GameObject();
		blackScreen.AddComponent<Image>().canvasRenderer.SetColor(new Color(0.0f,0.0f,0.0f,0.5f));
		RectTransform blackRectTransform = blackScreen.GetComponent<RectTransform>();
		blackRectTransform.offsetMin = new Vector2(-W_WIDTH/2, -W_HEIGHT/2);
		blackRectTransform.offsetMax = new Vector2(W_WIDTH/2, W_HEIGHT/2);
		blackScreen.transform.SetParent(infoView.transform, false);
		blackScreen.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
		
		// background
		GameObject infoViewBG = new GameObject();
		infoViewBG.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/popup_empty");
		infoViewBG.GetComponent<Image>().SetNativeSize();
		infoViewBG.transform.SetParent(blackScreen.transform, false);
		infoViewBG.transform.localPosition  = Vector3.zero;
		
		// close button
		GameObject closeButton = new GameObject();
		closeButton.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_close");
		closeButton.GetComponent<Image>().SetNativeSize();
		closeButton.AddComponent<Button>().image = closeButton.GetComponent<Image>();
		closeButton.GetComponent<Button>().onClick.AddListener(closeSetting);
		closeButton.transform.SetParent(blackScreen.transform,false);
		// The close button sits exactly on the panel's top-right corner.
		closeButton.transform.localPosition = new Vector3(infoViewBG.GetComponent<RectTransform>().rect.size.x/2,infoViewBG.GetComponent<RectTransform>().rect.size.y/2,0.0f);
		
		// textField
		GameObject txtCheckAchievement = new GameObject();
		txtCheckAchievement.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		txtCheckAchievement.GetComponent<Text>().text = "Check your Achievements!";
		txtCheckAchievement.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		txtCheckAchievement.GetComponent<Text>().fontSize = 30;
		txtCheckAchievement.GetComponent<Text>().color = new Color(100f/255,90f/255,90f/255);
		txtCheckAchievement.GetComponent<RectTransform>().offsetMax = new Vector2(250,50);
		txtCheckAchievement.GetComponent<RectTransform>().offsetMin = new Vector2(-250,-50);
		txtCheckAchievement.transform.SetParent(infoViewBG.transform,false);
		txtCheckAchievement.transform.localPosition = new Vector3(0.0f,275.0f,0.0f);
		
		GameObject achievementButton = new GameObject();
		achievementButton.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
		achievementButton.GetComponent<Image>().SetNativeSize();
		achievementButton.AddComponent<Button>().image = achievementButton.GetComponent<Image>();
		achievementButton.GetComponent<Button>().onClick.AddListener(onAchievement);
		achievementButton.transform.localPosition = new Vector3(0.0f,210.0f,0.0f);
		achievementButton.transform.SetParent(infoViewBG.transform,false);
		
		GameObject txtAchievementBtn = new GameObject();
		txtAchievementBtn.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		txtAchievementBtn.GetComponent<Text>().text = "Achievements"; 
		txtAchievementBtn.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		txtAchievementBtn.GetComponent<Text>().color = Color.white;
		txtAchievementBtn.GetComponent<Text>().fontSize = 35;
		txtAchievementBtn.AddComponent<Outline>().effectColor = Color.black;
		txtAchievementBtn.GetComponent<RectTransform>().offsetMax = new Vector2(200,50);
		txtAchievementBtn.GetComponent<RectTransform>().offsetMin = new Vector2(-200,-50);
		txtAchievementBtn.transform.SetParent(achievementButton.transform,false);
		txtAchievementBtn.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
		
		GameObject txtCheckLeaderboard = new GameObject();
		txtCheckLeaderboard.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		txtCheckLeaderboard.GetComponent<Text>().text = "Check your Total Wins and Rank!";
		txtCheckLeaderboard.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		txtCheckLeaderboard.GetComponent<Text>().fontSize = 30;
		txtCheckLeaderboard.GetComponent<Text>().color = new Color(100f/255,90f/255,90f/255);
		txtCheckLeaderboard.GetComponent<RectTransform>().offsetMax = new Vector2(250,50);
		txtCheckLeaderboard.GetComponent<RectTransform>().offsetMin = new Vector2(-250,-50);
		txtCheckLeaderboard.transform.SetParent(infoViewBG.transform,false);
		txtCheckLeaderboard.transform.localPosition = new Vector3(0.0f,115.0f,0.0f);
		
		GameObject leaderboardButton = new GameObject();
		leaderboardButton.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
		leaderboardButton.GetComponent<Image>().SetNativeSize();
		leaderboardButton.AddComponent<Button>().image = leaderboardButton.GetComponent<Image>();
		leaderboardButton.GetComponent<Button>().onClick.AddListener(onLeaderBoard);
		leaderboardButton.transform.localPosition = new Vector3(0.0f,50.0f,0.0f);
		leaderboardButton.transform.SetParent(infoViewBG.transform,false);
		
		GameObject txtLeaderboardBtn = new GameObject();
		txtLeaderboardBtn.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		txtLeaderboardBtn.GetComponent<Text>().text = "Leaderboard"; 
		txtLeaderboardBtn.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		txtLeaderboardBtn.GetComponent<Text>().color = Color.white;
		txtLeaderboardBtn.GetComponent<Text>().fontSize = 35;
		txtLeaderboardBtn.AddComponent<Outline>().effectColor = Color.black;
		txtLeaderboardBtn.GetComponent<RectTransform>().offsetMax = new Vector2(200,50);
		txtLeaderboardBtn.GetComponent<RectTransform>().offsetMin = new Vector2(-200,-50);
		txtLeaderboardBtn.transform.SetParent(leaderboardButton.transform,false);
		txtLeaderboardBtn.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
		
		// UI Header
		GameObject txtAskReview = new GameObject();
		txtAskReview.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		txtAskReview.GetComponent<Text>().text = "Are you enjoying 'Crime Scene Slots'? Please rate and review 'Crime Scene Slots'!";
		txtAskReview.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		txtAskReview.GetComponent<Text>().fontSize = 30;
		txtAskReview.GetComponent<Text>().color = new Color(100f/255,90f/255,90f/255);
		txtAskReview.GetComponent<RectTransform>().offsetMax = new Vector2(250,100);
		txtAskReview.GetComponent<RectTransform>().offsetMin = new Vector2(-250,-100);
		txtAskReview.transform.SetParent(infoViewBG.transform,false);
		txtAskReview.transform.localPosition = new Vector3(0.0f,-80.0f,0.0f);
		
		// star
		for (int i = 0; i < 5; i++)
		{
			GameObject star = new GameObject();
			star.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/star");
			star.GetComponent<Image>().SetNativeSize();
			// (2-i)*50 places the stars at x = 100, 50, 0, -50 and -100 for i from 0 to 4, a row
			// centred on the panel.
			star.transform.localPosition = new Vector3((2-i)*50,-160.0f,0.0f);
			star.transform.SetParent(infoViewBG.transform,false);
		}

		GameObject reviewButton = new GameObject();
		reviewButton.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_green");
		reviewButton.GetComponent<Image>().SetNativeSize();
		reviewButton.AddComponent<Button>().image = reviewButton.GetComponent<Image>();
		reviewButton.GetComponent<Button>().onClick.AddListener(onReview);
		reviewButton.transform.localPosition = new Vector3(0.0f,-230.0f,0.0f);
		reviewButton.transform.SetParent(infoViewBG.transform,false);
		
		GameObject txtReviewBtn = new GameObject();
		txtReviewBtn.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		txtReviewBtn.GetComponent<Text>().text = "Write Review"; 
		txtReviewBtn.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		txtReviewBtn.GetComponent<Text>().color = Color.white;
		txtReviewBtn.GetComponent<Text>().fontSize = 35;
		txtReviewBtn.AddComponent<Outline>().effectColor = Color.black;
		txtReviewBtn.GetComponent<RectTransform>().offsetMax = new Vector2(200,50);
		txtReviewBtn.GetComponent<RectTransform>().offsetMin = new Vector2(-200,-50);
		txtReviewBtn.transform.SetParent(reviewButton.transform,false);
		txtReviewBtn.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
		
		// hide view
		infoView.transform.localPosition = new Vector3(W_WIDTH,0.0f);
		isInfoView = false;
	}

	/// <summary>
	/// Builds the main board: the background, a settings button, six machines of three masked reels
	/// each with covers, a machine cover effect and payline images, then the bet, win and credit
	/// readouts and the spin, bet and menu buttons. The names given here (Reel_m_c, MachineCover_m,
	/// UpDown) are the keys that later code passes to GameObject.Find, so renaming them breaks
	/// spins and effects.
	/// </summary>
	private void initGameView()
	{
		// black screen
		GameObject blackScreen = new GameObject();
		// Fully transparent; it serves only as a full-screen parent for the board.
		blackScreen.AddComponent<Image>().canvasRenderer.SetColor(new Color(0f,0f,0f,0f));
		RectTransform blackRectTransform = blackScreen.GetComponent<RectTransform>();
		blackRectTransform.offsetMin = new Vector2(-W_WIDTH/2, -W_HEIGHT/2);
		blackRectTransform.offsetMax = new Vector2(W_WIDTH/2, W_HEIGHT/2);
		blackScreen.transform.SetParent(gameView.transform, false);
		blackScreen.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
		
		// background
		GameObject background = new GameObject();
		background.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bg");
		background.GetComponent<Image>().SetNativeSize();
		background.transform.SetParent(blackScreen.transform, false);
		background.transform.localPosition  = new Vector3(0.0f,0.0f,0.0f);
		
		// menu buttons
		GameObject btnSetting = new GameObject();
		Button btnBgSetting = btnSetting.AddComponent<Button>();
		Image imgBtnSetting = btnSetting.AddComponent<Image>();
		imgBtnSetting.sprite = Resources.Load<Sprite>("Images/bt_setting");
		imgBtnSetting.SetNativeSize();
		btnBgSetting.image = imgBtnSetting;
		// Top-right corner of the visible area, 35 units in from each edge.
		btnSetting.transform.localPosition = new Vector3(W_WIDTH/2-35,W_HEIGHT/2-35,0.0f);
		btnSetting.transform.SetParent(background.transform, false);
		// button listener
		btnBgSetting.onClick.AddListener(onSetting);
		
		for (int m = 0; m < MACHINE; m++)
		{
			for (int c = 0; c < REEL_COUNT; c++)
			{
				GameObject imgPanel = new GameObject("Panel");
				// RectMask2D clips the reel content to the panel, so only the window over the
				// strip is visible.
				imgPanel.AddComponent<RectMask2D>();
				imgPanel.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/reel");
				imgPanel.GetComponent<Image>().SetNativeSize();
				imgPanel.transform.SetParent(background.transform, false);
				// (c-1)*97 spreads the reels at -97, 0 and 97 around the machine centre, which
				// lies 153 to the left for even m and 153 to the right for odd m, less 2;
				// -165+162*(m/2) gives rows at -165, -3 and 159. For m=3 and c=2, x = 97+153-2 =
				// 248 and y = -3.
				imgPanel.transform.localPosition  = new Vector3((c-1)*97+153*((m%2==0)?-1:1)-2,-165+162*(m/2),0.0f);
				imgPanel.transform.localScale = Vector3.one*0.75f;
				GameObject reelObject = new GameObject("Reel_"+m+"_"+c);
				// Each reel receives its machine and column, the shared strip for its column and
				// the saved index to start from.
				reelObject.AddComponent<Reel>().initReel(m,c,reel[c],reel_index[m][c]);
				reelObject.AddComponent<RectTransform>().offsetMax = new Vector2(100,100);
				reelObject.GetComponent<RectTransform>().offsetMin = new Vector2(-100,-100);
				reelObject.transform.SetParent(imgPanel.transform, false);
				reelObject.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
			}
			for (int c = 0; c < REEL_COUNT; c++)
			{
				GameObject reelCover = new GameObject("ReelCover_"+m+"_"+c);
				reelCover.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/reel_cover");
				reelCover.GetComponent<Image>().SetNativeSize();
				reelCover.transform.SetParent(background.transform, false);
				// Covers use the same positions as the panels, so each one lies over a reel
				// window.
				reelCover.transform.localPosition  = new Vector3((c-1)*97+153*((m%2==0)?-1:1)-2,-165+162*(m/2),0.0f);
				reelCover.transform.localScale = Vector3.one*0.52f;
			}
			GameObject machineCover = new GameObject("MachineCover_"+m);
			machineCover.AddComponent<Effect>();
			machineCover.transform.SetParent(background.transform, false);
			machineCover.transform.localPosition  = new Vector3(153*((m%2==0)?-1:1)-2,-165+162*(m/2),0.0f);
			
			// One entry per payline, in payline order, which is how highlightLine indexes the
			// list.
			paylineImages[m].Clear();
			for (int payline = 0; payline < PAYLINES; payline++)
			{
				GameObject paylineImage = new GameObject();
				// The sprite is chosen by payline number, so an Images/line_N sprite must exist
				// for each payline.
				paylineImage.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/line_"+payline);
				paylineImage.GetComponent<Image>().SetNativeSize();
				paylineImage.transform.SetParent(background.transform, false);
				paylineImage.transform.localPosition = new Vector3(153*((m%2==0)?-1:1)-2,-165+162*(m/2),0.0f);
				paylineImages[m].Add(paylineImage);
			}
		}

		// number field
		// bet
		GameObject fieldBet = new GameObject();
		fieldBet.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg_ss");
		fieldBet.GetComponent<Image>().SetNativeSize();
		fieldBet.transform.SetParent(background.transform, false);
		fieldBet.transform.localPosition = new Vector3(215,-305.0f,0.0f);

		GameObject txtBetBg = new GameObject();
		txtBetBg.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		// A half-transparent placeholder in the same font and place, drawn under the live value;
		// the 888,888 and 888,888,888 texts below do the same for the win and credit readouts.
		txtBetBg.GetComponent<Text>().text = "8";
		txtBetBg.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		txtBetBg.GetComponent<Text>().color = new Color(100f/255,90f/255,90f/255,0.5f);
		txtBetBg.GetComponent<Text>().fontSize = 45;
		txtBetBg.GetComponent<RectTransform>().offsetMax = new Vector2(20,50);
		txtBetBg.GetComponent<RectTransform>().offsetMin = new Vector2(-20,-50);
		txtBetBg.transform.SetParent(fieldBet.transform,false);
		txtBetBg.transform.localPosition = new Vector3(0.0f,5.0f,0.0f);

		betNumber = new GameObject();
		betNumber.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		betNumber.GetComponent<Text>().text = string.Empty+bet;
		betNumber.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		betNumber.GetComponent<Text>().color = Color.red;
		betNumber.GetComponent<Text>().fontSize = 45;
		betNumber.AddComponent<Outline>().effectColor = new Color(150f/255,0f,0f);
		betNumber.GetComponent<RectTransform>().offsetMax = new Vector2(20,50);
		betNumber.GetComponent<RectTransform>().offsetMin = new Vector2(-20,-50);
		betNumber.transform.SetParent(fieldBet.transform,false);
		betNumber.transform.localPosition = new Vector3(0.0f,5.0f,0.0f);

		GameObject txtBet = new GameObject();
		txtBet.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		txtBet.GetComponent<Text>().text = "BET";
		txtBet.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		txtBet.GetComponent<Text>().fontSize = 25;
		txtBet.GetComponent<RectTransform>().offsetMax = new Vector2(100,50);
		txtBet.GetComponent<RectTransform>().offsetMin = new Vector2(-100,-50);
		txtBet.transform.SetParent(fieldBet.transform,false);
		txtBet.transform.localPosition = new Vector3(0.0f,40.0f,0.0f);

		GameObject txtMachines = new GameObject();
		txtMachines.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		// Shows that the bet is charged once per machine.
		txtMachines.GetComponent<Text>().text = "x"+MACHINE;
		txtMachines.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		txtMachines.GetComponent<Text>().fontSize = 40;
		txtMachines.GetComponent<RectTransform>().offsetMax = new Vector2(100,50);
		txtMachines.GetComponent<RectTransform>().offsetMin = new Vector2(-100,-50);
		txtMachines.transform.SetParent(fieldBet.transform,false);
		txtMachines.transform.localPosition = new Vector3(55.0f,0.0f,0.0f);

		// winnings
		GameObject fieldWinnings = new GameObject();
		fieldWinnings.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg_m");
		fieldWinnings.GetComponent<Image>().SetNativeSize();
		fieldWinnings.transform.SetParent(background.transform, false);
		fieldWinnings.transform.localPosition = new Vector3(80,-305.0f,0.0f);
		
		GameObject txtWinBg = new GameObject();
		txtWinBg.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		txtWinBg.GetComponent<Text>().text = "888,888";
		txtWinBg.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
		txtWinBg.GetComponent<Text>().color = new Color(100f/255,90f/255,90f/255,0.5f);
		txtWinBg.GetComponent<Text>().fontSize = 45;
		txtWinBg.GetComponent<RectTransform>().offsetMax = new Vector2(65,50);
		txtWinBg.GetComponent<RectTransform>().offsetMin = new Vector2(-65,-50);
		txtWinBg.transform.SetParent(fieldWinnings.transform,false);
		txtWinBg.transform.localPosition = new Vector3(0.0f,5.0f,0.0f);
		
		winNumber = new GameObject();
		winNumber.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		// The format {0:#,###0} shows 0 as 0 and 12500 as 12,500.
		winNumber.GetComponent<Text>().text = string.Format("{0:#,###0}",win);
		winNumber.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
		winNumber.GetComponent<Text>().color = Color.red;
		winNumber.GetComponent<Text>().fontSize = 45;
		winNumber.AddComponent<Outline>().effectColor = new Color(150f/255,0f,0f);
		winNumber.GetComponent<RectTransform>().offsetMax = new Vector2(65,50);
		winNumber.GetComponent<RectTransform>().offsetMin = new Vector2(-65,-50);
		winNumber.transform.SetParent(fieldWinnings.transform,false);
		winNumber.transform.localPosition = new Vector3(0.0f,5.0f,0.0f);
		
		GameObject txtWinnings = new GameObject();
		txtWinnings.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		txtWinnings.GetComponent<Text>().text = "WINNINGS";
		txtWinnings.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		txtWinnings.GetComponent<Text>().fontSize = 25;
		txtWinnings.GetComponent<RectTransform>().offsetMax = new Vector2(100,50);
		txtWinnings.GetComponent<RectTransform>().offsetMin = new Vector2(-100,-50);
		txtWinnings.transform.SetParent(fieldWinnings.transform,false);
		txtWinnings.transform.localPosition = new Vector3(0.0f,40.0f,0.0f);
		
		// credits
		GameObject fieldCredits = new GameObject();
		fieldCredits.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg_l");
		fieldCredits.GetComponent<Image>().SetNativeSize();
		fieldCredits.transform.SetParent(background.transform, false);
		fieldCredits.transform.localPosition = new Vector3(-150,-305.0f,0.0f);
		
		GameObject txtCreditBg = new GameObject();
		txtCreditBg.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		txtCreditBg.GetComponent<Text>().text = "888,888,888";
		txtCreditBg.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
		txtCreditBg.GetComponent<Text>().color = new Color(100f/255,90f/255,90f/255,0.5f);
		txtCreditBg.GetComponent<Text>().fontSize = 45;
		txtCreditBg.GetComponent<RectTransform>().offsetMax = new Vector2(105,50);
		txtCreditBg.GetComponent<RectTransform>().offsetMin = new Vector2(-105,-50);
		txtCreditBg.transform.SetParent(fieldCredits.transform,false);
		txtCreditBg.transform.localPosition = new Vector3(0.0f,5.0f,0.0f);
		
		creditNumber = new GameObject();
		creditNumber.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		creditNumber.GetComponent<Text>().text = string.Empty;
		creditNumber.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
		creditNumber.GetComponent<Text>().color = Color.red;
		creditNumber.GetComponent<Text>().fontSize = 45;
		creditNumber.AddComponent<Number>().SetNumber(credit);
		creditNumber.GetComponent<Number>().SetAudio(audioSource,creditSound);
		creditNumber.AddComponent<Outline>().effectColor = new Color(150f/255,0f,0);
		creditNumber.GetComponent<RectTransform>().offsetMax = new Vector2(105,50);
		creditNumber.GetComponent<RectTransform>().offsetMin = new Vector2(-105,-50);
		creditNumber.transform.SetParent(fieldCredits.transform,false);
		creditNumber.transform.localPosition = new Vector3(0.0f,5.0f,0.0f);
		
		GameObject txtCredits = new GameObject();
		txtCredits.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		txtCredits.GetComponent<Text>().text = "CREDITS";
		txtCredits.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		txtCredits.GetComponent<Text>().fontSize = 25;
		txtCredits.GetComponent<RectTransform>().offsetMax = new Vector2(100,50);
		txtCredits.GetComponent<RectTransform>().offsetMin = new Vector2(-100,-50);
		txtCredits.transform.SetParent(fieldCredits.transform,false);
		txtCredits.transform.localPosition = new Vector3(0.0f,40.0f,0.0f);
		
		// use spin button
		GameObject spinButton = new GameObject();
		Button spinBtn = spinButton.AddComponent<Button>();
		Image spinImg = spinButton.AddComponent<Image>();
		spinImg.sprite = Resources.Load<Sprite>("Images/bt_spin");
		spinImg.SetNativeSize();
		spinBtn.image = spinImg;
		// With SpriteSwap the button shows its _on sprite while pressed.
		spinBtn.transition = Selectable.Transition.SpriteSwap;
		SpriteState spinButtonSprites = new SpriteState();
		spinButtonSprites.pressedSprite = Resources.Load<Sprite>("Images/bt_spin_on");
		spinBtn.spriteState = spinButtonSprites;
		spinButton.transform.localPosition  = new Vector3(220.0f,-400.0f,0.0f);
		spinButton.transform.SetParent(background.transform, false);
		// button listener
		spinBtn.onClick.AddListener(startSpin);
		
		// bet max button
		GameObject betMaxButton = new GameObject();
		Button betMaxBtn = betMaxButton.AddComponent<Button>();
		Image betMaxImg = betMaxButton.AddComponent<Image>();
		betMaxImg.sprite = Resources.Load<Sprite>("Images/bt_betmax");
		betMaxImg.SetNativeSize();
		betMaxBtn.image = betMaxImg;
		betMaxBtn.transition = Selectable.Transition.SpriteSwap;
		SpriteState betMaxButtonSprites = new SpriteState();
		betMaxButtonSprites.pressedSprite = Resources.Load<Sprite>("Images/bt_betmax_on");
		betMaxBtn.spriteState = betMaxButtonSprites;
		betMaxButton.transform.localPosition  = new Vector3(100.0f,-400.0f,0.0f);
		betMaxButton.transform.SetParent(background.transform, false);
		// button listener
		betMaxBtn.onClick.AddListener(onMaxBet);
		
		// bet one button
		GameObject betOneButton = new GameObject();
		Button betOneBtn = betOneButton.AddComponent<Button>();
		Image betOneImg = betOneButton.AddComponent<Image>();
		betOneImg.sprite = Resources.Load<Sprite>("Images/bt_betone");
		betOneImg.SetNativeSize();
		betOneBtn.image = betOneImg;
		betOneBtn.transition = Selectable.Transition.SpriteSwap;
		SpriteState betOneButtonSprites = new SpriteState();
		betOneButtonSprites.pressedSprite = Resources.Load<Sprite>("Images/bt_betone_on");
		betOneBtn.spriteState = betOneButtonSprites;
		betOneButton.transform.localPosition  = new Vector3(-10.0f,-400.0f,0.0f);
		betOneButton.transform.SetParent(background.transform, false);
		// button listener
		betOneBtn.onClick.AddListener(onBetOne);

		// leaderboard
		GameObject leaderButton = new GameObject();
		Button leaderBtn = leaderButton.AddComponent<Button>();
		Image leaderImg = leaderButton.AddComponent<Image>();
		leaderImg.sprite = Resources.Load<Sprite>("Images/bt_leader");
		leaderImg.SetNativeSize();
		leaderBtn.image = leaderImg;
		leaderBtn.transition = Selectable.Transition.SpriteSwap;
		SpriteState leaderButtonSprites = new SpriteState();
		leaderButtonSprites.pressedSprite = Resources.Load<Sprite>("Images/bt_leader_on");
		leaderBtn.spriteState = leaderButtonSprites;
		leaderButton.transform.localPosition  = new Vector3(-120.0f,-400.0f,0.0f);
		leaderButton.transform.SetParent(background.transform, false);
		// button listener
		leaderBtn.onClick.AddListener(onLeaderBoard);

		// free button
		freeCredit = new GameObject();
		Button freeBtn = freeCredit.AddComponent<Button>();
		Image freeImg = freeCredit.AddComponent<Image>();
		freeImg.sprite = Resources.Load<Sprite>("Images/bt_free");
		freeImg.SetNativeSize();
		freeBtn.image = freeImg;
		freeBtn.transition = Selectable.Transition.SpriteSwap;
		SpriteState freeButtonSprites = new SpriteState();
		freeButtonSprites.pressedSprite = Resources.Load<Sprite>("Images/bt_free_on");
		freeBtn.spriteState = freeButtonSprites;
		freeCredit.transform.localPosition  = new Vector3(-230.0f,-400.0f,0.0f);
		freeCredit.transform.SetParent(background.transform, false);
		// Update pauses this blink when no reward is ready, and updateTimer resumes it when one
		// becomes ready.
		freeCredit.AddComponent<Blink>();
		freeCredit.GetComponent<Blink>().startBlink("Images/bt_free_fire");
		// button listener
		freeBtn.onClick.AddListener(onFreeCredits);

		// payTable
		payTable = new GameObject();
		payTable.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/paytable");
		payTable.GetComponent<Image>().SetNativeSize();
		payTable.transform.SetParent(background.transform, false);
		payTable.transform.localPosition = new Vector3(0.0f,50.0f,0.0f);
		// The paytable starts hidden; onMore toggles it and startSpin hides it again.
		payTable.GetComponent<Image>().enabled = false;

		GameObject payTableButton = new GameObject("UpDown");
		Button payTableBtn = payTableButton.AddComponent<Button>();
		Image payTableImg = payTableButton.AddComponent<Image>();
		payTableImg.sprite = Resources.Load<Sprite>("Images/bt_down");
		payTableImg.SetNativeSize();
		payTableBtn.image = payTableImg;
		payTableButton.transform.localPosition = new Vector3(250, 310.0f, 0.0f);
		payTableButton.transform.SetParent(background.transform, false);
		payTableBtn.onClick.AddListener(onMore);
	}

	// ==========================================
	void startSpin()
	{
		// Decides the whole outcome before any reel moves: it charges the bet, picks every reel
		// index, scores the machines, merges identical machines, applies the multipliers and
		// stores the total in win. spinReels then only animates toward these indexes. It returns
		// at once while a spin is running.
		if (isSpinning) { return; }

		playSound(buttonSound);

		payTable.GetComponent<Image>().enabled = false;
		// The arrow button is found by name so that its sprite matches the now hidden paytable.
		GameObject.Find("UpDown").GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_down");

		// A spin needs bet*MACHINE credits, 18 at bet 3; with less, the free-credits popup opens
		// unless it is already open, and nothing is charged.
		if (credit < (bet*MACHINE) || credit <= 0)
		{
			if (!isFreeView) onFreeCredits();
			return;
		}

		isSpinning = true;
		credit -= (bet*MACHINE);
		// spin_count is the stored total of spins, which updateResult increments, so 0 means the
		// player's first spin.
		spin_count = SecurityPlayerPrefs.GetInt("SpinCount",0);
		win = 0;
		evidences = 0;

		// Groups are rebuilt for every spin.
		identicals.Clear();
		// The charge shows at once; the payout is added later by updateResult.
		creditNumber.GetComponent<Number>().SetNumber(credit);
		winNumber.GetComponent<Text>().text = string.Format("{0:#,###0}",win);

		// A streak starts only when none is running: always on the first spin or when credit is
		// below ten spins' cost (180 at bet 3); otherwise with 20% under 2000 credits and 50
		// spins, 0.5% under 2000, 0.4% from 2000 to 9999 and 0.3% above. It lasts 5 to 9 spins,
		// because integer Random.Range excludes its upper bound.
		if (lucky_timer <= 0)
		{
			if (spin_count == 0 || credit < (bet*MACHINE*10) || (credit < 2000 && spin_count < 50 && UnityEngine.Random.Range(0,100) < 20)
				|| (credit < 2000 && UnityEngine.Random.Range(0,1000) < 5)
				|| (credit >= 2000 && credit < 10000 && UnityEngine.Random.Range(0,1000) < 4)
				|| (credit >= 10000 && UnityEngine.Random.Range(0,1000) < 3))
			{
				lucky_timer = UnityEngine.Random.Range(5,10);
			}
		}
		
		// luck is the percent chance for each reel to draw from all 30 positions; a streak raises
		// it from 30 to 60.
		int luck = 30;
		if (lucky_timer > 0)
		{
			luck += 30;
			lucky_timer--;
		}
		// r is the distance from the centre row to the rows read above and below it.
		int r = 1;
		// Set indexes of reels
		for (int m = 0; m < MACHINE; m++)
		{
			reel_index[m][0] = UnityEngine.Random.Range(0,reel[0].Length);
			reel_index[m][1] = UnityEngine.Random.Range(0,reel[1].Length);
			reel_index[m][2] = UnityEngine.Random.Range(0,reel[2].Length);

			// Without luck the first reel draws from 1 to 29, which leaves out index 0 and so the
			// strip's only symbol 1.
			if (UnityEngine.Random.Range(0,100) < luck) reel_index[m][0] = UnityEngine.Random.Range(0,reel[0].Length);
			else reel_index[m][0] = UnityEngine.Random.Range(1,reel[0].Length);

			// If the first reel landed on a symbol (an even index), a further 10% draw picks an
			// odd index, Range(0,15)*2+1 giving 1 to 29, which puts 0 on this reel's centre.
			if (UnityEngine.Random.Range(0,100) < luck) reel_index[m][1] = UnityEngine.Random.Range(0,reel[1].Length);
			else if (reel_index[m][0]%2 == 0 && UnityEngine.Random.Range(0,100) < 10) reel_index[m][1] = UnityEngine.Random.Range(0,reel[1].Length/2)*2+1;
			else reel_index[m][1] = UnityEngine.Random.Range(1,reel[1].Length);

			// The same for the third reel, applied only when both earlier reels show symbols.
			if (UnityEngine.Random.Range(0,100) < luck) reel_index[m][2] = UnityEngine.Random.Range(0,reel[2].Length);
			else if (reel_index[m][0]%2 == 0 && reel_index[m][1]%2 == 0 && UnityEngine.Random.Range(0,100) < 10) reel_index[m][2] = UnityEngine.Random.Range(0,reel[2].Length/2)*2+1;
			else reel_index[m][2] = UnityEngine.Random.Range(1,reel[2].Length);

			for (int c = 0; c < REEL_COUNT; c++)
			{
				// Wraps around the strip: for index 0 on a 30-long strip, u = (0-1+30)%30 = 29 and
				// d = 1, so the rows are reel[c][29], reel[c][0] and reel[c][1].
				int u = (reel_index[m][c] - r + reel[c].Length) % reel[c].Length;
				int d = (reel_index[m][c] + r) % reel[c].Length;
				int index = reel_index[m][c];

				// reel_item[m][c] holds the top, centre and bottom symbols, and paylines address
				// these rows by position, 1 being the centre.
				reel_item[m][c] = new int[3];
				reel_item[m][c][0] = reel[c][u];
				reel_item[m][c][1] = reel[c][index];
				reel_item[m][c][2] = reel[c][d];
			}
			
			// New arrays each spin, so no line result from the previous spin stays in them.
			payline_win[m] = new int[PAYLINES][];
			win_type[m] = new int[PAYLINES];

			// getWin also fills win_type and payline_win for this machine and adds to evidences;
			// only machines with a positive win take part in grouping.
			machine_win[m] = getWin(reel_item[m],ref payline_win[m],ref win_type[m],PAYLINES,bet);
			if (machine_win[m] > 0) 
			{
				identicals.Add(new int[]{m});
			}
		}

		// Merges winning machines whose centre rows match. Each later group is compared with the
		// first machine of every earlier group; on a match it is appended there and removed, which
		// leaves i1 on the next unchecked group, while reaching i2 == i1 moves i1 on. Winners 0, 2
		// and 5 that all show 3,3,3 end as one group [0,2,5].
		for (int i1 = 1; i1 < identicals.Count; )
		{
			for (int i2 = 0; i2 <= i1; i2++)
			{
				if (i1 == i2)
				{
					i1++;
					break;
				}

				int[] m1 = identicals[i2];
				int[] m2 = identicals[i1];
				// Compares only the payline 0 cells, the centre row, symbol by symbol.
				int[] reel_item_1 = {reel_item[m1[0]][0][paylines[0][0]],reel_item[m1[0]][1][paylines[0][1]],reel_item[m1[0]][2][paylines[0][2]]};
				int[] reel_item_2 = {reel_item[m2[0]][0][paylines[0][0]],reel_item[m2[0]][1][paylines[0][1]],reel_item[m2[0]][2][paylines[0][2]]};
				if (reel_item_2.SequenceEqual(reel_item_1))
				{
					identicals[i2] = identicals[i2].Concat(identicals[i1]).ToArray();
					identicals.Remove(identicals[i1]);
					break;
				}
			}
		}

		// Drops single-machine groups and multiplies each member's win by the group size, so each
		// of three matching machines pays three times its own win.
		for (int i1 = 0; i1 < identicals.Count; )
		{
			if (identicals[i1].Length < 2)
			{
				identicals.Remove(identicals[i1]);
				continue;
			}

			for (int i2 = 0; i2 < identicals[i1].Length; i2++)
			{
				machine_win[identicals[i1][i2]] *= identicals[i1].Length;
				Debug.Log("Machine #"+identicals[i1][i2]+" Win = "+machine_win[identicals[i1][i2]]);
			}
			i1++;
		}

		// 18 means all six centre rows show three symbol 6; every machine's win is then multiplied
		// by 10, on top of the group multiplier.
		if (evidences == 18)
		{
			for (int m = 0; m < MACHINE; m++)
			{
				machine_win[m] *= 10;
			}
		}

		// win is rebuilt from machine_win, so it includes both multipliers and replaces the
		// running sum that getWin added.
		win = 0;
		for (int m = 0; m < MACHINE; m++)
		{
			win += machine_win[m];
		}

		spinReels();
	}

	/// <summary>
	/// Scores one machine against each payline and returns the summed payout. Symbol 1 counts as
	/// any symbol and multiplies the line pay by MULTIPLE for each time it appears, but three of
	/// symbol 1 pay a fixed 1000, 2500 or 5000. Checks run in order: triple 1, then 2, 3, 4 and 5,
	/// mixed 3/4/5, triple 6 and any 6; the first match sets win_type (1 to 5, 7 mixed, 6, 8 or 9
	/// for two or one 6, 100 for none). payline_win marks the reels that form the win.
	/// </summary>
	int getWin(int[][] reel_item,ref int[][] payline_win,ref int[] win_type,int payline,int bet)
	{
		int win = 0;

		// Through the ref parameters these arrays are written back into the caller's win_type[m]
		// and payline_win[m].
		win_type = new int[payline];
		for (int i = 0; i < payline; i++)
		{
			payline_win[i] = new int[REEL_COUNT];

			int win_one = 0;
			int[] p = {reel_item[0][paylines[i][0]],reel_item[1][paylines[i][1]],reel_item[2][paylines[i][2]]};
			if (p[0] == 1 && p[1] == 1 && p[2] == 1)
			{
				// Bet 3 pays 5000, bet 2 pays 2500 and any other bet 1000; MULTIPLE is not applied
				// here.
				win_one = ((bet==3)?5000:(bet==2)?2500:1000);
				win_type[i] = 1;
				payline_win[i][0] = 1;
				payline_win[i][1] = 1;
				payline_win[i][2] = 1;
			}
			else if ((p[0] == 2 || p[0] == 1) && (p[1] == 2 || p[1] == 1) && (p[2] == 2 || p[2] == 1))
			{
				// Each symbol 1 triples the pay: 2,1,2 at bet 3 pays 80*3*3 = 720.
				win_one = 80 * bet * ((p[0] == 1)?MULTIPLE:1) * ((p[1] == 1)?MULTIPLE:1) * ((p[2] == 1)?MULTIPLE:1);
				win_type[i] = 2;
				payline_win[i][0] = 1;
				payline_win[i][1] = 1;
				payline_win[i][2] = 1;
			}
			else if ((p[0] == 3 || p[0] == 1) && (p[1] == 3 || p[1] == 1) && (p[2] == 3 || p[2] == 1))
			{
				win_one = 40 * bet * ((p[0] == 1)?MULTIPLE:1) * ((p[1] == 1)?MULTIPLE:1) * ((p[2] == 1)?MULTIPLE:1);
				win_type[i] = 3;
				payline_win[i][0] = 1;
				payline_win[i][1] = 1;
				payline_win[i][2] = 1;
			}
			else if ((p[0] == 4 || p[0] == 1) && (p[1] == 4 || p[1] == 1) && (p[2] == 4 || p[2] == 1))
			{
				win_one = 25 * bet * ((p[0] == 1)?MULTIPLE:1) * ((p[1] == 1)?MULTIPLE:1) * ((p[2] == 1)?MULTIPLE:1);
				win_type[i] = 4;
				payline_win[i][0] = 1;
				payline_win[i][1] = 1;
				payline_win[i][2] = 1;
			}
			else if ((p[0] == 5 || p[0] == 1) && (p[1] == 5 || p[1] == 1) && (p[2] == 5 || p[2] == 1))
			{
				win_one = 10 * bet * ((p[0] == 1)?MULTIPLE:1) * ((p[1] == 1)?MULTIPLE:1) * ((p[2] == 1)?MULTIPLE:1);
				win_type[i] = 5;
				payline_win[i][0] = 1;
				payline_win[i][1] = 1;
				payline_win[i][2] = 1;
			}
			else if ((p[0] == 5 || p[0] == 4 || p[0] == 3 || p[0] == 1) 
			         && (p[1] == 5 || p[1] == 4 || p[1] == 3 || p[1] == 1) 
			         && (p[2] == 5 || p[2] == 4 || p[2] == 3 || p[2] == 1))
			{
				// Catches any mix of 3, 4, 5 and 1 that failed the single-symbol checks above;
				// 3,4,5 at bet 2 pays 5*2 = 10.
				win_one = 5 * bet * ((p[0] == 1)?MULTIPLE:1) * ((p[1] == 1)?MULTIPLE:1) * ((p[2] == 1)?MULTIPLE:1);
				win_type[i] = 7;
				payline_win[i][0] = 1;
				payline_win[i][1] = 1;
				payline_win[i][2] = 1;
			}
			else if ((p[0] == 6 || p[0] == 1) && (p[1] == 6 || p[1] == 1) && (p[2] == 6 || p[2] == 1))
			{
				// Every 6 on the line adds to evidences, which startSpin and stopSpin compare with
				// 18.
				if (p[0] == 6) evidences++;
				if (p[1] == 6) evidences++;
				if (p[2] == 6) evidences++;
				
				win_one = 10 * bet * ((p[0] == 1)?MULTIPLE:1) * ((p[1] == 1)?MULTIPLE:1) * ((p[2] == 1)?MULTIPLE:1);
				win_type[i] = 6;
				payline_win[i][0] = 1;
				payline_win[i][1] = 1;
				payline_win[i][2] = 1;
			}
			else if (p[0] == 6 || p[1] == 6 || p[2] == 6)
			{
				if (p[0] == 6) evidences++;
				if (p[1] == 6) evidences++;
				if (p[2] == 6) evidences++;
				
				// Only the 6 and 1 cells are marked, so a line of 6,1,0 lights the first two
				// reels.
				payline_win[i][0] = ((p[0] == 6 || p[0] == 1)?1:0);
				payline_win[i][1] = ((p[1] == 6 || p[1] == 1)?1:0);
				payline_win[i][2] = ((p[2] == 6 || p[2] == 1)?1:0);

				int items = ((p[0] == 6)?1:0) + ((p[1] == 6)?1:0) + ((p[2] == 6)?1:0);
				// Two sixes pay 5*bet and one pays 2*bet, times MULTIPLE for each 1; for 6,1,0 at
				// bet 1 items is 1 and the pay is 2*1*3 = 6, with win_type 9.
				win_one = ((items==2)?5:2) * bet * ((p[0] == 1)?MULTIPLE:1) * ((p[1] == 1)?MULTIPLE:1) * ((p[2] == 1)?MULTIPLE:1);
				win_type[i] = ((items==2)?8:9);
			}
			else win_type[i] = 100;

			// A line that matches nothing, such as 1,2,3, keeps win_one at 0 and gets win_type
			// 100.
			win += win_one;
		}

		// Also adds to the field win, which startSpin then resets and recomputes from machine_win.
		this.win += win;
		return win;
	}

	/// <summary>
	/// Starts every reel, each column 0.2 s after the previous one, and marks all reels and
	/// machines as moving. Only the first reel of each machine gets its stop order here, after 20
	/// to 29 steps of 0.03 s; later reels are stopped from onReelBroke, so the machines finish at
	/// different times.
	/// </summary>
	private void spinReels()
	{
		if (isSound)
		{
			// A random loop clip is chosen each spin, and nothing plays while sound is off.
			reelSource.clip = reelSound[UnityEngine.Random.Range(0,reelSound.Length)];
			reelSource.Play();
		}
		for (int m = 0; m < MACHINE; m++)
		{
			for (int c = 0; c < REEL_COUNT; c++)
			{
				GameObject reel = GameObject.Find("Reel_"+m+"_"+c);
				reel.GetComponent<Reel>().spinReel(0.2f*c);

				reel_status[m][c] = 1;
			}
			machine_status[m] = 1;
			GameObject.Find("Reel_"+m+"_0").GetComponent<Reel>().stopReel(UnityEngine.Random.Range(20,30)*0.03f,reel_index[m][0]);
		}
	}

	/// <summary>
	/// value packs three numbers: the hundreds are an extra delay in 0.03 s steps, the tens the
	/// machine and the units the reel. For 241 the gap is 2, the machine 4 and the reel 1, so reel
	/// 2 of machine 4 is told to stop after (delay+2)*0.03 s. A report from reel 2 triggers
	/// nothing, which ends the chain.
	/// </summary>
	private void onReelBroke(int value)
	{
		int gap = value/100;
		int machine = (value-gap*100)/10;
		int tag = value % 10;
		
		if (tag < 2)
		{
			int delay = UnityEngine.Random.Range(5,8);
			
			// When the first two centre symbols are both 1, the last reel waits a further 20 to 29
			// steps, drawing out a possible triple 1.
			if (tag == 1 && reel_item[machine][0][paylines[0][0]] == 1 && reel_item[machine][1][paylines[0][1]] == 1)
			{
				delay += UnityEngine.Random.Range(20,30);
			}
			
			GameObject.Find("Reel_"+machine+"_"+(tag+1)).GetComponent<Reel>().stopReel((delay+gap)*0.03f,reel_index[machine][tag+1]); // stop next reel
		}
	}

	/// <summary>
	/// value packs the machine in the tens and the reel in the units, so 52 is reel 2 of machine 5.
	/// Clearing that reel's flag and taking the maxima finds the last reel of a machine and then
	/// the last machine; only then is the loop sound stopped and stopSpin run, once per spin.
	/// </summary>
	private void onReelStopped(int value)
	{
		playSound(stopSound);

		int machine = value/10;
		int reel = value % 10;
		
		reel_status[machine][reel] = 0;

		int status = Mathf.Max(reel_status[machine]);
		if (status == 0) // stop all reels in a machine
		{
			machine_status[machine] = 0;

			int statusAll = Mathf.Max(machine_status);
			if (statusAll == 0)
			{
				// stop reelSpin sound
				if (isSound) reelSource.Stop();

				stopSpin();
			}
		}

	}

	/// <summary>
	/// Walks the reels of one machine from tag upward: a reel with a nonzero reel_adjust gets
	/// startAdjust, and the walk resumes from onReelAdjusted, while a reel with zero waits 0.1 s
	/// and moves on. After the last reel it calls stopSpin.
	/// </summary>
	IEnumerator adjustReel(int machine,int tag)
	{
		if (tag < REEL_COUNT)
		{
			if (reel_adjust[machine][tag] < 0)
			{
				playSound(adjustSound);
				GameObject.Find("Reel_"+machine+"_"+tag).GetComponent<Reel>().startAdjust(reel_adjust[machine][tag]);
			}
			else if (reel_adjust[machine][tag] > 0)
			{
				playSound(adjustSound);
				GameObject.Find("Reel_"+machine+"_"+tag).GetComponent<Reel>().startAdjust(reel_adjust[machine][tag]);
			}
			else
			{
				yield return new WaitForSeconds(0.1f);
				StartCoroutine(adjustReel(machine,tag+1));
			}
		}
		else
		{
			// All reels are adjusted
			stopSpin();
		}
	}

	/// <summary>
	/// value packs the machine and reel as in onReelStopped; adjustReel continues with the next
	/// reel.
	/// </summary>
	private void onReelAdjusted(int value)
	{
		int machine = value/10;
		int tag = value % 10;

		StartCoroutine(adjustReel(machine,tag+1));
	}

	/// <summary>
	/// Pays out through updateResult, then either releases the spin lock at once after a loss or
	/// starts the win effects and leaves isSpinning set until onNumberAnimationEnded clears it. The
	/// banner is chosen by priority: all 18 evidences, then the largest identical group, then the
	/// lowest win_type over all machines if it is 1, 2 or 3 to 5; when the lowest type is above 5,
	/// no banner shows.
	/// </summary>
	void stopSpin()
	{
		// play sound
		if (win > 0) playSound(winSound,0.3f);
		else playSound(loseSound);

		updateResult();

		if (win == 0)
		{
			isSpinning = false;
		}
		else
		{
			isRunLineEffect = true;
			
			int minWinType = 100;
			for (int m = 0; m < MACHINE; m++)
			{
				// Mathf.Min over a machine's win types is below 100 only when one of its lines
				// scored; such machines get the repeating line effect and a lit cover.
				if (Mathf.Min(win_type[m]) < 100)
				{
					StartCoroutine(runLineEffect(m,0));
					GameObject.Find("MachineCover_"+m).GetComponent<Effect>().runEffect("Images/machine_cover_on");
				}
				minWinType = Mathf.Min(minWinType,Mathf.Min(win_type[m]));
			}

			if (evidences >= 18)
			{
				show = new GameObject();
				show.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/txt_full");
				show.GetComponent<Image>().SetNativeSize();
				show.transform.SetParent(gameView.transform, false);
				// The banner starts at scale zero; Update grows and shrinks it over two seconds
				// and then destroys it.
				show.transform.localScale = Vector3.zero;
				timerEffect = 0f;
				isRunEffect = true;
			}
			else if (identicals.Count > 0)
			{
				string sprite = string.Empty;
				int longest = 0;
				for (int i = 0; i < identicals.Count; i++)
				{
					// Groups shorter than the longest seen so far are skipped, so the sprite
					// follows the longest group and, on a tie, the later one.
					if (identicals[i].Length < longest) continue;
					longest = identicals[i].Length;
					if (identicals[i].Length == 6)
					{
						sprite = "Images/txt_sextuplets";
					}
					else if (identicals[i].Length == 5)
					{
						sprite = "Images/txt_quintuplets";
					}
					else if (identicals[i].Length == 4)
					{
						sprite = "Images/txt_quadruplets";
					}
					else if (identicals[i].Length == 3)
					{
						sprite = "Images/txt_triplets";
					}
					else
					{
						sprite = "Images/txt_twins";
					}
				}

				show = new GameObject();
				show.AddComponent<Image>().sprite = Resources.Load<Sprite>(sprite);
				show.GetComponent<Image>().SetNativeSize();
				show.transform.SetParent(gameView.transform, false);
				show.transform.localScale = Vector3.zero;
				timerEffect = 0f;
				isRunEffect = true;
			}
			else if (minWinType == 1)
			{
				show = new GameObject();
				show.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/txt_super");
				show.GetComponent<Image>().SetNativeSize();
				show.transform.SetParent(gameView.transform, false);
				show.transform.localScale = Vector3.zero;
				timerEffect = 0f;
				isRunEffect = true;
			}
			else if (minWinType == 2)
			{
				show = new GameObject();
				show.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/txt_triple");
				show.GetComponent<Image>().SetNativeSize();
				show.transform.SetParent(gameView.transform, false);
				show.transform.localScale = Vector3.zero;
				timerEffect = 0f;
				isRunEffect = true;
			}
			else if (minWinType == 3 || minWinType == 4 || minWinType == 5)
			{
				show = new GameObject();
				show.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/txt_awesome");
				show.GetComponent<Image>().SetNativeSize();
				show.transform.SetParent(gameView.transform, false);
				show.transform.localScale = Vector3.zero;
				timerEffect = 0f;
				isRunEffect = true;
			}
		}
	}

	/// <summary>
	/// Repeats for one machine while isRunLineEffect stays true, lighting the winning reels of one
	/// payline every 0.5 s and then moving to the next payline modulo PAYLINES; with a single
	/// payline it replays payline 0. onNumberAnimationEnded ends the loop by clearing the flag.
	/// </summary>
	IEnumerator runLineEffect(int machine,int payline)
	{
		if (!isRunLineEffect) yield break;

		if (payline_win[machine][payline][0] > 0 || payline_win[machine][payline][1] > 0 || payline_win[machine][payline][2] > 0)
		{
			for (int i = 0; i < REEL_COUNT; i++)
			{
				if (payline_win[machine][payline][i] > 0)
				{
					// Passes the payline's row minus one, which is 0 for the centre row.
					GameObject.Find("Reel_"+machine+"_"+i).GetComponent<Reel>().runEffect(paylines[payline][i]-1);
				}
			}
			yield return new WaitForSeconds(0.5f);
			StartCoroutine(runLineEffect(machine,(payline+1)%PAYLINES));
		}
		else
		{
			StartCoroutine(runLineEffect(machine,(payline+1)%PAYLINES));
		}
	}

	/// <summary>
	/// Acts only while a spin is still locked, which after stopSpin means a winning spin; it
	/// releases the lock, stops the line effects and may ask for a review.
	/// </summary>
	void onNumberAnimationEnded()
	{
		if (isSpinning)
		{
			isSpinning = false;
			isRunLineEffect = false;

			int r = UnityEngine.Random.Range(0,100);
			// 5% chance per spin, or 10% when win is at least 50, and only after 30 stored spins
			// while no review has been accepted.
			if (r < 5 || (r < 10 && win >= 50))
			{
				if (!isReview && spin_count > 30)
				{
					Utilities.PopupAlert("Review","Are your enjoying 'Crime Scene Slots'? Please rate and review 'Crime Scene Slots'!","Later","Review","Review");
				}
			}
		}
	}

	/// <summary>
	/// Adds win to credit, refreshes the readouts, saves the state and reports the leaderboard
	/// score and achievements. Reel positions are saved as each index minus reel_adjust, in the
	/// "a|b|c" form that Start reads. WinAll adds up every win and is the score sent to the
	/// leaderboard.
	/// </summary>
	void updateResult()
	{
		// update credit
		credit += win;
		creditNumber.GetComponent<Number>().SetNumberWithAnimation(credit);
		winNumber.GetComponent<Text>().text = string.Format("{0:#,###0}",win);

		// saving
		SecurityPlayerPrefs.SetInt("Credit",credit);
		SecurityPlayerPrefs.SetInt("Bet",bet);
		// Running totals are read, increased and written back; the SpinCount saved here is what
		// startSpin reads for the lucky streak and the review prompt.
		SecurityPlayerPrefs.SetInt("WinAll", SecurityPlayerPrefs.GetInt("WinAll",0)+win);
		SecurityPlayerPrefs.SetInt("SpinCount",SecurityPlayerPrefs.GetInt("SpinCount",0)+1);
		for (int m = 0; m < MACHINE; m++)
		{
			SecurityPlayerPrefs.SetString("Reel"+(m+1),""+(reel_index[m][0]-reel_adjust[m][0])+"|"+(reel_index[m][1]-reel_adjust[m][1])+"|"+(reel_index[m][2]-reel_adjust[m][2]));
		}

		#region Achievement Report

		int totalWinningScore = SecurityPlayerPrefs.GetInt("WinAll",win);
		if (win > 0)
		{
			Social.ReportScore(totalWinningScore,GPGames.leaderboard_total_wins,delegate(bool success)
			                   {
				if(success)
				{
					Debug.Log("ReporotScore: Success");
				}
				else
				{
					Debug.Log("ReporotScore: Fail");
				}
			});
			
			for (int m = 0; m < MACHINE; m++)
			{
				for (int i = 0; i < win_type[m].Length; i++)
				{
					// Types 1 to 5 are the symbol triples and map to achievementID[type-1]; higher
					// types, 100 included, are skipped.
					if (win_type[m][i] <= achievementID.Length)
					{
						Social.ReportProgress(achievementID[win_type[m][i]-1], 100, delegate (bool success) {});
					}
				}
			}
		}

		// Each group reports one achievement for its size, capped at MACHINE; a group of 4 reports
		// achievementXID[2].
		for (int i = 0; i < identicals.Count; i++)
		{
			if (identicals[i].Length >= MACHINE)
			{
				Social.ReportProgress(achievementXID[MACHINE-2], 100, delegate (bool success) {});
			}
			else if (identicals[i].Length >= 5)
			{
				Social.ReportProgress(achievementXID[5-2], 100, delegate (bool success) {});
			}
			else if (identicals[i].Length >= 4)
			{
				Social.ReportProgress(achievementXID[4-2], 100, delegate (bool success) {});
			}
			else if (identicals[i].Length >= 3)
			{
				Social.ReportProgress(achievementXID[3-2], 100, delegate (bool success) {});
			}
			else if (identicals[i].Length >= 2)
			{
				Social.ReportProgress(achievementXID[2-2], 100, delegate (bool success) {});
			}
		}

		// Only the highest evidence threshold reached is reported.
		if (evidences >= 18)
		{
			Social.ReportProgress(achievement_evidence_ID[0], 100, delegate (bool success) {});
		}
		else if (evidences >= 12)
		{
			Social.ReportProgress(achievement_evidence_ID[1], 100, delegate (bool success) {});
		}
		else if (evidences >= 6)
		{
			Social.ReportProgress(achievement_evidence_ID[2], 100, delegate (bool success) {});
		}

		#endregion
	}

	// Max bet button
	void onMaxBet()
	{
		// Sets the bet to MAXBET, or to credit if that is smaller, and spins at once; with no
		// credit the free-credits popup opens instead. With 10 credits the bet becomes 3, but
		// startSpin still needs 18 and opens the popup.
		if (isSpinning) { return; }

		playSound(buttonSound);

		if (credit <= 0)
		{
			if (!isFreeView) onFreeCredits();
			return;
		}
		bet = Mathf.Min(MAXBET,credit);
		betNumber.GetComponent<Text>().text = string.Empty+bet;

		// spin reel
		startSpin();
	}

	// 1 Bet button
	void onBetOne()
	{
		if (isSpinning) { return; }

		playSound(buttonSound);

		// Cycles 1, 2, 3, 1: at bet 3, 3%3+1 = 1.
		bet = 1+(bet%MAXBET);
		betNumber.GetComponent<Text>().text = string.Empty+bet;
	}

	/// <summary>
	/// Flashes the paylines one machine at a time: the first lines images turn opaque and move to
	/// the front, the rest dim to 30% alpha, and after 0.3 s the lit ones dim again before the next
	/// machine.
	/// </summary>
	IEnumerator highlightLine(int lines)
	{
		for (int m = 0; m < MACHINE; m++)
		{
			for (int i = 0; i < lines; i++)
			{
				((GameObject)paylineImages[m][i]).GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
				((GameObject)paylineImages[m][i]).transform.SetAsLastSibling();
			}
			for (int i = lines; i < paylineImages[m].Count; i++)
			{
				((GameObject)paylineImages[m][i]).GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.3f);
			}
		
			yield return new WaitForSeconds(0.3f);

			for (int i = 0; i < lines; i++)
			{
				((GameObject)paylineImages[m][i]).GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.3f);
			}
		}
	}

	/// <summary>
	/// Toggles the paytable image and swaps the arrow sprite to match; ignored during a spin.
	/// </summary>
	void onMore()
	{
		if (isSpinning) { return; }

		playSound(buttonSound);

		if (payTable.GetComponent<Image>().enabled)
		{
			// sprite down
			payTable.GetComponent<Image>().enabled = false;
			GameObject.Find("UpDown").GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_down");
		}
		else
		{
			// sprite up
			payTable.GetComponent<Image>().enabled = true;
			GameObject.Find("UpDown").GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_up");
		}
	}

	void onCompany()
	{
		playSound(buttonSound);
		Application.OpenURL(DEVELOPER_URL_ANDROID);
	}

	void onNoAd()
	{
		playSound(buttonSound);

		Debug.Log("onNoAD");
	}

	// callback - pop-up message result
	public void ResultBuyItem(string strResult)
	{
		// Any result other than the two failure strings counts as a purchase and sets and saves
		// isNoAD.
		if (strResult.Equals("faileIAP")) { Debug.Log("IAP failed."); }
		else if (strResult.Equals("cancelIAP")) { Debug.Log("IAP cancled."); } 
		else 
		{
			isNoAD = true;
			SecurityPlayerPrefs.SetString("isNoAD",isNoAD.ToString());
		}
	}

	void onRestore()
	{
		playSound(buttonSound);
	}

	public void ResultRestoreItem(string strRestoreItemId) 
	{
		// Only the one product identifier in this comparison sets the ad-free flag; any other is
		// logged as a failed restore.
		if (strRestoreItemId == "com.midalio.crimescene.iap.noad") 
		{
			Debug.Log("Restore completed.");
			isNoAD = true;
			SecurityPlayerPrefs.SetString("isNoAD",isNoAD.ToString());
		}
		else
		{
			Debug.Log("Restore failed.");
		}
	}

	IEnumerator wwwBannerInfo()
	{
		// Requests banner info for this platform and language code; the reply is expected as
		// "imageURL|link".
		string url = CROSS_URL + "&platform=" + (Application.platform == RuntimePlatform.IPhonePlayer?"ios":"android")  + "&lang=" + Language();
		WWW www = new WWW(url);
		yield return www;

		string bannerInfo =  www.text;
		string[] bannerInfoArray = bannerInfo.Split('|');
		// The reply needs at least two fields and a non-empty image URL; anything else, including
		// the text of a failed request, shows nothing.
		if (bannerInfoArray.Length >= 2 && bannerInfoArray[0].Length > 0)
		{
			string imageURL = bannerInfoArray[0];
			bannerLink = bannerInfoArray[1];

			string[] urlArray = imageURL.Split('/');
			// The last path segment names the cache file, so an image already downloaded is loaded
			// from disk instead of being fetched again.
			string fileName = urlArray[urlArray.Length - 1];
			string filePath = bannerCachePath(fileName);

			if (filePath != null && File.Exists(filePath))
			{
				byte[] fileData = File.ReadAllBytes(filePath);
				// The 2x2 size is only a starting size; LoadImage resizes the texture to the image
				// in the file.
				Texture2D texture = new Texture2D (2, 2, TextureFormat.RGB24, false);
				texture.LoadImage(fileData);

				// isBanner keeps a second banner from stacking on one already shown.
				if (!isBanner) showBanner(texture);
			}
			else
			{
				StartCoroutine(wwwBannerImage(imageURL));
			}
		}
	}

	IEnumerator wwwBannerImage(string imageUrl)
	{
		WWW www = new WWW(imageUrl);
		yield return www;
		// After a download error nothing is cached or shown.
		if (!string.IsNullOrEmpty(www.error)) yield break;
		Texture2D texture = www.texture;

		string[] urlArray = imageUrl.Split('/');
		string fileName = urlArray[urlArray.Length - 1];
		string filePath = bannerCachePath(fileName);
		// When bannerCachePath rejects the name, caching is skipped but the banner still shows.
		if (filePath != null)
		{
			// The encoding follows the last three characters of the name: .png is saved as PNG and
			// anything else, such as .jpeg, as JPG.
			string suffix = fileName.Substring(fileName.Length-3).ToLower();
			byte[] bytes =  suffix.Equals("png")?texture.EncodeToPNG():texture.EncodeToJPG();
			File.WriteAllBytes(filePath, bytes);
		}

		if (!isBanner) showBanner(texture);
	}

	/// <summary>
	/// Returns the cache-directory path for a downloaded file name, or null when the name is empty,
	/// is . or .., contains directory parts, resolves to a parent other than the cache directory,
	/// or makes a Path call throw ArgumentException.
	/// </summary>
	private string bannerCachePath(string fileName)
	{
		try
		{
			if (string.IsNullOrEmpty(fileName) || fileName == "." || fileName == ".." || fileName != Path.GetFileName(fileName)) return null;
			// Trailing separators are trimmed because GetDirectoryName returns a path without one,
			// and the comparison below must match exactly.
			string basePath = Path.GetFullPath(Application.temporaryCachePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			string fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));
			if (!string.Equals(Path.GetDirectoryName(fullPath), basePath)) return null;
		}
		catch (ArgumentException)
		{
			return null;
		}
		return Application.temporaryCachePath + "/" + fileName;
	}

	/// <summary>
	/// Shows the downloaded image as a clickable banner over a dim backdrop in BannerView, scaled
	/// down to fit with a 10% margin and with a close button on its top-right corner. The time it
	/// was shown is saved, and OnApplicationPause waits four hours from that time before fetching
	/// again.
	/// </summary>
	void showBanner(Texture2D texture)
	{
		isBanner = true;

		// Background
		GameObject blackScreen = new GameObject("BlackScreen");
		blackScreen.AddComponent<Image>().color = new Color(0.0f,0.0f,0.0f,0.3f);
		blackScreen.GetComponent<RectTransform>().offsetMin = new Vector2(-W_WIDTH/2, -W_HEIGHT/2);
		blackScreen.GetComponent<RectTransform>().offsetMax = new Vector2(W_WIDTH/2, W_HEIGHT/2);
		blackScreen.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
		blackScreen.transform.SetParent(bannerView.transform, false);
		
		// banner
		GameObject btnBanner = new GameObject("Banner");
		Button btnBgBanner = btnBanner.AddComponent<Button>();
		Image imgBtnBanner = btnBanner.AddComponent<Image>();
		imgBtnBanner.sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height),new Vector3(0.5f,0.5f));
		imgBtnBanner.SetNativeSize();
		btnBgBanner.image = imgBtnBanner;
		btnBanner.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
		btnBanner.transform.SetParent(bannerView.transform, false);
		// button listener
		btnBgBanner.onClick.AddListener(onBannerClick);
		
		// For a 1200x800 image on a 639x1136 world, max(1320/639, 880/1136) = 2.066, so the scale
		// is 0.484.
		if (texture.width*1.1f > W_WIDTH || texture.height*1.1f > W_HEIGHT)
		{
			float scale = 1/Mathf.Max(texture.width*1.1f/W_WIDTH,texture.height*1.1f/W_HEIGHT);
			btnBanner.transform.localScale = new Vector3(scale,scale,1f);
		}

		// close button
		GameObject closeButton = new GameObject("BannerClose");
		Button closeButtonBg = closeButton.AddComponent<Button>();
		Image closeButtonImg = closeButton.AddComponent<Image>();
		closeButtonImg.sprite = Resources.Load<Sprite>("Images/bt_close");
		closeButtonImg.SetNativeSize();
		closeButtonBg.image = closeButtonImg;
		// Uses the unscaled texture size in the banner's own space, so the button stays on the
		// corner after the parent is scaled.
		closeButton.transform.localPosition = new Vector3(texture.width/2-10,texture.height/2-10,0.0f);
		closeButton.transform.SetParent(btnBanner.transform, false);
		// button listener
		closeButtonBg.onClick.AddListener(closeBanner);

		SecurityPlayerPrefs.SetString("banner",System.DateTime.UtcNow.ToString());
	}

	void closeBanner()
	{
		// Finds the overlay pieces by name; destroying Banner also removes the close button under
		// it, and clearing isBanner lets the next banner show.
		playSound(buttonSound);

		GameObject blackScreen = GameObject.Find("BlackScreen"); // Image as parent
		Destroy(blackScreen);
		GameObject btnBanner = GameObject.Find("Banner"); // Button as child
		Destroy(btnBanner);
		
		isBanner = false;
	}

	void onBannerClick()
	{
		// Opens the link and then closes the banner.
		Application.OpenURL(bannerLink);
		closeBanner();
	}
	
	/// <summary>
	/// Plays nothing while sound is off. A delayed sound replaces audioSource.clip and uses
	/// PlayDelayed, so only one delayed sound can be pending; an immediate one uses PlayOneShot
	/// with the given volume and does not cut the delayed clip.
	/// </summary>
	void playSound(AudioClip clip,float volume = 1.0f,float delay = 0.0f)
	{
		if (isSound)
		{
			if (delay > 0.0f)
			{
				audioSource.clip = clip;
				audioSource.PlayDelayed(delay);
			}
			else
			{
				audioSource.PlayOneShot(clip,volume);
			}
		}
	}

	void ResultConfirmView(string strResult)
	{
		// The Review answer is saved, which stops the prompt in onNumberAnimationEnded from
		// appearing again, and then the review page opens.
		if (strResult.Equals("Review")) { isReview = true; SecurityPlayerPrefs.SetString("isReview",isReview.ToString()); onReview(); }
	}

	void onFreeCredits()
	{
		// Refreshes the popup's credit readout, moves the free-credits view to the origin and,
		// unless ads are removed, shows an interstitial from the ads component on this object.
		// startSpin and onMaxBet also open this popup when credit runs short.
		Debug.Log("onFreeCredits");

		playSound(buttonSound);

		// update credit
		creditNumber_free.GetComponent<Number>().SetNumber(credit);

		isFreeView = true;
		freeView.transform.localPosition = Vector3.zero;
		
		if (!isNoAD)
		{
			// GetComponent returns null when no such component is attached, so this branch needs
			// that component on the same object.
			GoogleMobileAdsScript ads = gameObject.GetComponent<GoogleMobileAdsScript>();
			if (ads.isActiveAndEnabled) ads.ShowInterstitial();
		}
	}

	void closeFreeCredits()
	{
		playSound(buttonSound);

		// Moves the view back off screen to the left, where initFreeView first placed it.
		isFreeView = false;
		freeView.transform.localPosition = new Vector3(-W_WIDTH,0.0f);
	}

	void onSetting()
	{
		Debug.Log("onSetting");

		playSound(buttonSound);

		// Same pattern as onFreeCredits for the info view, which hides to the right.
		isInfoView = true;
		infoView.transform.localPosition = Vector3.zero;
		
		if (!isNoAD)
		{
			GoogleMobileAdsScript ads = gameObject.GetComponent<GoogleMobileAdsScript>();
			if (ads.isActiveAndEnabled) ads.ShowInterstitial();
		}
	}

	void closeSetting()
	{
		playSound(buttonSound);

		isInfoView = false;
		infoView.transform.localPosition = new Vector3(W_WIDTH,0.0f);
	}

	void showAlert(string title, string body, string[] button)
	{
	}
	
	void closeAlert()
	{
	}

	/// <summary>
	/// Pays only while isHourly is set: the next time becomes four hours from now, credit rises by
	/// HOURLY_REWARD and is saved, both readouts refresh, and the button returns to countdown mode
	/// until updateTimer enables it again.
	/// </summary>
	void getHourly()
	{
		if (isHourly)
		{
			// The credit sound is delayed by 0.1 s through PlayDelayed, while the button sound
			// plays at once.
			playSound(creditSound,1.0f,0.1f);
			playSound(buttonSound);

			hourly = System.DateTime.UtcNow.AddHours(4);
			SecurityPlayerPrefs.SetString("hourly",hourly.ToString());
			
			credit += HOURLY_REWARD;
			creditNumber.GetComponent<Number>().SetNumber(credit);
			creditNumber_free.GetComponent<Number>().SetNumber(credit);
			SecurityPlayerPrefs.SetInt("Credit",credit);
			
			isHourly = false;
			hourlyText.enabled = true;
			hourlyGetText.enabled = false;
			GameObject.Find("HourlyObject").GetComponent<Button>().interactable = false;

			updateTimer();
		}
	}

	/// <summary>
	/// Same as getHourly, but the next time is one day away and DAILY_REWARD is added.
	/// </summary>
	void getDaily()
	{
		if (isDaily)
		{
			playSound(creditSound,1.0f,0.1f);
			playSound(buttonSound);

			// Update next time
			daily = System.DateTime.UtcNow.AddDays(1);
			SecurityPlayerPrefs.SetString("daily",daily.ToString());

			// Update credit
			credit += DAILY_REWARD;
			creditNumber.GetComponent<Number>().SetNumber(credit);
			creditNumber_free.GetComponent<Number>().SetNumber(credit);
			SecurityPlayerPrefs.SetInt("Credit",credit);

			isDaily = false;
			dailyText.enabled = true;
			dailyGetText.enabled = false;
			GameObject.Find("DailyObject").GetComponent<Button>().interactable = false;

			updateTimer();
		}
	}

	/// <summary>
	/// Reached from HandleShowResult when a rewarded video finishes; the next ad opens five minutes
	/// later.
	/// </summary>
	void getAdReward()
	{
		if (isAdTimed)
		{
			playSound(creditSound,1.0f,0.1f);

			// Update next time
			ad = System.DateTime.UtcNow.AddMinutes(5);
			SecurityPlayerPrefs.SetString("ad",ad.ToString());
			
			// Update credit
			credit += AD_REWARD;
			creditNumber.GetComponent<Number>().SetNumber(credit);
			creditNumber_free.GetComponent<Number>().SetNumber(credit);
			SecurityPlayerPrefs.SetInt("Credit",credit);
			
			isAdTimed = false;
			adText.enabled = true;
			adWatchText.enabled = false;
			GameObject.Find("RewardAds").GetComponent<Button>().interactable = false;

			updateTimer();
		}
	}

	/// <summary>
	/// Does nothing when the rewardedVideo placement is not ready; the reward comes only through
	/// HandleShowResult.
	/// </summary>
	void onRewardAds()
	{
		playSound(buttonSound);

		if (Advertisement.IsReady("rewardedVideo"))
		{
			Debug.Log("Advertisement.IsReady");
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}

	/// <summary>
	/// Only Finished grants credit; skipped and failed ads are just logged.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			getAdReward();
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

	/// <summary>
	/// Starts authentication if the user is not signed in, then opens the total-wins leaderboard UI
	/// through the Play Games platform; updateResult reports scores to the same leaderboard.
	/// </summary>
	void onLeaderBoard()
	{
		Debug.Log("onLeaderBoard");

		playSound(buttonSound);

		if (!Social.localUser.authenticated) 
		{
			Social.localUser.Authenticate(HandleAuthenticated);
		}
		PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGames.leaderboard_total_wins);
	}

	void onAchievement()
	{
		Debug.Log("onAchievement");

		playSound(buttonSound);

		if (!Social.localUser.authenticated) 
		{
			Social.localUser.Authenticate(HandleAuthenticated);
		}
		Social.ShowAchievementsUI();
	}

	/// <summary>
	/// Opens REVIEW_URL_ANDROID.
	/// </summary>
	void onReview()
	{
		playSound(buttonSound);

		Application.OpenURL(REVIEW_URL_ANDROID);
	}

	/// <summary>
	/// Flips and saves the sound flag, swaps the sprites of the two sound buttons found by name,
	/// and resumes the reel loop only while some machine is still spinning.
	/// </summary>
	void onChangeSoundSetting()
	{
		isSound = !isSound;
		
		GameObject btn = GameObject.Find("soundButton");
		btn.GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/Main/bt_sound_"+(isSound?"on":"off"));
		
		btn = GameObject.Find("soundButton_inner");
		btn.GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/Main/bt_sound_"+(isSound?"on":"off"));
		
		SecurityPlayerPrefs.SetString ("isSound", isSound.ToString ());
		
		playSound(buttonSound);

		if (isSound && Mathf.Max(machine_status) > 0) reelSource.Play();
		else reelSource.Stop();
	}

	/// <summary>
	/// Refreshes the countdown of each reward that is not yet available. When a time has passed, it
	/// shows the title, enables the button, resumes the free-button blink and sets the flag; from
	/// then on that reward is not refreshed until it is collected. It also stamps ticks, which
	/// Update uses to limit calls.
	/// </summary>
	private void updateTimer()
	{
		ticks = System.DateTime.UtcNow.Ticks;

		// hourly
		if (!isHourly)
		{
			if (hourly.Ticks-ticks < 0)
			{
				hourlyText.enabled = false;
				hourlyGetText.enabled = true;
				isHourly = true;
				GameObject.Find("HourlyObject").GetComponent<Button>().interactable = true;
				freeCredit.GetComponent<Blink>().resumeBlink();
			}
			else
			{
				TimeSpan sp = new TimeSpan(hourly.Ticks-ticks);
				// hh:mm:ss from the span text, as in initFreeView.
				hourlyText.text = sp.ToString().Substring(0,8);
			}
		}

		// daily
		if (!isDaily)
		{
			if (daily.Ticks-ticks < 0)
			{
				dailyText.enabled = false;
				dailyGetText.enabled = true;
				isDaily = true;
				GameObject.Find("DailyObject").GetComponent<Button>().interactable = true;
				freeCredit.GetComponent<Blink>().resumeBlink();
			}
			else
			{
				TimeSpan sp = new TimeSpan(daily.Ticks-ticks);
				dailyText.text = sp.ToString().Substring(0,8);
			}
		}

		if (!isAdTimed)
		{
			if (ad.Ticks-ticks < 0)
			{
				adText.enabled = false;
				adWatchText.enabled = true;
				GameObject.Find("RewardAds").GetComponent<Button>().interactable = true;
				freeCredit.GetComponent<Blink>().resumeBlink();
				isAdTimed = true;
			}
			else
			{
				TimeSpan sp = new TimeSpan(ad.Ticks-ticks);
				// mm:ss, so 00:03:10.2 shows as 03:10.
				adText.text = "Next ad in "+sp.ToString().Substring(3,5);
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Countdowns are refreshed only when some reward is still pending and the current whole
		// second differs from the one at the last refresh.
		if ((!isHourly || !isDaily || !isAdTimed) && ticks/TimeSpan.TicksPerSecond < System.DateTime.UtcNow.Ticks/TimeSpan.TicksPerSecond)
		{
			updateTimer();
		}

		// While every reward is still counting down, the free button stops blinking; updateTimer
		// resumes the blink when one becomes ready.
		if (!isHourly && !isDaily && !isAdTimed)
		{
			freeCredit.GetComponent<Blink>().pauseBlink();
		}

		// handle jackpot effect
		if (isRunEffect)
		{
			// timerEffect grows by frame time, and scale = min(1, 2*(1-|t-1|)) gives 0.5 at
			// t=0.25, 1 from t=0.5 to 1.5 and 0.5 at t=1.75; once t is above 2 the banner is
			// destroyed.
			if (timerEffect > 2.0f)
			{
				DestroyImmediate(show);
				isRunEffect = false;
			}
			else
			{
				timerEffect += Time.deltaTime;

				float scale = Mathf.Min(1.0f,2.0f*(1-Mathf.Abs(timerEffect-1.0f)));
				show.transform.localScale = Vector3.one * scale;
			}
		}
	}

	/// <summary>
	/// On pause, schedules local notifications: ids 1 and 2 for the hourly and daily rewards if
	/// they lie in the future, ids 3 to 8 as fixed reminders, and the event-list ids for coming
	/// dates. On resume it cancels only ids 1 and 2 and fetches a new banner if the last banner
	/// time is over four hours old.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		#region Local Notification
		
		//----------------------------------
		// 1. comeback - hourly/daily
		//----------------------------------
		if (paused)
		{
			if (hourly > System.DateTime.UtcNow)
			{
				int notificationID = 1;
				// Delay in seconds until the reward time; both sides are UTC, so the difference
				// needs no time-zone change.
				TimeSpan sp = hourly-System.DateTime.UtcNow;
				Utilities.SendNotification(notificationID,(long)sp.TotalSeconds,PROJECT_NAME,"Wow! Free Credits are now available on "+PROJECT_NAME+"!");
			}
			
			if (daily > System.DateTime.UtcNow)
			{
				int notificationID = 2;
				TimeSpan sp = daily-System.DateTime.UtcNow;
				Utilities.SendNotification(notificationID,(long)sp.TotalSeconds,PROJECT_NAME,"Execellent! "+DAILY_REWARD+" Free Credits are now available on "+PROJECT_NAME+"!");
			}
		}
		
		//----------------------------------
		// 2. reminders
		//----------------------------------
		if (paused)
		{
			int notificationID = 3;
			// Delays are in seconds, so 3*24*60*60 = 259200 is three days.
			Utilities.SendNotification(notificationID,3*24*60*60,PROJECT_NAME,"Come back to "+PROJECT_NAME+" and Collect all the lucky Evidences!  ");
			
			notificationID = 4;
			Utilities.SendNotification(notificationID,7*24*60*60,PROJECT_NAME,"You're missing FREE CREDITS and a chance of BIG WIN!");

			notificationID = 5;
			Utilities.SendNotification(notificationID,1350000,PROJECT_NAME,"Let's find Clues with "+PROJECT_NAME+"!!!");

			notificationID = 6;
			Utilities.SendNotification(notificationID,30*24*60*60,PROJECT_NAME,"Hey! "+PROJECT_NAME+" is waiting for your BIG WIN!!");

			notificationID = 7;
			Utilities.SendNotification(notificationID,60*24*60*60,PROJECT_NAME,"Just SPIN and get REWARDS on "+PROJECT_NAME+"!!");

			notificationID = 8;
			Utilities.SendNotification(notificationID,90*24*60*60,PROJECT_NAME,"Come & check your LEADERBOARD RANK now! FREE CREDITS are ready!");
		}
		
		//----------------------------------
		// 3. events/holidays - custome date
		//----------------------------------
		if (paused)
		{
			ArrayList list = new ArrayList();
			// Entries are "id|date|message", where xxxx is replaced by the current year.
			list.Add("101|xxxx-01-01|Lucky New Year with "+PROJECT_NAME+"!!");
			
			list.Add("102|xxxx-02-14|Happy Valentine's Day! Come back & Enjoy "+PROJECT_NAME+"!");
			list.Add("103|xxxx-03-17|Celebrate St. Patrick's Day! and Get a huge WIN on " + PROJECT_NAME + "!");
			list.Add("104|xxxx-07-04|Play " + PROJECT_NAME + " and celebrate this Independence Day!");
			list.Add("105|xxxx-10-31|" + PROJECT_NAME + " wishes scary BIG win in this Halloween!");
			list.Add("106|xxxx-12-24|Merry Christmas!! Let's make a big win with " + PROJECT_NAME + "!");
			list.Add("107|xxxx-12-25|We hope your Christmas be lucky with " + PROJECT_NAME + "!!");
			
			list.Add("164|2016-06-19|Happy Father's Day!! Your dream will come true with "+PROJECT_NAME+"!");
			list.Add("165|2016-11-24|Happy Thanksgiving! Come and play "+PROJECT_NAME+"!");
			list.Add("166|2016-11-25|Enjoy a successful Black Friday shopping with "+PROJECT_NAME+"!");
			
			list.Add("171|2017-01-28|Happy New Lunar Year with "+PROJECT_NAME+"!!");
			list.Add("172|2017-04-16|Happy Easter! Now open and play "+PROJECT_NAME+"!!");
			list.Add("174|2017-06-18|Happy Father's Day!! Your dream will come true with "+PROJECT_NAME+"!");
			list.Add("175|2017-11-23|Happy Thanksgiving! Come and play "+PROJECT_NAME+"!");
			list.Add("176|2017-11-24|Enjoy a successful Black Friday shopping with "+PROJECT_NAME+"!");
			
			list.Add("181|2018-02-16|Happy New Lunar Year with "+PROJECT_NAME+"!!");
			list.Add("182|2018-04-01|Happy Easter! Now open and play "+PROJECT_NAME+"!!");
			
			foreach (var value in  list)
			{
				string each = value.ToString();
				string[] item = each.Split('|');
				
				// Entries that do not split into exactly three fields are skipped.
				if (item.Length != 3)
				{
					continue;
				}
				
				string message = item[2];
				int id = Int32.Parse(item[0]);
				
				// if has xxxx, will replace to current year
				System.DateTime date;
				
				if (item[1].Contains("xxxx"))
				{
					// Adds a random 12 to 20 hours, so the notice falls between 12:00 and 20:00 on
					// that day.
					date = System.DateTime.Parse(item[1].Replace("xxxx",System.DateTime.Now.Year.ToString())).AddHours(UnityEngine.Random.Range(12,21));
					
					// if the date has passed this year, move it to next year
					if (date.DayOfYear < System.DateTime.Now.DayOfYear)
					{
						// An event whose day of the year has already passed this year is moved to
						// next year.
						date = date.AddYears(1);
					}
				}
				else
				{
					date = System.DateTime.Parse(item[1]).AddHours(UnityEngine.Random.Range(12,21));
					
					// Events with a fixed year that have already passed are skipped.
					if (date < System.DateTime.Now)
					{
						continue;
					}
				}
				
				// notification
				TimeSpan sp = date - System.DateTime.Now;
				// Event delays use local time, unlike the UTC reward notices above.
				Utilities.SendNotification(id,(long)sp.TotalSeconds,PROJECT_NAME,message);
			}
		}
		else
		{
			//cancel hourly/daily notifications
			Utilities.CancelNotification(1);
			Utilities.CancelNotification(2);
		}
		
		#endregion
		
		//-----------------------
		// check banner
		//-----------------------
		if (!paused)
		{
			// A missing banner time is set to now, so the first check after install waits four
			// hours before fetching.
			string bannerTime = SecurityPlayerPrefs.GetString("banner",String.Empty);
			if (bannerTime.CompareTo(String.Empty) == 0)
			{
				bannerTime = System.DateTime.UtcNow.ToString();
				SecurityPlayerPrefs.SetString("banner",bannerTime);
			}
			
			System.DateTime banner = System.DateTime.Parse(bannerTime);
			if (banner.AddHours(4).CompareTo(System.DateTime.UtcNow) < 0)
			{
				StartCoroutine(wwwBannerInfo());
			}
		}
	}

	//---------------------
	// MessageBox language
	//---------------------
	private string Language()
	{
		// Maps the device language to the code sent with the banner request; ChineseSimplified and
		// Chinese both give zh, and any language not listed gives en.
		SystemLanguage language = Application.systemLanguage;
		if (language == SystemLanguage.ChineseSimplified || language == SystemLanguage.Chinese)
		{
			return "zh";
		}
		else if (language == SystemLanguage.Korean)
		{
			return "ko";
		}
		else if (language == SystemLanguage.Japanese)
		{
			return "ja";
		}
		else if (language == SystemLanguage.ChineseTraditional)
		{
			return "tw";
		}
		else if (language == SystemLanguage.Vietnamese)
		{
			return "vi";
		}
		else if (language == SystemLanguage.Thai)
		{
			return "th";
		}
		else if (language == SystemLanguage.Indonesian)
		{
			return "id";
		}
		else if (language == SystemLanguage.Arabic)
		{
			return "ar";
		}
		else if (language == SystemLanguage.French)
		{
			return "fr";
		}
		else if (language == SystemLanguage.German)
		{
			return "de";
		}
		else if (language == SystemLanguage.Portuguese)
		{
			return "pt";
		}
		else if (language == SystemLanguage.Russian)
		{
			return "ru";
		}
		else if (language == SystemLanguage.Spanish)
		{
			return "es";
		}
		else if (language == SystemLanguage.Italian)
		{
			return "it";
		}
		else if (language == SystemLanguage.Turkish)
		{
			return "tr";
		}
		else
		{
			return "en";
		}
	}
}
