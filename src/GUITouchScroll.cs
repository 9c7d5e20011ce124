/*
 * Drives two screens from one component, chosen by scene name: a touch-scrolled list of unlocked
 * levels in the two level-select scenes, and a single-row score overlay in any other scene. Awake
 * and Start read PlayerPrefs, pick style names and layout units from the screen size, and copy the
 * level-title arrays from a sibling LevelTitles component. Update turns touches into
 * scrollPosition with a fling that decays over inertiaDuration, and DoWindow reads that state to
 * decide whether a row tap may launch a level through OpenLevel. On the score overlay the first
 * detailed row computes and stores the run's points, then CalculateScore starts the ShowScore
 * counting state machine and ProcessGameCenter reports totals through Social one second later.
 * TriggerNext and TriggerThis keep polling until that reporting signals GCfinished, the social
 * platform is off or unauthenticated, or more than 20 retries have passed.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class GUITouchScroll : MonoBehaviour
{
	/// <summary>
	/// 0 means authenticate with the social platform and show its buttons; any other value turns
	/// them off, and Awake forces 1 on every non-iPhone platform.
	/// </summary>
	public int GameCenter;
	public bool GameCenterSucces;
	public bool GCfinished;
	/// <summary>
	/// Retry count shared by TriggerNextNow and TriggerThis; once it exceeds 20 polls of 0.1 s
	/// each, the scene change goes ahead without waiting for GCfinished.
	/// </summary>
	public int WaitForGameCenterreporting;
	public int GluddleChallengeNow;
	public int TimeChallengeNow;
	public int numofbullast;
	public int numofoilast;
	public int coinslast;
	public int Gluddlepoints;
	public int TotalPointsNow;
	/// <summary>
	/// A float, so ShowScore can add fractional steps such as 11 * numofoilast / 10; it is rounded
	/// only when drawn.
	/// </summary>
	public float DisplayScore;
	public int SceneryPoints;
	public int StylePoints;
	/// <summary>
	/// Caption drawn above the score. DoWindow also tests it: the high-score badge appears only
	/// once ShowScore has set it to "Final Score".
	/// </summary>
	public string ScoreAnimationName;
	public int ShowBadgeCount;
	public bool HighScoreNow;
	public int HalfTimerForScore;
	public bool StopScoreCalculation;
	public int ScoreSpeed;

	public GUISkin optionsSkin; // skin we use in OnGUI()
	public GUIStyle rowSelectedStyle; // style we use for a single row when it's selected

	/// <summary>
	/// Row index from TouchToRowIndex on touch begin. The Moved and Canceled phases reset it to -1,
	/// so a value above -1 at touch end marks a tap and skips the fling maths.
	/// </summary>
	public int selected = -1; // index of selected item in list
	public float scrollVelocity;
	public float timeTouchPhaseEnded;
	public float previousDelta;
	/// <summary>
	/// Seconds over which a fling's velocity is lerped down to zero once the finger lifts.
	/// </summary>
	public float inertiaDuration = 5.0f;
	public Vector2 scrollPosition; // viewport scrolling position
	public int numRows; // how many rows in scroll rect; also corresponds to number of levels

	public Vector2 rowSize; // width (should match GUI window) and height of each row in list
	public Vector2 windowMargin; // where the window GUI appears
	public Vector2 listMargin; // spacing between each row
	public bool ShowGUI = true;
	public bool ShowLoading;
	public bool Waiting;
	/// <summary>
	/// Set when Restart or Next Level is pressed, so neither button can be pressed again while the
	/// delayed trigger runs.
	/// </summary>
	bool Waiting2;
	public Rect windowRect ;

	public int maxAllowedLevel;

	/// <summary>
	/// hcalc and vcalc convert a 960 by 640 design grid to pixels: 1/960 of the width and 1/640 of
	/// the height. On a 1920-wide screen, 750 * hcalc is 1500 px.
	/// </summary>
	public float hcalc;
	public float vcalc;
	/// <summary>
	/// Level r lives at build index leveloffset + r, so with leveloffset 5, level 8 is scene index
	/// 13.
	/// </summary>
	public int leveloffset;

	public AudioClip selectsound;
	public AudioClip oisound;

	public string siteData;

	public LevelTitles leveltitles;
	public int titleCount;
	public int challengetimeCount;
	public int challengenumberCount;
	/// <summary>
	/// Indexed by level number r; DoWindow reads titles only for 0 &lt; r &lt; titleCount and
	/// thresholds only for r below the matching count.
	/// </summary>
	public UnityScript.Lang.Array levelnames2 = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array levelchallengetime2 = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array levelchallengearray1 = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array levelchallengearray2 = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array levelchallengearray3 = new UnityScript.Lang.Array();
	public int levelchallengenumber1;
	public int levelchallengenumber2;
	public int levelchallengenumber3;
	public string TheChosenLevel;
	public bool Visible;
	public int LastPlayedLevel;
	public bool FingerUp;
	public bool FingerDown;
	public AudioClip menumusic;
	public float scrollPosPrev;
	public float scrollSpeed;
	/// <summary>
	/// Holds "began", "moved" or "nothing". It stays "began" only while no Moved phase has
	/// followed, and DoWindow accepts iPhone taps only in that state.
	/// </summary>
	public string Whatsmedoing;
	public string WhatsmedoingBegin;
	public bool ClickSuitable=true;
	public bool TouchMoved;
	public float PauseButtonSize;
	public float DeviceRatio;
	public float offset;
	public float PicRatio;
	public float sizer;
	public float RatioNow;
	public float buttonh;
	public float buttonv;
	public float vcalc2;
	/// <summary>
	/// Row at the top of the viewport, floor(scrollPosition.y / buttonv); DoWindow draws only rows
	/// ActiveButton to ActiveButton + 4.
	/// </summary>
	public int ActiveButton;
	/// <summary>
	/// calcint and numRows2 are the first and last row numbers DoWindow loops over: 1..numRows on
	/// the list, LastPlayedLevel alone on the score overlay.
	/// </summary>
	public int calcint;
	public int numRows2;
	public float PreviousscrollVelocity;
	public float buttonY;
	public GameObject Launchpad2;

	public MainLevelScript MainLevelScript_Clone;
	public MusicScript musicScript;

	public Texture BG;
	public string StyleTitle;
	public string StyleNum;
	public string StyleNum2;
	public string StyleButton;
	public string StyleLoading;
	public string StyleInternetmessage;
	public string StyleProgress;
	public string StyleScore;
	public float StartPos;
	public float EndPos;
	public float DragDifference;
	/// <summary>
	/// Absolute difference between the touch's began-frame and ended-frame deltas; DoWindow treats
	/// any value above 0.5 as a drag and refuses the click.
	/// </summary>
	public float DragDifference2;
	/// <summary>
	/// While true, DoWindow refuses row clicks; set during drags and coasting, and cleared only
	/// when a new touch starts on a nearly still list.
	/// </summary>
	public bool PreventSlippery;
	public bool HideMenu;
	/// <summary>
	/// Style name for rows of levels that have no stored fastest time; Start fixes it to "Bull1".
	/// </summary>
	public string RandomBull;
	public int OldDevice;

	public Texture2D BadgeTimeTexture;
	public Texture2D BadgeCountTexture;
	public Texture2D BadgeHiScoreTexture;
	public Texture2D BadgeTexture1;
	public Texture2D BadgeTexture2;
	public Texture2D BadgeTexture3;
	public Texture2D BadgeTextureEmpty;
	public bool Badge1;
	public bool Badge2;
	public bool Badge3;
	/// <summary>
	/// On the list all three start true, so earned badges show at once; on the score overlay
	/// ShowScore sets each in turn so the badges light up during the count.
	/// </summary>
	public bool UnlockBadge1;
	public bool UnlockBadge2;
	public bool UnlockBadge3;
	public int GluddleBonus;
	public int TotalScore;
	public AudioClip PlingSound1;
	public AudioClip PlingSound2;
	public AudioClip PlingSound5;
	public AudioClip BadgeSound1;
	public AudioClip BadgeSound2;
	public AudioClip BadgeSound3;
	public float Ping1Pitch;
	public bool EndLevel2;
	public bool AlreadyCalculated;
	public bool AlreadyCalculated2;

	/// <summary>
	/// Row number of the closing "to be continued" row; the progress label shows MaximumOfLevels -
	/// 1 as the last real level.
	/// </summary>
	public int MaximumOfLevels;
	public int LiteVersion;

	public Texture2D GUIBackImage;

	// Colors
	public Color colorBlue;
	public Color colorPink;
	public Color colorGreen;
	public Color colorNormal;
	public Color colorGray;

	/// <summary>
	/// Current step of ShowScore: 0 chooses the base count, 1 to 4 count the bonus per badge, 5
	/// coins, 7 the oi count, 8 scenery, 9 style, and 99 finishes.
	/// </summary>
	public int ScoreDisplayState;
	public float countInterval;
	public int countTimes;
	public int countHiscore;




	public virtual void Awake() {



		// Get information weather we're on the Old Device or not and is this the lite version
		OldDevice = PlayerPrefs.GetInt("OldDevice");
		LiteVersion = PlayerPrefs.GetInt("LiteVersion");

		// Height over width, read by DoWindow: below 0.6 (640/1136 is about 0.56) the score row
		// sits at 10 * vcalc instead of 100 * vcalc.
		RatioNow = (float) Screen.height / Screen.width;

		GameCenter = PlayerPrefs.GetInt("DisableGameCenter");

		// Off iPhone the social platform is never used, whatever the stored preference says.
		if(Application.platform != RuntimePlatform.IPhonePlayer)
		{
			GameCenter = 1;
		}

		if(GameCenter == 0)
		{
			// ProcessAuthentication runs later with the result and sets GameCenterSucces, which
			// ProcessGameCenter and the trigger polls depend on.
			Social.localUser.Authenticate(ProcessAuthentication);
		}

		ScoreDisplayState = 0;
		countInterval = 0;
		countTimes = 0;



		// Any scene other than the two level-select scenes means this instance is the end-of-level
		// score overlay.
		if(Application.loadedLevelName != "levelselect_final" && Application.loadedLevelName != "levelselect_final_gen3")
		{
			EndLevel2 = true;

		} else {
			EndLevel2 = false;
		}

		Ping1Pitch = 1;


		ScoreAnimationName = "Hi Score";
		colorBlue = new Color32(8, 97, 123, 255);
		colorPink = new Color32(232, 0, 108, 255);
		colorGreen = new Color32(96, 98, 7, 255);
		colorNormal = new Color32(253, 221, 131, 255);
		colorGray = new Color32(119, 122, 119, 255);

		if(EndLevel2)
		{
			TimeChallengeNow = PlayerPrefs.GetInt("TimeChallengeNow");
			GluddleChallengeNow = PlayerPrefs.GetInt("GluddleChallengeNow");
			
			if(Debug.isDebugBuild)
			{
				Debug.Log("GluddleChallengeNow " + GluddleChallengeNow);
			}
			
			// The stored flag is cleared after reading, so a value of 1 is seen by one score
			// screen only.
			if(GluddleChallengeNow == 1)
			{
				PlayerPrefs.SetInt("GluddleChallengeNow", 0);
				if(Debug.isDebugBuild)
					Debug.Log("challenge for the first time");
			}

		} else {
			// The list shows earned badges directly; on the score overlay they stay locked until
			// ShowScore unlocks them.
			UnlockBadge1 = true;
			UnlockBadge2 = true;
			UnlockBadge3 = true;
		}
		

		if(GameCenter == 0)
		{
			Social.localUser.Authenticate(ProcessAuthentication);
		}
		


		
		// Set GameScoreCalculation speed

		// Let's always override score speed as per our needs
		ScoreSpeed = 3;
		

		// Set maximum level depending on version of the game
		if(LiteVersion == 1)
		{
			MaximumOfLevels = 21;
		}
		else
		{
			// 87 + 1 + 21 = 109; row 109 becomes the "to be continued" row and the progress label
			// reads up to 108. The lite build's 21 makes row 21 that row.
			MaximumOfLevels = 87+1+21;
		}


		

		// Undo a near-zero time scale and paused audio, which the leaderboard buttons and
		// OnApplicationPause can leave behind.
		Time.timeScale = 1.0f;
		AudioListener.pause = false;

		HideMenu = false;

		// PicRatio 1.5 is the 960 by 640 design aspect. sizer scales heights to the real aspect:
		// 1136x640 gives 1.775 / 1.5 ≈ 1.18, 1024x768 gives 1.333 / 1.5 ≈ 0.89.
		DeviceRatio =  (float) Screen.width / Screen.height;
		PicRatio = 1.5f;
		float ScaleX = Screen.width * 0.66666666f;
		float ScaleY = Screen.width * 0.75f;
		// On a 1024-wide screen: (682.67 - 768) / 2 ≈ -42.7.
		offset = (ScaleX - ScaleY) /2;

		sizer = DeviceRatio / PicRatio;



		// Style names are GUISkin custom style names: screens under 800 px use the small set,
		// screens over 1500 px use the "2" set unless OldDevice is 1, and all others use the big
		// set.
		if (Screen.width < 800)
		{
			StyleTitle = "titlesmall";
			StyleNum = "numberssmall";
			StyleNum2 = "numberssmallgrey";
			StyleButton = "CustomButton";
			StyleLoading = "loadingsmall";
			StyleInternetmessage = "internetmessagefontsmall";
			StyleProgress = "SmallNumber3G";
			StyleScore = "ScoreSmall";
		}
		else if(Screen.width > 1500 && OldDevice != 1)
		{
			StyleTitle = "titlebig2";
			StyleNum = "numbersbig2";
			StyleNum2 = "numbersbiggrey2";
			StyleButton = "CustomButtonBig2";
			StyleLoading = "loadingbig2";
			StyleInternetmessage = "internetmessagefont2";
			StyleProgress = "SmallNumber2";
			StyleScore = "ScoreBig2";
		}
		else
		{
			StyleTitle = "titlebig";
			StyleNum = "numbersbig";
			StyleNum2 = "numbersbiggrey";
			StyleButton = "CustomButtonBig";
			StyleLoading = "loadingbig";
			StyleInternetmessage = "internetmessagefont";
			StyleProgress = "SmallNumber";
			StyleScore = "ScoreBig";
		}

	}

	public virtual void Start() {

		float lowframerate = 20;
		float highframerate = 30;

		// The pling and badge sounds are played only by ShowScore, which runs only on the score
		// overlay.
		if(EndLevel2)
		{
			PlingSound1 = (AudioClip) Resources.Load("hiscore/pling1", typeof(AudioClip));
			PlingSound2 = (AudioClip) Resources.Load("hiscore/pling2", typeof(AudioClip));
			PlingSound5 = (AudioClip) Resources.Load("hiscore/pling5", typeof(AudioClip));
			
			BadgeSound1 = (AudioClip) Resources.Load("hiscore/badge1", typeof(AudioClip));
			BadgeSound2 = (AudioClip) Resources.Load("hiscore/badge2", typeof(AudioClip));
			BadgeSound3 = (AudioClip) Resources.Load("hiscore/badge3", typeof(AudioClip));
		}



		Waiting2 = false;


		RandomBull = "Bull1";

		// 100/960 of the screen width, e.g. 100 px on a 960-wide screen; used for the back,
		// leaderboard and achievement buttons and the scrollbar.
		PauseButtonSize = Screen.width * 0.104166664f;

		if(Application.loadedLevelName != "levelselect_final" && Application.loadedLevelName != "levelselect_final_gen3")
		{

			// Score scenes must contain a "Launchpad" object carrying MainLevelScript; ShowShade,
			// TriggerNextNow and TriggerThis call it.
			Launchpad2 = GameObject.Find("Launchpad");
			MainLevelScript_Clone = (MainLevelScript) Launchpad2.GetComponent(typeof(MainLevelScript));


		}
		Visible = true;
		Time.timeScale = 1;
		ShowLoading = false;
		scrollPosPrev = 0.0f;
		LastPlayedLevel = PlayerPrefs.GetInt("LastPlayed");
		hcalc = 0.00104166666f * Screen.width;
		vcalc = 0.00156250f * Screen.height;

		maxAllowedLevel = PlayerPrefs.GetInt("MaxLevel");

		if(Debug.isDebugBuild)
			Debug.Log("Maxallowedlevel: " + maxAllowedLevel);

		// Levels below 1 are raised to 1, so the list always has at least one row.
		if(maxAllowedLevel < 1 || maxAllowedLevel == null)
		{
			maxAllowedLevel = 1;
		}

		// Prevent locking under certain conditions
		if(maxAllowedLevel == 89)
		{
			maxAllowedLevel = 90;
		}


		// Scrolling settings
		numRows = maxAllowedLevel;
		leveloffset = 5;
		
		siteData = PlayerPrefs.GetString("siteData");

		// LevelTitles must be on the same GameObject; its arrays supply titles, challenge times
		// and the three challenge thresholds per level.
		leveltitles = (LevelTitles) GetComponent(typeof(LevelTitles));
		titleCount = leveltitles.levelnames.length;
		levelnames2 = leveltitles.levelnames;
		challengetimeCount = leveltitles.levelchallengetime.length;
		levelchallengetime2 = leveltitles.levelchallengetime;
		challengenumberCount = leveltitles.levelchallengenumber1.length;
		levelchallengearray1 = leveltitles.levelchallengenumber1;
		levelchallengearray2 = leveltitles.levelchallengenumber2;
		levelchallengearray3 = leveltitles.levelchallengenumber3;
		scrollPosPrev = scrollPosition.y;
		
		inertiaDuration = 5.0f;
		if(Application.loadedLevelName != "levelselect_final" && Application.loadedLevelName != "levelselect_final_gen3")
		{
			
			musicScript = (MusicScript)Camera.main.GetComponent(typeof(MusicScript));		
		}

		// PlayClip names its persistent object "MenuMusic", so finding one here means music
		// already plays from an earlier scene and a second copy is not started.
		GameObject MenuMusicCheck = GameObject.Find("MenuMusic");
		// Start Music
		if (MenuMusicCheck)
		{
			
		}
		else if(Application.loadedLevelName == "levelselect_final" || Application.loadedLevelName == "levelselect_final_gen3")
		{
			PlayClip(menumusic);
			
		}
		
		// On a 960x640 screen hcalc, vcalc and sizer are 1/960, 1/640 and 1, giving rows 750 by
		// 380 px.
		buttonh = (750 * hcalc );
		buttonv = ((380) * sizer * vcalc );
		vcalc2 = sizer * vcalc;
		
		rowSize = new Vector2(buttonh, buttonv);
		
		// Row r is drawn at (r - 1) * buttonv, so LastPlayed 5 on 960x640 scrolls to 1520 and
		// places level 5 at the top.
		if(LastPlayedLevel > 1)
		{
			scrollPosition.y = (LastPlayedLevel - 1) * buttonv;
		} else {
			scrollPosition.y = 0;
		}
		

		
		if(OldDevice == 1)
		{
			Application.targetFrameRate = (int) lowframerate;
			
		} else {
			Application.targetFrameRate = (int) highframerate;
		}
		

		
		if(EndLevel2)
		{
			
			// Converts the current build index back to a level number; levels 1, 2, 5 and 8 get
			// the tutorial popup as background, all others the level background, each in an
			// OldDevice variant.
			int verification = Application.loadedLevel - leveloffset;
			
			switch(verification){
				
			case 1:
				
				
		
				if(OldDevice == 1)
					{
						GUIBackImage = (Texture2D) Resources.Load("tutorialcomplete_popup_gen3", typeof(Texture2D));
						
						if(Debug.isDebugBuild)
						{
							Debug.Log("Loading tutorialcomplete_popup_gen3");
						}
					} else {
						GUIBackImage = (Texture2D) Resources.Load("tutorialcomplete_popup", typeof(Texture2D));
						
						if(Debug.isDebugBuild)
						{
							Debug.Log("Loading tutorialcomplete_popup");
						}
					}
		
				break;
				
			case 2:
				
				if(OldDevice == 1)
					{
						GUIBackImage = (Texture2D) Resources.Load("tutorialcomplete_popup_gen3", typeof(Texture2D));
						
						if(Debug.isDebugBuild)
						{
							Debug.Log("Loading tutorialcomplete_popup_gen3");
						}
					} else {
						GUIBackImage = (Texture2D) Resources.Load("tutorialcomplete_popup", typeof(Texture2D));
						
						if(Debug.isDebugBuild)
						{
							Debug.Log("Loading tutorialcomplete_popup");
						}
					}
				
				break;
				
			case 5:
				
				if(OldDevice == 1)
					{
						GUIBackImage = (Texture2D) Resources.Load("tutorialcomplete_popup_gen3", typeof(Texture2D));
						
						if(Debug.isDebugBuild)
						{
							Debug.Log("Loading tutorialcomplete_popup_gen3");
						}
					} else {
						GUIBackImage = (Texture2D) Resources.Load("tutorialcomplete_popup", typeof(Texture2D));
						
						if(Debug.isDebugBuild)
						{
							Debug.Log("Loading tutorialcomplete_popup");
						}
					}
				
				break;
				  
			case 8:
				
				if(OldDevice == 1)
					{
						GUIBackImage = (Texture2D) Resources.Load("tutorialcomplete_popup_gen3", typeof(Texture2D));
						
						if(Debug.isDebugBuild)
						{
							Debug.Log("Loading tutorialcomplete_popup_gen3");
						}
					} else {
						GUIBackImage = (Texture2D) Resources.Load("tutorialcomplete_popup", typeof(Texture2D));
						
						if(Debug.isDebugBuild)
						{
							Debug.Log("Loading tutorialcomplete_popup");
						}
					}
				
				break;
				  
				  
			default:
				
				if(OldDevice == 1)
					{
						GUIBackImage = (Texture2D) Resources.Load("levelselectback_new_gen3", typeof(Texture2D));
						
						if(Debug.isDebugBuild)
						{
							Debug.Log("Loading levelselectback_new_gen3");
						}
					} else {
						GUIBackImage = (Texture2D) Resources.Load("levelselectback_new", typeof(Texture2D));
						
						if(Debug.isDebugBuild)
						{
							Debug.Log("Loading levelselectback_new");
						}
					}
				break;
			}
		}
		
		if(Debug.isDebugBuild)
			Debug.Log("Maxallowedlevel: " + maxAllowedLevel);
		

		
	}

	public virtual void Update () {
		
		// Integer division of the scroll offset by the row height, e.g. 1520 / 380 gives row 4.
		if(scrollPosition.y != 0 || buttonv != 0)
		{
			ActiveButton = (int) (scrollPosition.y / buttonv);
		}
		
		
		// Pixels scrolled since the previous frame; DoWindow refuses clicks above 8.
		scrollSpeed = Mathf.Abs(scrollPosPrev - scrollPosition.y);
		
		scrollPosPrev = scrollPosition.y;
		
		// Touch scrolling exists only on the list; the score overlay has no scroll view.
		if(Application.loadedLevelName == "levelselect_final" || Application.loadedLevelName == "levelselect_final_gen3")
		{

			if (Input.touchCount > 0)
			{
				AlreadyCalculated = false;
				
				Touch[] touches = Input.touches;
				
				foreach (Touch touch in touches)
				{

					if(touch.phase == TouchPhase.Began)
					{
						Whatsmedoing = "began";
						selected = TouchToRowIndex(touch.position);
						PreventSlippery = true;

						// A new touch on a list that moved before but now scrolls under 2 px per
						// frame clears the flags, so this touch can count as a tap.
						if(TouchMoved == true && scrollSpeed < 2)
						{
							TouchMoved = false;
							PreventSlippery = false;
						}
						
						previousDelta = 0.0f;
						scrollVelocity = 0.0f;
						// deltaPosition is this frame's movement, not the finger position, so
						// StartPos and EndPos compare per-frame deltas.
						StartPos = touch.deltaPosition.y;
						
						
					}
					
					else if(touch.phase == TouchPhase.Canceled)
					{
						selected = -1; // no selection
						previousDelta = 0.0f;
						
					}
					else if(touch.phase == TouchPhase.Moved)
					{
						selected = -1;
						previousDelta = touch.deltaPosition.y;
						// Screen y grows upward and scroll y downward, so a finger moving up 10 px
						// advances the scroll by 10 and reveals later rows.
						scrollPosition.y = scrollPosition.y + touch.deltaPosition.y;
						
						Whatsmedoing = "moved";
						
						TouchMoved = true;
						PreventSlippery = true;
						
					}
					
					else if(touch.phase == TouchPhase.Ended)
					{
						
						FingerUp = true;
						
						EndPos = touch.deltaPosition.y;
						DragDifference2 = Mathf.Abs(StartPos - EndPos);


						if(TouchMoved == false && DragDifference2 > 0.1f)
						{
							TouchMoved = true;
						}
						
						// A touch that never reached Moved keeps its row index and is left for
						// DoWindow to treat as a tap, with no fling.
						if(selected > -1)
						{
							
							continue;
						}
						
						
						if(Mathf.Abs(touch.deltaPosition.y) >= 0.1f)
						{
							
							float distance = touch.deltaPosition.y;
							float time = touch.deltaTime;
							// Pixels per second from the last frame: 30 px in 0.016 s is 1875
							// px/s.
							float velocity = distance / time;
							
							// Flings are capped at 10000 px/s either way.
							if(velocity > 10000)
							{
								velocity = 10000;
							}
							if(velocity < -10000)
							{
								velocity = -10000;
							}
							
							if(scrollVelocity < 0)
							{
								scrollVelocity = 0;
							}
							
							// Both branches keep the new velocity; a fling slower than
							// PreviousscrollVelocity also blocks clicks.
							if(velocity >= PreviousscrollVelocity)
							{
								
								scrollVelocity = velocity;
								
							} else {
								
								scrollVelocity = velocity;
								TouchMoved = true;
								PreventSlippery = true;
								
							}
							
							
							
							// Start time of the inertia decay read in the no-touch branch below.
							timeTouchPhaseEnded = Time.time;
							
						}
						
					}
					
					
				}
				
			}
			else
			{
				Whatsmedoing = "nothing";
				selected = -1; // no selection
				
				
				// A positive DragDifference is applied as a one-frame push scaled by
				// scrollVelocity, then cleared.
				if(DragDifference > 0)
				{
					
					float timeSinceTouchPhaseEnded = (Time.time - timeTouchPhaseEnded) / inertiaDuration;
					
					DragDifference2 = DragDifference;
					
					
					
					// Keeps the push from multiplying to zero when no fling speed was recorded.
					if(scrollVelocity == 0)
					{
						scrollVelocity = 1;
					}
					
					
					// Mathf.Lerp clamps its t to 0..1, so after inertiaDuration the push is zero.
					float displacedAmount = Mathf.Lerp(scrollVelocity * DragDifference, 0.0f, timeSinceTouchPhaseEnded);
					
					scrollPosition.y = scrollPosition.y + displacedAmount * Time.deltaTime;
					
					DragDifference = 0;
				}
				
				else if(scrollVelocity != 0)
				{
					
					// t is elapsed time over 5 s: 2.5 s after a 1000 px/s fling the speed is 500
					// px/s, about 16.5 px in a 30 fps frame.
					float timeSinceTouchPhaseEnded = (Time.time - timeTouchPhaseEnded) / inertiaDuration;
					float displacedAmount = Mathf.Lerp(scrollVelocity, 0.0f, timeSinceTouchPhaseEnded);
					scrollPosition.y = scrollPosition.y + displacedAmount * Time.deltaTime;
					
					// After the full inertia time the fling is dropped, so later frames take the
					// idle branch.
					if(timeSinceTouchPhaseEnded >= 1)
					{
						
						scrollVelocity = 0;
					}
					
					// Clicks stay blocked while the list coasts, so a touch that stops the list
					// does not open a level.
					PreventSlippery = true;
					
				}
				
				else
				{
					
					PreventSlippery = true;
					
				}
				
				
			}
			
		}
		

	}
	
	


	
	/// <summary>
	/// Clears the speed that new flings are compared with in Update.
	/// </summary>
	public virtual void ResetPrevScroll()
	{
		
		PreviousscrollVelocity = 0;
	}
	
	
	
	/// <summary>
	/// Runs several times per frame; GUI.Button returns true only in the event where a click
	/// completes.
	/// </summary>
	public virtual void OnGUI() {
		
		GUI.skin = optionsSkin;
		
		// Scrollbar thumb and bar are sized to the square button size so they match the other
		// controls.
		GUI.skin.verticalScrollbarThumb.fixedWidth = PauseButtonSize;
		GUI.skin.verticalScrollbarThumb.fixedHeight = PauseButtonSize;
		GUI.skin.verticalScrollbar.fixedWidth = PauseButtonSize;
		
		
		if(Application.loadedLevelName == "levelselect_final" || Application.loadedLevelName == "levelselect_final_gen3")
		{
			
			if(ShowLoading == false)
			{
				
				// Back button at the top-left; it is hidden once ShowLoading is set by a level
				// launch.
				if (GUI.Button (new Rect (0*hcalc , 0*vcalc , PauseButtonSize , PauseButtonSize), "", "BackButton"))
				{
					// HideMenu stops the level window from being drawn in this and later passes
					// while the scene change runs.
					HideMenu = true;
					audio.PlayOneShot(selectsound, 0.5F);
					
					if(OldDevice == 1)
					{
						PlayerPrefs.SetString("GotoLevel", "startmenu_gen3");
						Application.LoadLevel("transfer_olddevice");
					}
					else
					{
						Application.LoadLevel("startmenu");
					}
					
				}
				
				
			}
		}
		
		if(!HideMenu)
		{
			
			GUI.skin = optionsSkin;
			windowRect = new Rect(0, 0, Screen.width, Screen.height);
			
			// The window's content is drawn by DoWindow; window id 0 must stay unique among GUI
			// windows here.
			GUI.Window(0, windowRect, DoWindow, "");



			
			int firstLevel;


			// Row 0 maps to level 1; otherwise the label skips ahead by two, e.g. ActiveButton 4
			// shows "6-108" in the full build.
			if(ActiveButton == 0)
			{
				firstLevel = ActiveButton + 1;
			} else {
				firstLevel = ActiveButton + 2;
			}
			
			
			
			
			string thelabel = firstLevel + "-" + (MaximumOfLevels-1);

			
			if(Application.loadedLevelName == "levelselect_final" || Application.loadedLevelName == "levelselect_final_gen3")
			{

				
				
				GUI.Label(new Rect((Screen.width - (107 * hcalc)), (Screen.height - (50 * vcalc2)), 80 * hcalc, 60 * vcalc2 ), thelabel, StyleProgress);
			}
			
		}
		
	}
	

	/// <summary>
	/// Stops any running fling in Update.
	/// </summary>
	public virtual void InitVelo()
	{
		
		scrollVelocity = 0.0f;
	}
	
	public virtual void DoWindow (int windowID)
	{
		if (ShowGUI)
		{
			GUI.skin = optionsSkin;
			
			Rect scrollRect = new Rect(0,0,Screen.width, Screen.height);
			
			if(Application.loadedLevelName == "levelselect_final" || Application.loadedLevelName == "levelselect_final_gen3")
			{
				
				// On the score overlay only the LastPlayedLevel row is drawn; Start's scroll
				// offset makes ActiveButton LastPlayedLevel - 1, so that row passes the visibility
				// test.
				calcint = 1;
				numRows2 = numRows;
				
			} else {
				calcint = LastPlayedLevel;
				numRows2 = LastPlayedLevel;
				
			}
			
			
			// On the list these buttons are drawn before the scroll view, so they stay fixed while
			// rows scroll over them; on the score overlay they are drawn after the shade so they
			// sit above it.
			if(GameCenter == 0 && !EndLevel2)
			{
				if (GUI.Button (new Rect(15 * hcalc , 200 * vcalc2  , PauseButtonSize , PauseButtonSize), "", "LeaderBoardButton"))
				{
					if(OldDevice == 1)
					{
						// On OldDevice the game is nearly frozen rather than set to exactly zero
						// while the native view is shown.
						Time.timeScale = 0.00000001f;
					}
					
					audio.PlayOneShot(selectsound, 0.5F);
					
					
					Social.ShowLeaderboardUI();
					
				}
				
				if (GUI.Button (new Rect(15 * hcalc , 315 * vcalc2  , PauseButtonSize , PauseButtonSize), "", "AchievementsButton"))
				{
					if(OldDevice == 1)
					{
						Time.timeScale = 0.00000001f;
					}
					
					audio.PlayOneShot(selectsound, 0.5F);
					
					Social.ShowAchievementsUI();
					
				}
				
				
				
				
			}
			
			// Content height covers every row, e.g. 30 rows of 380 px is 11400 px of scroll range.
			Rect contentRect = new Rect(0,0,rowSize.x, numRows2*rowSize.y);
			
			if(Application.loadedLevelName == "levelselect_final" || Application.loadedLevelName == "levelselect_final_gen3")
			{
				// The returned offset is written back, so scrolling with the scroll view and
				// Update's touch code both move the same scrollPosition.
				scrollPosition = GUI.BeginScrollView (scrollRect, scrollPosition, contentRect, false, false);
			} else {
				GUI.Label(new Rect(0,0,Screen.width, Screen.height), "", "bgshade");


			}
			
			
			
			if(GameCenter == 0 && EndLevel2)
			{
				if (GUI.Button (new Rect(15 * hcalc , 200 * vcalc2  , PauseButtonSize , PauseButtonSize), "", "LeaderBoardButton"))
				{
					if(OldDevice == 1)
					{
						Time.timeScale = 0.00000001f;
					}
					
					audio.PlayOneShot(selectsound, 0.5F);
					
					
					Social.ShowLeaderboardUI();
					
				}
				
				if (GUI.Button (new Rect(15 * hcalc , 315 * vcalc2  , PauseButtonSize , PauseButtonSize), "", "AchievementsButton"))
				{
					if(OldDevice == 1)
					{
						Time.timeScale = 0.00000001f;
					}
					
					audio.PlayOneShot(selectsound, 0.5F);
					
					Social.ShowAchievementsUI();
					
				}
				
				
			}
			
			
			// Coordinates are local to the per-row group opened below.
			Rect rowRect = new Rect(0,0,buttonh, buttonv);
			int r = calcint;
			
			
			// Rows count from 1, matching level numbers and PlayerPrefs keys.
			for (; r <= numRows2; r++) { // start counting by one
				
				if(Application.loadedLevelName == "levelselect_final" || Application.loadedLevelName == "levelselect_final_gen3")
				{
					// List rows are stacked by level number inside the scroll view; the score
					// overlay places its single row at a fixed height instead.
					buttonY = buttonv * (r-1);
					
				}
				else if(RatioNow < 0.6f && RatioNow > 0)
				{
					buttonY = 10 * vcalc;
				}
				else
				{
					buttonY = 100 * vcalc;
				}
				
				
				// Only ActiveButton to ActiveButton + 4 are drawn, e.g. rows 4 to 8 when
				// ActiveButton is 4; others skip all drawing and PlayerPrefs reads.
				if(r > ActiveButton + 4 || r < ActiveButton)
				{
					Visible = false;
					
				} else {
					
					Visible = true;
				}
				
				
				if(Visible == true)
				{
					bool TimeBadge;

					
					
					// Keys add the level number, e.g. "minlast7"; the "last" pair holds the latest
					// run, the other pair the fastest, and a missing key reads as 0.
					int LastCompletedLevelTimer =  PlayerPrefs.GetInt("minlast" + r);
					int LastCompletedLevelTimer2 =  PlayerPrefs.GetInt("mintimelast" + r);
					
					
					int FastestCompletedLevelTimer =  PlayerPrefs.GetInt("min" + r);
					int FastestCompletedLevelTimer2 =  PlayerPrefs.GetInt("mintime" + r);
					
					string thelabel2 = null;
					
					// Out-of-range rows leave the title null, so the label shows only the number,
					// e.g. "12.  ".
					if(r < titleCount && r > 0)
					{
						thelabel2 = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(levelnames2[r], typeof(string));
					}
					
					
					string thelabel = null;
					
					
					// The closing row gets a blank title; its button style carries the look.
					if(r == MaximumOfLevels)
					{
						thelabel =" ";
					}
					else if(EndLevel2)
					{
						thelabel = r + ". " + thelabel2 + " ";
					} else {
						thelabel = r + ". " + thelabel2 + " ";
					}
					

					int challengeTime;

					// Levels without an entry get a challenge time of 0.
					if(r < challengetimeCount)
					{
						challengeTime = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(levelchallengetime2[r]);
					} else {
						challengeTime = 0;
					}				

					// Levels beyond the threshold arrays fall back to 1, 2 and 3.
					if(r < challengenumberCount)
					{
						levelchallengenumber1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(levelchallengearray1[r]);
						levelchallengenumber2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(levelchallengearray2[r]);
						levelchallengenumber3 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(levelchallengearray3[r]);
					} else {
						levelchallengenumber1 = 1;
						levelchallengenumber2 = 2;
						levelchallengenumber3 = 3;
					}

					if(FastestCompletedLevelTimer2  <= challengeTime )
					{
						TimeBadge = true;
					} else {
						TimeBadge = false;
					}				
					
					// Centres the row horizontally: on a 960-wide screen (960 - 750) / 2 = 105.
					GUI.BeginGroup (new Rect((Screen.width- buttonh)/2,buttonY ,buttonh ,buttonv));


					
					GUI.contentColor = colorNormal;

					bool btn = false;


					// Levels 1, 2, 5 and 8 use tutorial styles on the list, depending on whether a
					// last time exists; on the score overlay they draw the background image
					// instead of a button, so btn stays false.
					switch (r)
					{

			case 1:
		case 2:
		case 5:
				case 8:

						if(EndLevel2 == false)
					{

						if(LastCompletedLevelTimer > 0)
							{
								btn = GUI.Button(rowRect, " ", "Tutorial");

							} else {
								btn = GUI.Button(rowRect, " ", "tutorialempty");
							}
					} else {
						GUI.DrawTexture(new Rect(0,0,750 * hcalc,380 * sizer  * vcalc), GUIBackImage, ScaleMode.StretchToFill, true, 1.0f);
					}

					break;
						default:

						// Default rows: the closing row, levels never finished (no fastest time)
						// in RandomBull style, the background on the score overlay, or a plain
						// button otherwise.
						if(r == MaximumOfLevels)
						{
							btn = GUI.Button(rowRect, " ", "2Bcontinued");
						} else if(FastestCompletedLevelTimer == 0)
						{
							btn = GUI.Button(rowRect, " ", RandomBull);
						} else if(EndLevel2)
						{
							GUI.DrawTexture(new Rect(0,0,750 * hcalc,380 * sizer  * vcalc), GUIBackImage, ScaleMode.StretchToFill, true, 1.0f);
						} else {
							btn = GUI.Button(rowRect, " ");
						}
						
						break;

					}


					
						
					// Clicks are refused when the list moves over 8 px per frame, when
					// PreventSlippery is set, or when the last touch drifted more than 0.5.
					if(scrollSpeed > 8.0f)
					{
						ClickSuitable = false; 
						
					} else {
						ClickSuitable = true;
					}

					if(PreventSlippery == true)
					{
						ClickSuitable = false;
					}

					DragDifference2 = Mathf.Abs(DragDifference2);

					
					// The drift value is cleared once it has blocked a click, so the next tap is
					// judged afresh.
					if (DragDifference2 > 0.5f) {
						DragDifference2 = 0;
						ClickSuitable = false;
					}

					if (ClickSuitable == true && Whatsmedoing == "began") {
						// A completed button click on iPhone also needs a touch with no recorded
						// movement before a level is launched.
						if (btn && Application.platform == RuntimePlatform.IPhonePlayer &&	TouchMoved == false) {
							// Uses levelnames2[r], so r must be a valid index of that array.
							TheChosenLevel = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(levelnames2[r], typeof(string));
							PlayerPrefs.SetString ("LoadedLevelName", TheChosenLevel);
							if (Debug.isDebugBuild) {
								Debug.Log ("Set Level name to " + TheChosenLevel);
							}
							if (r != MaximumOfLevels) {
								OpenLevel (r);
								// OpenLevel only requests the scene, so this PlayerPrefs write
								// still runs and Start later scrolls the list back to this row.
								PlayerPrefs.SetInt ("LastPlayed", r);
							} else {
							

								audio.PlayOneShot(selectsound, 0.5F);

								if(OldDevice == 1)
								{
									PlayerPrefs.SetString("GotoLevel", "askformorelevels_gen3");
									Application.LoadLevel("transfer_olddevice");
								}
								else
								{
									Application.LoadLevel("askformorelevels");
								}
							}
							// Hiding the rows and setting ShowLoading removes the back button;
							// OnGUI's loading label is reached only if HideMenu is also true.
							ShowGUI = false;
							ShowLoading = true;
						}
					}


					
					
					// Off iPhone a plain click launches a level with none of the touch checks, and
					// LastPlayed is not saved on this path.
					if (btn && Application.platform != RuntimePlatform.IPhonePlayer)
					{
						TheChosenLevel = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(levelnames2[r], typeof(string));
						if(r != MaximumOfLevels)
						{
							OpenLevel(r);
						} else {
						print("OldDevice" + OldDevice);	

							audio.PlayOneShot(selectsound, 0.5F);

							if(OldDevice == 1)
							{
								PlayerPrefs.SetString("GotoLevel", "askformorelevels_gen3");
								Application.LoadLevel("transfer_olddevice");
							}
							else
							{
								Application.LoadLevel("askformorelevels");
							}


						}
						// On the score overlay the row stays visible after the click.
						if(EndLevel2 == false)
						{
							ShowGUI = false;
						}
						
					}

					// Tutorial rows and never-finished levels show only their title, with no score
					// or badges.
					bool ShowDetails = true;

					switch (r)
					{

					case 1:
					case 2:
					case 5:
					case 8:

						ShowDetails = false;
						break;
					default:
						if(FastestCompletedLevelTimer == 0)
						{
							ShowDetails = false;
						}
						break;
						
						
					}
					
					
					if(ShowDetails == false)
					{
						GUI.Label (new Rect(50 * hcalc, 50 * vcalc2, buttonh, buttonh/2), thelabel, StyleTitle);
					}
					else
					{

					GUI.Label (new Rect(50 * hcalc, 50 * vcalc2, buttonh, buttonh/2), thelabel, StyleTitle);
					
					
					int DisplayLastHighScore;
					
					if(EndLevel2)
					{
						
						// Runs once per scene: AlreadyCalculated is cleared only by Update on the
						// list scenes, so on the score overlay it stays true after the first pass.
						if(AlreadyCalculated == false && EndLevel2 == true)
						{
							
							numofbullast = PlayerPrefs.GetInt("numofbulllast" + r);
							numofoilast = PlayerPrefs.GetInt("numofoilast" + r);
							coinslast = PlayerPrefs.GetInt("coinslast" + r);
							
							SceneryPoints = PlayerPrefs.GetInt("scenerypoints" + r);
							StylePoints = PlayerPrefs.GetInt("stylepoints" + r);

							

							// count bonus if time is lower than targeted time
							int GluddleBonus;
							// Calculate GluddleBonus first
							
							if(LastCompletedLevelTimer <= levelchallengenumber3)
							{
								GluddleBonus = 30000;
							}
							else if(LastCompletedLevelTimer <= levelchallengenumber2)
							{
								GluddleBonus = 20000;
							}
							else if(LastCompletedLevelTimer <= levelchallengenumber1)
							{
								GluddleBonus = 10000;
							}
							else
							{
								GluddleBonus = 2500;
							}
														
							if(Debug.isDebugBuild)
							{
								Debug.Log("Bonus is " + GluddleBonus);
							}

							// Example: 20 oi, 2 coins, bonus 20000, scenery 500 and style 300 give
							// 220 + 20000 + 2000 + 500 + 300 = 23020.
							TotalPointsNow = (numofoilast * 11) + GluddleBonus + (coinslast * 1000) + SceneryPoints + StylePoints  ;
							
							
							// countHiscore keeps the old best, because the new score may be saved
							// next and ShowScore compares against the old value at the end.
							int checkscore = PlayerPrefs.GetInt("HighestScore" + r);
							countHiscore = checkscore;
							
							if(TotalPointsNow > checkscore)
							{
								PlayerPrefs.SetInt("HighestScore" + r, TotalPointsNow);
								
								// Use this to check if we have a HiScore
								
								HighScoreNow = true;
								
								// Run after saving, so the total summed over all levels includes
								// this new best.
								CalculateTotalScore();
							}
							

							
							// Shows the old best until CalculateScore resets the display to zero
							// and starts counting.
							if( checkscore > 0)
							{
								DisplayScore = checkscore;
							}
							
							if(EndLevel2 == true)
							{
								AlreadyCalculated = true;
							}

							// The count starts at once; reporting waits one second so the stored
							// high score and total are in place.
							Invoke("CalculateScore", 0.0f);
							Invoke("ProcessGameCenter", 1.0f);


						}
						
						
						// The high-score badge appears only after the count has finished and set
						// the caption to "Final Score".
						if(HighScoreNow == true && ScoreAnimationName == "Final Score")
						{
							GUI.DrawTexture(new Rect(256 * hcalc , (196) * vcalc2 ,128 * hcalc , 128 * hcalc  ), BadgeHiScoreTexture, ScaleMode.ScaleToFit, true, 1.0f);
						}
						

						GUI.Label (new Rect(37 * hcalc, 140 * vcalc2, 335 * hcalc, buttonh/2), ScoreAnimationName, StyleNum);
						
						
					}
					else
					{
						// On the list the row shows the stored best score for that level.
						ScoreAnimationName = "Final Score";
						DisplayLastHighScore = PlayerPrefs.GetInt("HighestScore" + r);
						
						if(EndLevel2 == false)
						{
							GUI.Label (new Rect(37 * hcalc, 140 * vcalc2, 335 * hcalc, buttonh/2), "Hi Score", StyleNum);
							
						} else {
							
							GUI.Label (new Rect(37 * hcalc, 140 * vcalc2, 335 * hcalc, buttonh/2), "Total Score", StyleNum);
						}
						
						DisplayScore = DisplayLastHighScore;
					}
					
					
					
					

					
					
					GUI.Label (new Rect(380 * hcalc, 140 * vcalc2, 335 * hcalc, buttonh/2), "Gluddle Challenge", StyleNum);

					

					GUI.Label (new Rect(37 * hcalc, 253 * vcalc2, 335 * hcalc, 50 * vcalc2), Mathf.Round(DisplayScore).ToString(), StyleScore);

					// The score overlay rates the latest run; the list rates the fastest run ever.
					int ratedTimer;

					if(EndLevel2)
					{
						ratedTimer = LastCompletedLevelTimer;
					} else {
						ratedTimer = FastestCompletedLevelTimer;
					}
					
					// Badges stack: meeting threshold 3 also grants 2 and 1. These flags are set
					// after the score block in the same pass, so ShowScore, first called 0.1 s
					// later, reads them already set.
					if(ratedTimer <= levelchallengenumber3)
					{
						Badge3 = true;
						Badge2 = true;
						Badge1 = true;
					} 
					
					else if(ratedTimer <= levelchallengenumber2)
					{
						Badge3 = false;
						Badge2 = true;
						Badge1 = true;
						
					}
					
					else if(ratedTimer <= levelchallengenumber1)
					{
						Badge3 = false;
						Badge2 = false;
						Badge1 = true;
						
					}
					
					else
					{
						
						Badge3 = false;
						Badge2 = false;
						Badge1 = false;
					}
					
					
				
					
					// A badge shows only when earned and unlocked; its colour is also used for the
					// threshold number drawn under it.
					if(Badge1 == true && UnlockBadge1 == true)
					{
						GUI.DrawTexture(new Rect(381 * hcalc , (188) * vcalc2 ,150 * hcalc , 150 * hcalc  ), BadgeTexture1, ScaleMode.ScaleToFit, true, 1.0f);
						GUI.contentColor = colorBlue;
					} else {
						GUI.DrawTexture(new Rect(381 * hcalc , (188) * vcalc2 ,150 * hcalc , 150 * hcalc  ), BadgeTextureEmpty, ScaleMode.ScaleToFit, true, 1.0f);
						GUI.contentColor = colorGray;
					}
					
					GUI.Label (new Rect(426 * hcalc, 255 * vcalc2, 66 * hcalc, 80 * vcalc2 ), levelchallengenumber1.ToString(), StyleNum);
					
					
					
					
					if(Badge2 == true && UnlockBadge2 == true)
					{
						GUI.DrawTexture(new Rect(475 * hcalc , (188) * vcalc2 ,150 * hcalc , 150 * hcalc  ), BadgeTexture2, ScaleMode.ScaleToFit, true, 1.0f);
						GUI.contentColor = colorPink;
					} else {
						GUI.DrawTexture(new Rect(475 * hcalc , (188) * vcalc2 ,150 * hcalc , 150 * hcalc  ), BadgeTextureEmpty, ScaleMode.ScaleToFit, true, 1.0f);
						GUI.contentColor = colorGray;
					}
					
					GUI.Label (new Rect(520 * hcalc, 255 * vcalc2, 66 * hcalc, 80 * vcalc2 ), levelchallengenumber2.ToString(), StyleNum);




					if(Badge3 == true && UnlockBadge3 == true)
					{
						GUI.DrawTexture(new Rect(569 * hcalc , (188) * vcalc2 ,150 * hcalc , 150 * hcalc  ), BadgeTexture3, ScaleMode.ScaleToFit, true, 1.0f);
						GUI.contentColor = colorGreen;
					} else {
						GUI.DrawTexture(new Rect(569 * hcalc , (188) * vcalc2 ,150 * hcalc , 150 * hcalc  ), BadgeTextureEmpty, ScaleMode.ScaleToFit, true, 1.0f);
						GUI.contentColor = colorGray;
					}
					
					GUI.Label (new Rect(614 * hcalc, 255 * vcalc2, 66 * hcalc, 80 * vcalc2 ), levelchallengenumber3.ToString(), StyleNum);


					// Restores the default colour so later labels and rows are not tinted.
					GUI.contentColor = colorNormal;
					
					}
					
					GUI.EndGroup();
				}
			}


			// Closes the scroll view opened only for the list scenes.
			if(Application.loadedLevelName == "levelselect_final" || Application.loadedLevelName == "levelselect_final_gen3")
			{
				GUI.EndScrollView();
			}
			

			
			
			if(Application.loadedLevelName != "levelselect_final" && Application.loadedLevelName != "levelselect_final_gen3")
			{
				GUI.skin = optionsSkin;
				
				
				if(!Waiting2)
				{
					
					// Restart starts the volume fade and asks MainLevelScript to reload 0.1 s
					// later, once reporting allows it.
					if (GUI.Button (new Rect (126 * hcalc, Screen.height - 160 * vcalc , 330 * hcalc, 100 * vcalc), "Restart", StyleButton))
					{
						
						if(OldDevice == 1)
						{
							Time.timeScale = 1.0f;
						}
						
						Waiting2 = true;
						
						FadeOut();
						
						Invoke("TriggerThis", 0.1f);
						
						
					}
					
					// Right-aligned at 835 - 330 = 505 design units.
					if (GUI.Button (new Rect (835 * hcalc - 330 * hcalc, Screen.height - 160 * vcalc , 330 * hcalc, 100 * vcalc), "Next Level...", StyleButton))
					{
						if(Debug.isDebugBuild)
						{
							Debug.Log("next level button");
						}
						
						
						Time.timeScale = 1.0f;

						// r is the loop counter after the loop, numRows2 + 1, i.e. the next level:
						// with LastPlayedLevel 7 it stores the title of level 8.
						if(r < titleCount)
						{
							if(r > 0)
							{
								PlayerPrefs.SetString("LoadedLevelName", (string) Boo.Lang.Runtime.RuntimeServices.Coerce(levelnames2[r], typeof(string)));
							}
							
							if(Debug.isDebugBuild)
							{
								Debug.Log("Set Level name to " + levelnames2[r]);
							}
						}

						Waiting2 = true;
						// The 0.2 s delay lets the oi sound start before TriggerNext begins fading
						// and polling.
						Invoke("TriggerNext", 0.2f);
						
						audio.PlayOneShot(oisound, 0.5F);
					}
					
				}
				
			}
			
			
			
			
		} else if (ShowLoading && (Application.loadedLevelName == "levelselect_final" || Application.loadedLevelName == "levelselect_final_gen3")) {
			
			
			GUI.skin = optionsSkin;
			
			// Loading title placed from a third of the width, showing the chosen level's name.
			GUI.BeginGroup(new Rect(Screen.width/3 - 400 * hcalc, 50 * vcalc, 800 * hcalc, Screen.height));
			
			GUI.Label (new Rect(0 * hcalc, 40 * vcalc , 800 * hcalc, 400 * vcalc), "  " + TheChosenLevel, StyleLoading);
			
			GUI.EndGroup();
			
		}
	
	}
	
	public virtual void ProcessGameCenter()
	{
		if(GameCenter == 0)
		{
			if(Debug.isDebugBuild)
			{
				Debug.Log("Use GameCenter");
			}
			
			// Reports only after a successful authentication, and only once per scene through
			// AlreadyCalculated2.
			if(GameCenterSucces && AlreadyCalculated2 == false)
			{
				if(Debug.isDebugBuild)
				{
					Debug.Log("GameCenter works fine!");
				}

				// Refreshes TotalScore, since a new high score may have been saved just before.
				CalculateTotalScore();
				int TotalNumOfOiStored = PlayerPrefs.GetInt("totalnumofoistored");
				int TotalNumOfGluddleStored = PlayerPrefs.GetInt("totalnumofgluddlestored");
				
				if(Debug.isDebugBuild)
				{
					Debug.Log("Reporting Score to Game Center : Total Score "  + TotalScore);
				}
				
				// The result callbacks of these score reports ignore the outcome.
				Social.ReportScore(TotalScore, "Total", (bool result) => {
				});
				
				if(Debug.isDebugBuild)
				{
					Debug.Log("Reporting Score to Game Center : Total Oi "  + TotalNumOfOiStored);
				}
				
				Social.ReportScore(TotalNumOfOiStored, "Totaloi", (bool result) => {
				});
				
				
				
				if(Debug.isDebugBuild)
				{
					Debug.Log("Reporting Score to Game Center : Total Gluddle "  + TotalNumOfGluddleStored);
				}
				Social.ReportScore(TotalNumOfGluddleStored, "Totalgluddle", (bool result) => {
				});
				
				
				int TotalBullKilled = PlayerPrefs.GetInt("KillBullTotal");
				
				
				if(Debug.isDebugBuild)
				{
					Debug.Log("Reporting Score to Game Center : Total Bull "  + TotalBullKilled);
				}
				
				Social.ReportScore(TotalBullKilled, "Totalbull", (bool result) => {
				});
				
				
				
				int BreakingBack = PlayerPrefs.GetInt("BreakingBack");
				int DeepImpact = PlayerPrefs.GetInt("DeepImpact");
				int Avalanche = PlayerPrefs.GetInt("Avalanche");
				int Ballerina = PlayerPrefs.GetInt("Ballerina");
				int Occupy = PlayerPrefs.GetInt("Occupy");
				
				if(Debug.isDebugBuild)
				{
					Debug.Log("Reporting Progress to Game Center : BreakingBack "  + BreakingBack);
				}
				
				// Achievement progress is a percentage: counts map 1:1 to percent and are capped
				// at 100 above 99.
				if(BreakingBack > 99)
				{
					Social.ReportProgress("BreakingBack", 100.0f, (bool result) => {
					});
				} else {
					Social.ReportProgress("BreakingBack", BreakingBack, (bool result) => {
					});
				}
				
				
				if(Debug.isDebugBuild)
				{
					Debug.Log("Reporting Progress to Game Center : DeepImpact "  + DeepImpact);
				}

				if(DeepImpact > 99)
				{
					
					Social.ReportProgress("DeepImpact", 100.0f, (bool result) => {
					});
				} else {
					Social.ReportProgress("DeepImpact", DeepImpact, (bool result) => {
					});
				}
				
				
				if(Debug.isDebugBuild)
				{
					Debug.Log("Reporting Progress to Game Center : EyesWideShut "  + TotalBullKilled);
				}

				if(TotalBullKilled > 99)
				{
				
					Social.ReportProgress("EyesWideShut", 100.0f, (bool result) => {
					});
				} else {
					Social.ReportProgress("EyesWideShut", TotalBullKilled,  (bool result) => {
					});
				}
				
				
				if(Debug.isDebugBuild)
				{
					Debug.Log("Reporting Progress to Game Center : Demonstration "  + (TotalNumOfOiStored/10f));
				}

				// 1000 stored oi make 100 percent, so 450 reports 45.
				if(TotalNumOfOiStored > 999)
				{
					Social.ReportProgress("Demonstration", 100.0f, (bool result) => {
					});
				} else {
					Social.ReportProgress("Demonstration", TotalNumOfOiStored/10.0f, (bool result) => {
					});
				}
				
				
				if(Debug.isDebugBuild)
				{
					Debug.Log("Reporting Progress to Game Center : Protest "  + TotalNumOfOiStored/100.0f);
				}


				// Reported only after 1000 oi; 10000 make 100 percent, e.g. 5000 reports 50.
				if(TotalNumOfOiStored > 999)
				{
					if(TotalNumOfOiStored > 9999)
					{
						Social.ReportProgress("Protest", 100.0f, (bool result) => {
						});
					} else {
						Social.ReportProgress("Protest", TotalNumOfOiStored/100.0f, (bool result) => {
						});
					}
				}
				
				
				
				if(Debug.isDebugBuild)
				{
					Debug.Log("Reporting Progress to Game Center : Outcry "  + TotalNumOfOiStored/250.0f);
				}
				
				// Reported only after 10000 oi; 25000 make 100 percent, e.g. 15000 reports 60.
				if(TotalNumOfOiStored > 9999)
				{
					if(TotalNumOfOiStored > 24999)
					{
						Social.ReportProgress("Outcry", 100.0f, (bool result) => {
						});
					} else {
						Social.ReportProgress("Outcry", TotalNumOfOiStored/250.0f, (bool result) => {
						});
					}
				}
				
				
				
				if(Debug.isDebugBuild)
				{
					Debug.Log("Reporting Progress to Game Center : Avalanche "  + Avalanche*2.0f);
				}
	
				// Each count is worth 2 percent, so 30 reports 60 and 50 or more reports 100.
				if(Avalanche > 49)
				{
					
					Social.ReportProgress("Avalanche", 100.0f, (bool result) => {
					});
				} else {
					Social.ReportProgress("Avalanche", Avalanche*2.0f, (bool result) => {
					});
				}
				
				
				
				
				if(Debug.isDebugBuild)
				{
					Debug.Log("Reporting Progress to Game Center : Ballerina "  + Ballerina*2.0f);
				}

				if(Ballerina > 49)
				{
					Social.ReportProgress("Ballerina", 100.0f, (bool result) => {
					});
				} else {
					Social.ReportProgress("Ballerina", Ballerina*2.0f, (bool result) => {
					});
				}
				
				
				
				if(Debug.isDebugBuild)
				{
					Debug.Log("Reporting Progress to Game Center : Occupy "  + Occupy);
				}

				// Only this last report's callback sets GCfinished, whatever the result; that
				// releases the waits in TriggerNextNow and TriggerThis.
				if(Occupy > 99)
				{

					
					Social.ReportProgress("Occupy", 100.0f, (bool result) => {
						if (result)
						{
							GCfinished = true;
						}
						else
						{
							GCfinished = true;
						}
					});
				} else {
					Social.ReportProgress("Occupy", Occupy,  (bool result) => {
						if (result)
						{
							GCfinished = true;
						}
						else
						{
							GCfinished = true;
						}
					});
				}
				
				AlreadyCalculated2 = true;
				
			}
			
			else
			{
				if(Debug.isDebugBuild)
				{
					Debug.Log("GameCenter Not Authenticated");
				}
			}
			
		}
		
		else
		{
			if(Debug.isDebugBuild)
			{
				Debug.Log("Do not use GameCenter");
			}
		}
	}
	
	/// <summary>
	/// Fades audio and shows the shade quickly (0.05 s), then polls for the scene change after 0.2
	/// s.
	/// </summary>
	public virtual void TriggerNext()
	{
		Waiting2 = true;
		Invoke("TriggerNextNow", 0.2f);


		Invoke("ShowShade", 0.05f);
		FadeOut();
	}
	

	
	public virtual void TriggerNextNow()
	{
		if(Debug.isDebugBuild)
		{
			Debug.Log("Trigger NextLevelcheck");
		}
		
		// Proceeds when reporting finished, the social platform is off, authentication failed, or
		// more than 20 retries passed (about 2 s); otherwise it retries every 0.1 s.
		if(GCfinished || GameCenter != 0 || GameCenterSucces == false || WaitForGameCenterreporting > 20)
		{
			MainLevelScript_Clone.NextLevelTrigger();
			
			if(Debug.isDebugBuild)
			{
				Debug.Log("Trigger NextLevel");
			}
			
		} else {
			Invoke("TriggerNextNow", 0.1f);
			WaitForGameCenterreporting++;
		}
	}

	public virtual void ShowShade()
	{
		MainLevelScript_Clone.ShowShade();
		
	}
	
	/// <summary>
	/// Each call lowers the listener volume by 0.2 while it is above zero, so 1.0 drops to about
	/// zero after five calls, about 0.25 s.
	/// </summary>
	public virtual void FadeOut()
	{
		if(Debug.isDebugBuild)
		{
			Debug.Log("FadeOut");
		}
		
		// typeof never yields null, so each call schedules another 0.05 s later for as long as
		// this object is alive.
		if(typeof(AudioListener) != null)
		{
			
			if(AudioListener.volume > 0)
			{
				AudioListener.volume -= 0.2f;
			}
			
			if(Debug.isDebugBuild)
			{
				Debug.Log("Fadeout + volume" + AudioListener.volume);
			}
			Invoke("FadeOut", 0.05f);
		}
		
	}
	
	/// <summary>
	/// Same polling rule as TriggerNextNow, but reloads the current level; both share
	/// WaitForGameCenterreporting.
	/// </summary>
	public virtual void TriggerThis()
	{
		if(Debug.isDebugBuild)
		{
			Debug.Log("Trigger Same Level");
		}
		
		
		
		if(GCfinished || GameCenter != 0 || GameCenterSucces == false || WaitForGameCenterreporting > 20)
		{
			MainLevelScript_Clone.ThisLevelTrigger();
			
			if(Debug.isDebugBuild)
			{
				Debug.Log("Trigger Same Level - do it!");
			}
		} else {
			Invoke("TriggerThis", 0.1f);
			WaitForGameCenterreporting++;
		}
		
		
		
		
	}
	
	

	public virtual int TouchToRowIndex (Vector2 touchPos)
	{
		float y = Screen.height - touchPos.y; // flip y-coordinate
		y += scrollPosition.y; // add amount scrolled by user
		y -= windowMargin.y; // subtract off where the window is drawn
		y -= listMargin.y; // subtract off the gap between the window top and the top of the list
		// Example: screen height 640, touch y 500, scroll 760, zero margins, row height 380 gives
		// (140 + 760) / 380 = 2.
		int iRow =(int)(y/rowSize.y);
		// make sure we return a valid row (0-numRows)
		iRow = Mathf.Min(iRow, numRows);
		
		return iRow;
	}
	
	public virtual void OpenLevel (int iRow)
	{
		
		
		
		// Launching levels is handled only on the list scenes; elsewhere the call does nothing.
		if(Application.loadedLevelName == "levelselect_final" || Application.loadedLevelName == "levelselect_final_gen3")
		{
			
			// Level 1 loads the intro scene by name; on OldDevice every named scene goes through
			// the transfer scene with its target in "GotoLevel".
			if(iRow == 1)
			{
				
				PlayerPrefs.SetInt("TutorialState", 1);
				
				audio.PlayOneShot(selectsound, 0.5F);
				

				if(OldDevice == 1)
				{
					PlayerPrefs.SetString("GotoLevel", "intro_gen3");
					Application.LoadLevel("transfer_olddevice");
				}
				else
				{
					Application.LoadLevel("intro");
				}
				
			} 
		
			else if(iRow == 2)
			{
				// Levels 2, 5 and 8 set tutorial states 2 to 4 and load by build index, e.g. 5 + 8
				// = 13.
				PlayerPrefs.SetInt("TutorialState", 2);
				
				audio.PlayOneShot(selectsound, 0.5F);
				Application.LoadLevel(leveloffset + iRow);
				
			} 
			
			
			else if(iRow == 5)
			{
				PlayerPrefs.SetInt("TutorialState", 3);
				
				audio.PlayOneShot(selectsound, 0.5F);
				Application.LoadLevel(leveloffset + iRow);
				
			} 
			else if(iRow == 8)
			{
				PlayerPrefs.SetInt("TutorialState", 4);
				
				audio.PlayOneShot(selectsound, 0.5F);
				Application.LoadLevel(leveloffset + iRow);
				
			} 
			else
			{
			
				// Every other level sets tutorial state 10 and stores its title for the loaded
				// scene to read.
				PlayerPrefs.SetInt("TutorialState", 10);
				
				TheChosenLevel = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(levelnames2[iRow], typeof(string));
				PlayerPrefs.SetString("LoadedLevelName", TheChosenLevel);
				if(Debug.isDebugBuild)
				{
					Debug.Log("Set Level name to " + TheChosenLevel);
				}

				audio.PlayOneShot(selectsound, 0.5F);
				
				Application.LoadLevel(leveloffset + iRow);
			}
		}
		


	}
	
	public virtual void FixedUpdate()
	{
		
	
		// Follows the device between the two landscape orientations; portrait readings leave the
		// screen as it is.
		if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeLeft)
		{
			
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			
		}
		
		if(Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight)
		{
			
			Screen.orientation = ScreenOrientation.LandscapeRight;
			
		}
		

	}
	
	/// <summary>
	/// Creates a looping music object named "MenuMusic" that survives scene loads, so Start can
	/// find it and not start a second copy.
	/// </summary>
	public virtual void PlayClip (AudioClip sound)
	{
		
		GameObject MenuMusic = new GameObject("MenuMusic");
		AudioSource source = (AudioSource) MenuMusic.AddComponent(typeof(AudioSource));
		source.clip = sound;
		source.volume = 0.33f;
		source.priority = 1;
		
		source.Play();
		source.loop = true;
		DontDestroyOnLoad(MenuMusic);
		
	}
	
	/// <summary>
	/// The flag set here gates ProcessGameCenter's reporting and the trigger polls; a failure only
	/// logs.
	/// </summary>
	public virtual void ProcessAuthentication (bool success) {
		if (success) {
			Debug.Log ("Authenticated, checking achievements");
			GameCenterSucces = true;
			
			
			UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ShowDefaultAchievementCompletionBanner (true);
			
			
		} else
			Debug.Log ("Failed to authenticate");
	}
	
	
	public virtual void OnApplicationFocus ()
	{
		
		if(Debug.isDebugBuild)
		{
			Debug.Log("OnapplicationFocus called!!!!!!!!!!!!!!!!!");
		}
	}
	
	
	/// <summary>
	/// Only the list freezes on pause, with a time scale near zero and paused audio; resuming
	/// restores both.
	/// </summary>
	public virtual void OnApplicationPause (bool pause)
	{
		
		
		if(EndLevel2 == false)
		{
			if(pause)
			{
				Time.timeScale = 0.00000001f;
				AudioListener.pause = true;
				
				System.GC.Collect();
				
				if(Debug.isDebugBuild)
				{
					Debug.Log("Application Paused");
				}
				
				
			}
			
			else
			{
				Time.timeScale = 1.0f;
				AudioListener.pause = false;
				
				if(Debug.isDebugBuild)
				{
					Debug.Log("Application Resumed");
				}
			}
			
			
			
		}
		
	}
	
		
	/// <summary>
	/// The count starts from zero; ShowScore then runs every 0.05 s after 0.1 s until state 99
	/// cancels it.
	/// </summary>
	public virtual void CalculateScore()
	{
		
		DisplayScore = 0;
		
		ScoreAnimationName = "Level Complete";
		
		InvokeRepeating("ShowScore", 0.1f, 0.05f);
		
		
	}
	
	public virtual void ShowScore()
	{

		switch(ScoreDisplayState) {
		// Without badge 1, ten steps of 250 add the 2500 base bonus; with it, one zero step passes
		// straight to the badge stages.
		case 0:
			if(Badge1 == false)
			{
				countInterval = 250.0f;
				countTimes = 10;
				ScoreDisplayState = 1;
			} else {
				countInterval = 0.0f;
				countTimes = 1;
				ScoreDisplayState = 1;
			}
			break;
		
			case 1:
				DisplayScore += countInterval;
				PlayPing1();
				
				countTimes--;
				if(countTimes == 0)
				{

			// Each badge stage adds 10 steps of 1000, so one badge gives 10000, two give 20000 and
			// three give 30000, matching the bonus tiers.
			if(Badge1 == true)
			{
				UnlockBadge1 = true;
				audio.pitch = 1.0f;
				audio.PlayOneShot(BadgeSound1, 0.15F);
				countInterval = 1000.0f;
				countTimes = 10;
				ScoreDisplayState = 2;
			}
			else
			{
				// The coin stage adds coinslast * 1000 in ten equal steps, e.g. 3 coins add 300
				// per step.
				countInterval = 1000.0f * coinslast / 10.0f;
				countTimes = 10;
				ScoreDisplayState = 5;
			}
				}
			break;
			
			case 2:
				ScoreAnimationName = "Blue Badge Score";
				DisplayScore += countInterval;
				PlayPing1();
				
				countTimes--;
				if(countTimes == 0)
				{


			if(Badge2 == true)
			{
				UnlockBadge2 = true;
				audio.pitch = 1.0f;
				audio.PlayOneShot(BadgeSound2, 0.25F);
				countInterval = 1000.0f;
				countTimes = 10;
				ScoreDisplayState = 3;
			}
			else
			{
				countInterval = 1000.0f * coinslast / 10.0f;
				countTimes = 10;
				ScoreDisplayState = 5;
			}
				}
			break;
			
			
			case 3:
				ScoreAnimationName = "Pink Badge Score";
				DisplayScore += countInterval;
				PlayPing1();
				
				countTimes--;
				if(countTimes == 0)
				{
			
			if(Badge3 == true)
			{
				UnlockBadge3 = true;
				audio.pitch = 1.0f;
				audio.PlayOneShot(BadgeSound3, 0.15F);

				countInterval = 1000.0f;
				countTimes = 10;
				ScoreDisplayState = 4;

			}
			else
			{
						countInterval = 1000.0f * coinslast / 10.0f;
						countTimes = 10;
						ScoreDisplayState = 5;
			}

				}
			break;
			
			
			
			case 4:
				ScoreAnimationName = "Green Badge Score";
				DisplayScore += countInterval;
				PlayPing1();
				
				countTimes--;
				if(countTimes == 0)
				{

				countInterval = 1000.0f * coinslast / 10.0f;
				countTimes = 10;
				ScoreDisplayState = 5;


				}
			break;
			
			
			case 5:
			if(Debug.isDebugBuild)
			{
				Debug.Log("start cOin! CoinsLast: " + coinslast);
			}

			// With no coins the stage is skipped at once, and the oi step size is prepared.
			if(coinslast > 0)
			{
				ScoreAnimationName = "Coin Bonus";
				DisplayScore += countInterval;
				
				PlayPing1();
				
				countTimes--;
				if(countTimes == 0)
				{

					// The oi stage adds 11 * numofoilast in ten steps, matching the score formula.
					countInterval = 11.0f * numofoilast / 10.0f;
					countTimes = 10;
					ScoreDisplayState = 7;

				}
			} else {

				countInterval = 11.0f * numofoilast / 10.0f;
				countTimes = 10;
				ScoreDisplayState = 7;
			}
			break;
			
			
			case 7:
			if(numofoilast > 0)
			{
				ScoreAnimationName = "Oi Bonus";
				DisplayScore += countInterval;
				
				PlayPing1();
				
				countTimes--;
				if(countTimes == 0)
				{
					countInterval = SceneryPoints / 10.0f;
					countTimes = 10;
					ScoreDisplayState = 8;

				}
				} else {
					
					countInterval = SceneryPoints / 10.0f;
					countTimes = 10;
					ScoreDisplayState = 8;
				}
			break;
			
			
			
			case 8:
			if(SceneryPoints > 0)
			{
				ScoreAnimationName = "Scenery Bonus";
				DisplayScore += countInterval;
				
				PlayPing1();
				
				countTimes--;
				if(countTimes == 0)
				{
					countInterval = StylePoints / 10.0f;
					countTimes = 10;
					ScoreDisplayState = 9;

				}

				} else {
					
					countInterval = StylePoints / 10.0f;
					countTimes = 10;
					ScoreDisplayState = 9;
				}
			break;
			
			
			
			case 9:
			if(StylePoints > 0)
			{
				ScoreAnimationName = "Style Bonus";
				DisplayScore += countInterval;
				
				PlayPing1();
				
				countTimes--;
				if(countTimes == 0)
				{
					ScoreDisplayState = 99;
				}

				} else {
					
					ScoreDisplayState = 99;
				}
			break;
			
			
			// The counted float sum may drift from the stored integer, so the display snaps to
			// TotalPointsNow before comparing with the old best.
			case 99:
			
			ScoreAnimationName = "Final Score";
			if(Debug.isDebugBuild)
			{
				Debug.Log("DisplayScore vs. TotalPointsNow = " + DisplayScore + " vs. " + TotalPointsNow);
			}
			
			
			
			DisplayScore = TotalPointsNow;


			if(DisplayScore > countHiscore)
			{
				HighScoreNow = true;
				
				PlayPing5();
			}
			
			// Stops the repeating call, ending the count.
			CancelInvoke("ShowScore");
			break;
			
			
			
			
			default:
			
			break;
			
		}
	}
	
	/// <summary>
	/// Ping1Pitch is set to 1 in Awake; the pitch is reset each time because the badge sounds also
	/// set it.
	/// </summary>
	public virtual void PlayPing1()
	{
		audio.pitch = Ping1Pitch;
		audio.PlayOneShot(PlingSound1, 0.02F);
		
	}
	
	public virtual void PlayPing2()
	{
		audio.pitch = 1.0f;
		audio.PlayOneShot(PlingSound2, 0.05F);
		
	}
	
	
	public virtual void PlayPing5()
	{
		audio.pitch = 1.0f;
		audio.PlayOneShot(PlingSound5, 0.05F);
		
	}
	
	public virtual void CalculateTotalScore()
	{
		TotalScore = 0;
		
		 // Sums the stored best of levels 1 to 89; levels with no stored score add 0.
		 for (int u = 1; u < 90; u++) {
			
			 int checkscore = PlayerPrefs.GetInt("HighestScore" + u);
			 
			 TotalScore += checkscore;
		 
		 }
		
		if(Debug.isDebugBuild)
		{
			Debug.Log("Totalscore " + TotalScore);
		}

	}
}
