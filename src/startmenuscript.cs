/*
 * Runs the main menu. Awake and Start prepare layout sizes, music, audio and time state, social
 * sign-in and the news fetch the same way class o does, and OnGUI waits the same half second
 * before drawing. It draws a logo, scaled to 80% on screens wider than 5:3, and three buttons,
 * Play, Social and Credits. Each button plays a select sound, sets one flag and loads a scene.
 * Screens under 800 pixels wide always go to the gen3 scenes, and wider ones choose by OldDevice.
 * FixedUpdate keeps the screen orientation on whichever landscape side the device reports.
 */
using UnityEngine;
using System.Collections;
[System.Serializable] public class startmenuscript : MonoBehaviour
{
	public int GameCenter;
	public int nomRows;
	public int nomCols;
	public int n;
	public int maxAllowedLevel;
	public int i;
	public int j;
	public Texture EmptyTexture;
	public Texture EmptyTexture2;
	public GUISkin PauseSkin;
	public Texture2D Logo;
	public Font Font2;
	public float width;
	public float height;
	public Texture LockTexture;
	public Texture NextButtonTexture;
	public Texture PreviousButtonTexture;
	public bool ButtonTouch;
	/// <summary>
	/// Set by Main; OnGUI centres the logo on ScreenWidth, while every other position reads
	/// Screen.width directly.
	/// </summary>
	public float ScreenWidth;
	public float ScreenHeight;
	public Rect PauseMenuRect;
	public bool PauseMenuOn;
	public float PauseLeft;
	public float PauseTop;
	public float PauseTop2;
	public float PauseVspacer;
	public float PauseButtonWidth;
	public float PauseButtonHeight;
	public float PauseButtonSize;
	public float scaled2;
	public float scaled3;
	public bool PlayBool;
	public bool InstructionsBool;
	public bool MoreBool;
	/// <summary>
	/// True from construction until Resetwaiting runs half a second after Start; OnGUI draws
	/// nothing before then.
	/// </summary>
	public bool Waiting;
	public AudioClip menumusic;
	public AudioClip selectsound;
	public AudioClip oisound;
	public string siteData;
	public int numofgluddlestored;
	public int numofbullstored;
	public string StyleLoading;
	public float hcalc;
	public float vcalc;
	public float vcalc2;
	/// <summary>
	/// Only the wide-screen branch of OnGUI reads OldDevice; the small-screen branch always uses
	/// the gen3 scenes.
	/// </summary>
	public int OldDevice;
	public int LiteVersion;

	public startmenuscript()
	{
		this.PauseMenuRect = new Rect(0, 0, this.ScreenWidth, this.ScreenHeight);
		this.Waiting = true;
	}

	public virtual void Awake()
	{
		this.OldDevice = PlayerPrefs.GetInt("OldDevice");
		this.LiteVersion = PlayerPrefs.GetInt("LiteVersion");
		MonoBehaviour.print(Application.loadedLevelName);
		if (Screen.width < 800) this.StyleLoading = "loadingsmall"; else this.StyleLoading = "loadingbig";
		this.PlayBool = false;
		this.InstructionsBool = false;
		this.MoreBool = false;
		GameObject sourc = GameObject.Find("MenuMusic");
		// Reuses the surviving MenuMusic object when one exists, so the track does not start
		// twice.
		if (sourc){} else this.PlayClip(this.menumusic);
		int width2 = Screen.width;
		int height2 = Screen.height;
		// At 800×480, PauseLeft is 200, PauseTop 97.5, PauseTop2 24, button width 400 and button
		// height 72.
		this.PauseLeft = 0.25f * width2;
		this.PauseTop = 0.203125f * height2;
		this.PauseTop2 = 0.05f * height2;
		this.PauseButtonWidth = 0.5f * width2;
		this.PauseButtonHeight = 0.15f * height2;
		this.PauseButtonSize = 0.104166664f * width2;
		this.scaled2 = 0.003125f * height2;
		this.scaled3 = 0.0046875f * height2;
		this.numofgluddlestored = PlayerPrefs.GetInt("numofgluddlestored");
		this.numofbullstored = PlayerPrefs.GetInt("numofbullstored");
		this.hcalc = 0.0010416667f * Screen.width;
		this.vcalc = 0.0015625f * Screen.height;
		float deviceRatio = (float)Screen.width / Screen.height;
		// This reduces to width×0.0010416667, the same value as hcalc, so the logo's vertical
		// offset scales with width.
		this.vcalc2 = deviceRatio / 1.5f * this.vcalc;
	}

	public virtual void Start()
	{
		this.GameCenter = PlayerPrefs.GetInt("DisableGameCenter");
		MonoBehaviour.print("GameCENTER = " + this.GameCenter);
		if (this.GameCenter == 0)
		{
			Social.localUser.Authenticate(this.ProcessAuthentication);
			UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
		}
		this.audio.volume = 0.33f;
		this.audio.PlayOneShot(this.oisound);
		this.StartCoroutine(this.GetSiteData());
		this.nomRows = 6;
		this.nomCols = 4;
		this.n = 1;
		this.maxAllowedLevel = 21;
		this.i = 0;
		this.j = 0;
		AudioListener.pause = false;
		AudioListener.volume = 1f;
		Time.timeScale = 1f;
		// Time.timeScale is set to 1 first because Invoke waits in scaled time.
		this.Invoke("Resetwaiting", 0.5f);
	}

	public virtual void Resetwaiting()
	{
		this.Waiting = false;
	}

	public virtual void PlayClip(AudioClip sound)
	{
		GameObject musicObject = new GameObject("MenuMusic");
		AudioSource audioSource = (AudioSource)musicObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		audioSource.priority = 1;
		audioSource.volume = 0.33f;
		audioSource.Play();
		audioSource.loop = true;
		DontDestroyOnLoad(musicObject);
	}

	public virtual void OnGUI()
	{
		if (!this.Waiting)
		{
			GUI.skin = this.PauseSkin;
			// At 1280×720 the ratio is 0.5625, which takes the reduced logo; at 1024×768 it is
			// 0.75, which takes the full logo. Values of 0 or below also take the full logo.
			float screenRatio = Screen.height * 1f / Screen.width;
			if (!(screenRatio >= 0.6f || screenRatio <= 0))
			{
				print("Probably 16:9 device - " + screenRatio);
				// At 1920 wide, hcalc is 2, so the full logo is 774×378 and the reduced one is
				// about 619×302.
				GUI.DrawTexture(new Rect(this.ScreenWidth / 2 - 193 * this.hcalc * 0.8f, 38 * this.vcalc2 * 0.8f, 387 * this.hcalc * 0.8f, 189f * this.hcalc * 0.8f), this.Logo, ScaleMode.StretchToFill, true, 1f);
			} else GUI.DrawTexture(new Rect(this.ScreenWidth / 2 - 193 * this.hcalc, 38 * this.vcalc2, 387 * this.hcalc, 189f * this.hcalc), this.Logo, ScaleMode.StretchToFill, true, 1f);
			// The empty box fills the slot at PauseTop, one step above the first button.
			GUI.Box(new Rect(this.PauseLeft, this.PauseTop, this.PauseButtonWidth, this.PauseButtonHeight), string.Empty);
			if (this.PlayBool || this.InstructionsBool || this.MoreBool)
			{
				if (this.PlayBool)
				{
					GUI.skin = this.PauseSkin;
					GUI.BeginGroup(new Rect(Screen.width / 2 - 400 * this.hcalc, Screen.height / 2.1f, 800 * this.hcalc, Screen.height));
					GUI.EndGroup();
				}
				else
					if (this.InstructionsBool)
					{
						GUI.skin = this.PauseSkin;
						GUI.BeginGroup(new Rect(Screen.width / 2 - 400 * this.hcalc, Screen.height / 2.1f, 800 * this.hcalc, Screen.height));
						GUI.EndGroup();
					}
					else
						if (this.MoreBool)
						{
						}
			}
			else
				if (Screen.width < 800)
				{
					// Button k sits at PauseTop + k×(PauseTop2 + PauseButtonHeight); at 800×480
					// the three tops are 193.5, 289.5 and 385.5, and the last ends at 457.5.
					if (GUI.Button(new Rect(this.PauseLeft, this.PauseTop2 + this.PauseTop + this.PauseButtonHeight, this.PauseButtonWidth, this.PauseButtonHeight), "Play", "CustomButton"))
					{
						// Setting the flag sends any later OnGUI pass in this frame to the branch
						// that draws no buttons.
						this.PlayBool = true;
						this.audio.PlayOneShot(this.selectsound);
						// GotoLevel is written before the load, so it is already stored when
						// transfer_olddevice starts.
						PlayerPrefs.SetString("GotoLevel", "levelselect_final_gen3");
						Application.LoadLevel("transfer_olddevice");
					}
					if (GUI.Button(new Rect(this.PauseLeft, this.PauseTop + 2 * this.PauseTop2 + 2 * this.PauseButtonHeight, this.PauseButtonWidth, this.PauseButtonHeight), "Social", "CustomButton"))
					{
						this.audio.PlayOneShot(this.selectsound);
						// Time scale and listener pause are reset before leaving, so the next
						// scene does not start stopped or silent.
						Time.timeScale = 1;
						this.InstructionsBool = true;
						AudioListener.pause = false;
						Application.LoadLevel("moremenu_social_gen3");
					}
					if (GUI.Button(new Rect(this.PauseLeft, this.PauseTop + 3 * this.PauseTop2 + 3 * this.PauseButtonHeight, this.PauseButtonWidth, this.PauseButtonHeight), "Credits", "CustomButton"))
					{
						this.audio.PlayOneShot(this.selectsound);
						this.MoreBool = true;
						Time.timeScale = 1;
						Application.LoadLevel("moremenu_credits_gen3");
					}
				}
				else
				{
					// Above 1500 pixels the shared skin's font becomes Font2, which affects every
					// control drawn afterwards with PauseSkin.
					if (Screen.width > 1500) GUI.skin.font = this.Font2;
					if (GUI.Button(new Rect(this.PauseLeft, this.PauseTop + this.PauseTop2 + this.PauseButtonHeight, this.PauseButtonWidth, this.PauseButtonHeight), "Play"))
					{
						this.PlayBool = true;
						this.audio.PlayOneShot(this.selectsound);
						// Only old devices go through transfer_olddevice; other wide screens open
						// levelselect_final directly.
						if (this.OldDevice == 1)
						{
							PlayerPrefs.SetString("GotoLevel", "levelselect_final_gen3");
							Application.LoadLevel("transfer_olddevice");
						}
						else Application.LoadLevel("levelselect_final");
					}
					if (GUI.Button(new Rect(this.PauseLeft, this.PauseTop + 2 * this.PauseTop2 + 2 * this.PauseButtonHeight, this.PauseButtonWidth, this.PauseButtonHeight), "Social"))
					{
						this.InstructionsBool = true;
						this.audio.PlayOneShot(this.selectsound);
						Time.timeScale = 1;
						AudioListener.pause = false;
						if (this.OldDevice == 1) Application.LoadLevel("moremenu_social_gen3"); else Application.LoadLevel("moremenu_social");
					}
					if (GUI.Button(new Rect(this.PauseLeft, this.PauseTop + 3 * this.PauseTop2 + 3 * this.PauseButtonHeight, this.PauseButtonWidth, this.PauseButtonHeight), "Credits"))
					{
						this.MoreBool = true;
						this.audio.PlayOneShot(this.selectsound);
						Time.timeScale = 1;
						if (this.OldDevice == 1) Application.LoadLevel("moremenu_credits_gen3"); else Application.LoadLevel("moremenu_credits");
					}
				}
		}
	}

	public virtual void StopThis()
	{
		AudioListener.pause = false;
	}

	public virtual void AutoForward()
	{
	}

	public virtual void FixedUpdate()
	{
		// The orientation is assigned only when it differs, so FixedUpdate does not reassign it on
		// every step; portrait and flat readings leave the orientation unchanged.
		if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeLeft) Screen.orientation = ScreenOrientation.LandscapeLeft;
		if (Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight) Screen.orientation = ScreenOrientation.LandscapeRight;
	}

	/// <summary>
	/// This works the same way as the quality screen. Counts are sent once and zeroed when the
	/// request succeeds, and an empty reply never replaces the cached siteData.
	/// </summary>
	public virtual IEnumerator GetSiteData()
	{
		string urly = null;
		if (this.numofgluddlestored == 0) if (this.LiteVersion == 1) urly = "http://www.game-news.example/gamedata/internetmessage2.php"; else urly = "http://www.game-news.example/gamedata/internetmessage.php"; else
		{
			if (this.LiteVersion == 1) urly = "http://www.game-news.example/gamedata/internetmessage2.php?d=97786763gn" + this.numofgluddlestored + "xb44bn" + this.numofbullstored; else urly = "http://www.game-news.example/gamedata/internetmessage.php?d=97786763gn" + this.numofgluddlestored + "xb44bn" + this.numofbullstored;
		}
		WWW www = new WWW(urly);
		yield return www;
		if (this.numofgluddlestored != 0 && www.error == null)
		{
			PlayerPrefs.SetInt("numofgluddlestored", 0);
			PlayerPrefs.SetInt("numofbullstored", 0);
		}
		this.siteData = www.text;
		if (this.siteData != null && this.siteData != string.Empty) PlayerPrefs.SetString("siteData", this.siteData);
	}

	public virtual void ProcessAuthentication(bool success)
	{
		if (success) Debug.Log("Authenticated, checking achievements"); else Debug.Log("Failed to authenticate");
	}

	public virtual void ProcessLoadedAchievements(UnityEngine.SocialPlatforms.IAchievement[] achievements)
	{
		if (achievements.Length == 0) Debug.Log("Error: no achievements found"); else Debug.Log("Got " + achievements.Length + " achievements");
	}

	public virtual void Main()
	{
		// Gives OnGUI the screen width for centring the logo.
		this.ScreenWidth = Screen.width;
		this.ScreenHeight = Screen.height;
	}
}
