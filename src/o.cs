/*
 * Runs a quality-settings screen shown before the intro. Awake reads device flags and stored
 * counts from PlayerPrefs, sizes the layout as fractions of the screen, and starts looping menu
 * music unless an earlier scene left it playing. Start signs in the social user unless that is
 * disabled, resets global audio and time state, starts the GetSiteData coroutine, and schedules
 * Resetwaiting so OnGUI begins drawing after half a second. OnGUI shows the current quality level,
 * buttons that change it and save the new value, and a Continue button that loads one of two intro
 * scenes chosen by OldDevice.
 */
using UnityEngine;
using System.Collections;
[System.Serializable] public class o : MonoBehaviour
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
	public int CurrentLevel;
	public float width;
	public float height;
	public Texture LockTexture;
	public Texture NextButtonTexture;
	public Texture PreviousButtonTexture;
	public bool ButtonTouch;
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
	/// Starts true and is cleared only by Resetwaiting, so OnGUI draws nothing for the first half
	/// second after Start.
	/// </summary>
	public bool Waiting;
	public AudioClip menumusic;
	public AudioClip selectsound;
	public AudioClip oisound;
	public string siteData;
	/// <summary>
	/// Read in Awake, which runs before Start launches GetSiteData, so the request is built from
	/// these loaded values.
	/// </summary>
	public int numofgluddlestored;
	public int numofbullstored;
	public string StyleLoading;
	public float hcalc;
	public float vcalc;
	public float vcalc2;
	/// <summary>
	/// GetInt returns 0 for a missing key, so these are 0 until a value is stored; only the value 1
	/// switches the intro scene or the request address.
	/// </summary>
	public int OldDevice;
	public int LiteVersion;
	public int SetQualityOnAndroid;

	public o()
	{
		this.PauseMenuRect = new Rect(0, 0, this.ScreenWidth, this.ScreenHeight);
		this.Waiting = true;
	}

	public virtual void Awake()
	{
		this.OldDevice = PlayerPrefs.GetInt("OldDevice");
		this.LiteVersion = PlayerPrefs.GetInt("LiteVersion");
		MonoBehaviour.print(Application.loadedLevelName);
		// The same 800-pixel width threshold splits OnGUI between the small-screen styles and the
		// default ones.
		if (Screen.width < 800) this.StyleLoading = "loadingsmall"; else this.StyleLoading = "loadingbig";
		this.PlayBool = false;
		this.InstructionsBool = false;
		this.MoreBool = false;
		// PlayClip marks the music object DontDestroyOnLoad, so on a return to this scene the
		// object found by name is still playing, and creating another would play a second copy of
		// the track.
		GameObject sourc = GameObject.Find("MenuMusic");
		if (sourc){} else this.PlayClip(this.menumusic);
		int width2 = Screen.width;
		int height2 = Screen.height;
		// At 1280×720, PauseLeft is 320, PauseTop about 146, PauseTop2 36, button width 640 and
		// button height 108.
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
		// hcalc is 1.0 at 960 pixels wide and 2.0 at 1920; vcalc is 1.0 at 640 pixels high.
		this.hcalc = 0.0010416667f * Screen.width;
		this.vcalc = 0.0015625f * Screen.height;
		// (width/height)/1.5 × height×0.0015625 reduces to width×0.0010416667, so vcalc2 equals
		// hcalc up to rounding; at 1920×1080 both are 2.0.
		float deviceRatio = (float)Screen.width / Screen.height;
		this.vcalc2 = deviceRatio / 1.5f * this.vcalc;
	}

	public virtual void Start()
	{
		// Sign-in runs unless DisableGameCenter holds a nonzero value, because a missing key reads
		// as 0.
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
		// A previous scene may have left audio paused or time stopped. Time.timeScale must be 1
		// before the Invoke below, because Invoke counts scaled time and would not fire at a scale
		// of 0.
		AudioListener.pause = false;
		AudioListener.volume = 1f;
		Time.timeScale = 1f;
		this.Invoke("Resetwaiting", 0.5f);
	}

	public virtual void Resetwaiting()
	{
		this.Waiting = false;
	}

	public virtual void PlayClip(AudioClip sound)
	{
		// The name must stay MenuMusic, because Awake looks the object up by that name to decide
		// whether to start the music.
		GameObject musicObject = new GameObject("MenuMusic");
		AudioSource audioSource = (AudioSource)musicObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		audioSource.priority = 1;
		audioSource.volume = 0.33f;
		audioSource.Play();
		audioSource.loop = true;
		// The object survives scene loads, so the loop keeps playing when another scene loads.
		DontDestroyOnLoad(musicObject);
	}

	public virtual void OnGUI()
	{
		if (!this.Waiting)
		{
			GUI.skin = this.PauseSkin;
			GUI.Box(new Rect(this.PauseLeft, this.PauseTop, this.PauseButtonWidth, this.PauseButtonHeight), string.Empty);
			// When any of the three flags is set, an empty group replaces the menu and no buttons
			// are drawn.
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
					// Reread on every OnGUI call, so the label follows a button press on the next
					// pass; the value also indexes QualitySettings.names for the level's display
					// name.
					this.CurrentLevel = QualitySettings.GetQualityLevel();
					GUI.Label(new Rect(this.PauseLeft, this.PauseTop / 2, this.PauseButtonWidth, this.PauseButtonHeight), "Welcome to the Gluddle Beta! Set quality level if you like: " + this.CurrentLevel + " " + QualitySettings.names[this.CurrentLevel], "internetmessagefontsmall");
					if (GUI.Button(new Rect(this.PauseLeft, this.PauseTop + this.PauseTop2 + this.PauseButtonHeight, this.PauseButtonWidth, this.PauseButtonHeight), "Increase", "CustomButton"))
					{
						// The saved value comes from the level read on this pass. At level 2,
						// Increase stores 3 and Decrease stores 1.
						PlayerPrefs.SetInt("SetQualityOnAndroid", this.CurrentLevel + 1);
						QualitySettings.IncreaseLevel(false);
					}
					if (GUI.Button(new Rect(this.PauseLeft, this.PauseTop + 2 * this.PauseTop2 + 2 * this.PauseButtonHeight, this.PauseButtonWidth, this.PauseButtonHeight), "Decrease", "CustomButton"))
					{
						PlayerPrefs.SetInt("SetQualityOnAndroid", this.CurrentLevel - 1);
						QualitySettings.DecreaseLevel(false);
					}
					// The else below belongs to the OldDevice check inside this if, so neither
					// intro scene loads without a Continue click.
					if (GUI.Button(new Rect(this.PauseLeft, this.PauseTop + 3 * this.PauseTop2 + 3 * this.PauseButtonHeight, this.PauseButtonWidth, this.PauseButtonHeight), "Continue", "CustomButton")) if (this.OldDevice == 1)
					{
						if (Debug.isDebugBuild) Debug.Log("load theintro gen 3");
						Application.LoadLevel("theintro_gen3");
					}
					else Application.LoadLevel("theintro");
				}
				else
				{
					// Assigning the font changes the shared PauseSkin object rather than a single
					// call's style.
					if (Screen.width > 1500) GUI.skin.font = this.Font2;
					this.CurrentLevel = QualitySettings.GetQualityLevel();
					GUI.Label(new Rect(this.PauseLeft, this.PauseTop / 2, this.PauseButtonWidth, this.PauseButtonHeight), "Welcome to the Gluddle Beta! Set quality level if you like: " + this.CurrentLevel + " " + QualitySettings.names[this.CurrentLevel], "internetmessagefont");
					if (GUI.Button(new Rect(this.PauseLeft, this.PauseTop + this.PauseTop2 + this.PauseButtonHeight, this.PauseButtonWidth, this.PauseButtonHeight), "Increase"))
					{
						QualitySettings.IncreaseLevel(false);
						PlayerPrefs.SetInt("SetQualityOnAndroid", this.CurrentLevel + 1);
					}
					if (GUI.Button(new Rect(this.PauseLeft, this.PauseTop + 2 * this.PauseTop2 + 2 * this.PauseButtonHeight, this.PauseButtonWidth, this.PauseButtonHeight), "Decrease"))
					{
						QualitySettings.DecreaseLevel(false);
						PlayerPrefs.SetInt("SetQualityOnAndroid", this.CurrentLevel - 1);
					}
					if (GUI.Button(new Rect(this.PauseLeft, this.PauseTop + 3 * this.PauseTop2 + 3 * this.PauseButtonHeight, this.PauseButtonWidth, this.PauseButtonHeight), "Continue")) if (this.OldDevice == 1)
					{
						if (Debug.isDebugBuild) Debug.Log("load theintro gen 3");
						Application.LoadLevel("theintro_gen3");
					}
					else Application.LoadLevel("theintro");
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

	/// <summary>
	/// Fetches the news text. Stored play counts are attached only when numofgluddlestored is
	/// nonzero, and both counts are reset to 0 once the request succeeds, so each batch is sent once.
	/// </summary>
	public virtual IEnumerator GetSiteData()
	{
		string urly = null;
		// The bull count is appended only together with a nonzero gluddle count, so a stored bull
		// count with a zero gluddle count is neither sent nor reset.
		if (this.numofgluddlestored == 0) if (this.LiteVersion == 1) urly = "http://www.game-news.example/gamedata/internetmessage2.php"; else urly = "http://www.game-news.example/gamedata/internetmessage.php"; else
		{
			if (this.LiteVersion == 1) urly = "http://www.game-news.example/gamedata/internetmessage2.php?d=97786763gn" + this.numofgluddlestored + "xb44bn" + this.numofbullstored; else urly = "http://www.game-news.example/gamedata/internetmessage.php?d=97786763gn" + this.numofgluddlestored + "xb44bn" + this.numofbullstored;
		}
		WWW www = new WWW(urly);
		yield return www;
		// The reset waits for the request, so a failed fetch keeps the counts for the next one.
		if (this.numofgluddlestored != 0 && www.error == null)
		{
			PlayerPrefs.SetInt("numofgluddlestored", 0);
			PlayerPrefs.SetInt("numofbullstored", 0);
		}
		this.siteData = www.text;
		// Only a nonempty reply overwrites the siteData key, so the last cached text stays in
		// PlayerPrefs after an empty fetch.
		if (this.siteData != null && this.siteData != string.Empty) PlayerPrefs.SetString("siteData", this.siteData);
	}

	public virtual void ProcessAuthentication(bool success)
	{
		// Passed to Authenticate in Start; it only logs the outcome.
		if (success) Debug.Log("Authenticated, checking achievements"); else Debug.Log("Failed to authenticate");
	}

	public virtual void ProcessLoadedAchievements(UnityEngine.SocialPlatforms.IAchievement[] achievements)
	{
		// Logs the array length, with a separate message when the array is empty.
		if (achievements.Length == 0) Debug.Log("Error: no achievements found"); else Debug.Log("Got " + achievements.Length + " achievements");
	}

	public virtual void Main()
	{
		// Copies the current screen size in pixels into ScreenWidth and ScreenHeight.
		this.ScreenWidth = Screen.width;
		this.ScreenHeight = Screen.height;
	}
}
