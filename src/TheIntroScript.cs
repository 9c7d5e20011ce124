/*
 * Runs the intro scene: it starts looping menu music, shows one background and then another, draws
 * a logo and later a server-supplied message, and sends the player to the start menu. Awake reads
 * counters and flags from PlayerPrefs, and Start sizes the layout and starts two web requests. The
 * State field, changed by timed Invoke calls or a tap, selects what OnGUI draws. Messages fetched
 * from the server are cached in PlayerPrefs slots, so an earlier download can still be shown when
 * the request fails.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TheIntroScript : MonoBehaviour
{
    [NonSerialized]
    public static int ScreenWidth;

    [NonSerialized]
    public static int ScreenHeight;

    public AudioClip menumusic;

    /// <summary>
    /// Horizontal scale relative to a 960-wide layout, so 1920 gives 2; OnGUI multiplies design
    /// pixel sizes by it.
    /// </summary>
    public float hcalc;

    /// <summary>
    /// Vertical scale relative to a 640-high layout, so 1080 gives 1.6875.
    /// </summary>
    public float vcalc;

    public float vcalc2;

    public float sizer;

    /// <summary>
    /// Backgrounds for diceImage; index 0 is shown on entry and index 1 once loading begins.
    /// </summary>
    public Texture[] BG;

    public int GameCenter;

    /// <summary>
    /// Message drawn under the loading logo, at most 300 characters; longer text is replaced.
    /// </summary>
    public string siteData;

    public int numofgluddlestored;

    public int numofbullstored;

    public int numofoistored;

    /// <summary>
    /// 0 draws nothing in OnGUI, 1 draws Logo, and 3 draws LogoLoading plus siteData.
    /// </summary>
    public int State;

    public GUISkin MenuSkin;

    public GameObject diceImage;

    public string StyleInternetmessage;

    public Texture2D Logo;

    public Texture2D LogoLoading;

    public float RatioNow;

    /// <summary>
    /// When 1, the startmenu_gen3 scene is loaded instead of startmenu, and the large message font
    /// is not chosen.
    /// </summary>
    public int OldDevice;

    public virtual void Awake()
    {
        OldDevice = PlayerPrefs.GetInt("OldDevice");
        State = 0;
        diceImage.guiTexture.texture = BG[0];
        // The music object survives scene loads, so on a return to this scene the existing one is
        // found and no second copy is started.
        GameObject musicObject = GameObject.Find("MenuMusic");
        if (!musicObject)
        {
            PlayClip(menumusic);
        }
        numofgluddlestored = PlayerPrefs.GetInt("numofgluddlestored");
        numofoistored = PlayerPrefs.GetInt("numofoistored");
        numofbullstored = PlayerPrefs.GetInt("numofbullstored");
        // Together with AutoForward at 3 seconds from Start, this gives one second of BG[0] before
        // the logo appears.
        Invoke("StartLoadingScreen", 1f);
        GameCenter = PlayerPrefs.GetInt("DisableGameCenter");
        if (Debug.isDebugBuild)
        {
            Debug.Log("Use GameCenter");
        }
    }

    public virtual void PlayClip(AudioClip sound)
    {
        GameObject musicObject = new GameObject("MenuMusic");
        AudioSource audioSource = (AudioSource)musicObject.AddComponent(typeof(AudioSource));
        audioSource.clip = sound;
        audioSource.priority = 1;
        audioSource.volume = .33f;
        audioSource.Play();
        audioSource.loop = true;
        // Keeps the music playing through the following menu scenes.
        DontDestroyOnLoad(musicObject);
    }

    public virtual void Start()
    {
        ScreenHeight = Screen.height;
        ScreenWidth = Screen.width;
        float aspectRatio = (float)Screen.width / Screen.height;
        float baseRatio = 1.5f;
        if (Debug.isDebugBuild)
        {
            Debug.Log((("ScreenHeight - ScreenWidth " + ScreenHeight) + " ") + ScreenWidth);
        }
        // The swapped values keep ScreenWidth as the longer side even when the screen reports
        // portrait.
        if (ScreenHeight > ScreenWidth)
        {
            ScreenHeight = Screen.width;
            ScreenWidth = Screen.height;
            if (Debug.isDebugBuild)
            {
                Debug.Log("Screen dimensions corrected!");
            }
        }
        if (Debug.isDebugBuild)
        {
            Debug.Log((("ScreenHeight - ScreenWidth " + ScreenHeight) + " ") + ScreenWidth);
        }
        hcalc = 0.0010416667f * ScreenWidth;
        vcalc = 0.0015625f * ScreenHeight;
        // With a 1.5 base ratio, a 1920x1080 screen gives 1.778 / 1.5, about 1.185.
        sizer = aspectRatio / baseRatio;
        vcalc2 = sizer * vcalc;
        // Uses the raw Screen values, not the swapped ones, so 1920x1080 landscape gives 0.5625
        // and selects the 0.8-scaled drawing in OnGUI.
        RatioNow = Screen.height * 1f / Screen.width;
        if (Debug.isDebugBuild)
        {
            Debug.Log("Rationow " + RatioNow);
        }
        if (ScreenWidth < 800)
        {
            StyleInternetmessage = "internetmessagefontsmalltop";
        }
        else if (Screen.width > 1500 && OldDevice != 1)
        {
            StyleInternetmessage = "internetmessagefont2";
        }
        else
        {
            StyleInternetmessage = "internetmessagefont";
        }
        StartCoroutine(GetSiteData2());
        // Each coroutine runs only up to its yield here, so siteData is not yet set from the
        // download when the check below runs.
        StartCoroutine(GetSiteData());
        if (siteData == string.Empty)
        {
            // The integer Range excludes its upper bound, so one of the slots 0 to 3 is read.
            int randomIndex = UnityEngine.Random.Range(0, 4);
            siteData = PlayerPrefs.GetString("siteData" + randomIndex);
            if (Debug.isDebugBuild)
            {
                Debug.Log("end getting sitedata, sitedata: " + siteData);
            }
        }
        if (siteData.Length > 300)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("Too large SiteData");
            }
            siteData = "Oi!";
        }
        Invoke("AutoForward", 3);
    }

    public virtual void OnGUI()
    {
        if (State == 3)
        {
            GUI.skin = MenuSkin;
            // True for ratios between 0 and 0.6, which are wider screens such as 16:9; there the
            // logo is shrunk to 80 percent.
            if ((!(RatioNow >= .6f)) && (!(RatioNow <= 0)))
            {
                if (Debug.isDebugBuild)
                {
                    Debug.Log("Probably 16:9 device - " + RatioNow);
                }
                // The height uses hcalc, not vcalc, so the logo keeps its 434:168 shape.
                GUI.DrawTexture(new Rect(ScreenWidth / 2 - 217 * hcalc * .8f, 233 * vcalc * .8f, 434 * hcalc * .8f, 168f * hcalc * .8f), LogoLoading, ScaleMode.StretchToFill, true, 1f);
            }
            else
            {
                GUI.DrawTexture(new Rect(ScreenWidth / 2 - 217 * hcalc, 233 * vcalc, 434 * hcalc, 168f * hcalc), LogoLoading, ScaleMode.StretchToFill, true, 1f);
            }
            // The group is 800 design units wide and centred, and the label is placed inside it.
            GUI.BeginGroup(new Rect(ScreenWidth / 2 - 400 * hcalc, 50 * vcalc, 800 * hcalc, ScreenHeight));
            GUI.Label(new Rect(0, 40 * vcalc, 800 * hcalc, 400 * vcalc), string.Empty + siteData, StyleInternetmessage);
            GUI.EndGroup();
        }
        else if (State == 1)
        {
            GUI.skin = MenuSkin;
            if ((!(RatioNow >= .6f)) && (!(RatioNow <= 0)))
            {
                GUI.DrawTexture(new Rect(ScreenWidth / 2 - 320 * hcalc * .8f, 38 * vcalc * .8f, 636 * hcalc * .8f, 313f * hcalc * .8f), Logo, ScaleMode.StretchToFill, true, 1f);
            }
            else
            {
                GUI.DrawTexture(new Rect(ScreenWidth / 2 - 320 * hcalc, 38 * vcalc, 636 * hcalc, 313f * hcalc), Logo, ScaleMode.StretchToFill, true, 1f);
            }
        }
    }

    public virtual void Update()
    {
        if (Input.GetButtonUp("Fire1"))
        {
            // A tap shows BG[1] before the scene load, as AutoForward does.
            diceImage.guiTexture.texture = BG[1];
            if (OldDevice == 1)
            {
                Application.LoadLevel("startmenu_gen3");
            }
            else
            {
                Application.LoadLevel("startmenu");
            }
            State = 3;
        }
    }

    public virtual void AutoForward()
    {
        State = 3;
        diceImage.guiTexture.texture = BG[1];
        if (OldDevice == 1)
        {
            Application.LoadLevel("startmenu_gen3");
        }
        else
        {
            Application.LoadLevel("startmenu");
        }
    }

    public virtual void FixedUpdate()
    {
        // Only landscape readings are followed; portrait and face-up readings leave the
        // orientation as it is.
        if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeLeft)
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
        if (Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight)
        {
            Screen.orientation = ScreenOrientation.LandscapeRight;
        }
    }

    public virtual IEnumerator GetSiteData()
    {
        string urly = null;
        if (numofgluddlestored == 0)
        {
            urly = "http://gamedata.example/gamedata/internetmessage.php";
        }
        else
        {
            urly = "http://gamedata.example/gamedata/internetmessage.php?d=97786763gn" + numofgluddlestored + "xb44bn" + numofoistored + "tyr5";
        }
        WWW www = new WWW(urly);
        yield return www;
        // The counters are cleared once the request has reached the server, so each count is sent
        // only once and a failed request keeps them for the next one.
        if ((numofgluddlestored != 0) && (www.error == null))
        {
            PlayerPrefs.SetInt("numofgluddlestored", 0);
            PlayerPrefs.SetInt("numofoistored", 0);
        }
        // When the request fails or returns nothing, the text is empty and the cached slots stay
        // unchanged.
        siteData = www.text;
        if (siteData != string.Empty)
        {
            // A reply "A||B" stores A in slot 0 and B in slot 2; slot 1 keeps its earlier text
            // because empty pieces are skipped.
            string[] siteDataArray = siteData.Split(new char[] { '|' });
            int i = 0;
            // At most five pieces are stored, in slots 0 to 4; further pieces are ignored.
            for (i = 0; (i < 5) && (i < siteDataArray.Length); i++)
            {
                if (siteDataArray[i] != null && siteDataArray[i] != string.Empty)
                {
                    PlayerPrefs.SetString("siteData" + i, siteDataArray[i]);
                    if (Debug.isDebugBuild)
                    {
                        Debug.Log("siteData= " + siteDataArray[i] + " " + i);
                    }
                }
            }
        }
        // The shown message is always taken from the cache, so the fresh reply only reaches the
        // screen through the slots just written.
        int randy = UnityEngine.Random.Range(0, 4);
        siteData = PlayerPrefs.GetString("siteData" + randy);
        if (Debug.isDebugBuild)
        {
            Debug.Log("end getting sitedata, sitedata: " + siteData);
        }
        // The same cap as in Start keeps the fresh message inside its box.
        if (siteData.Length > 300)
        {
            siteData = "Oi!";
        }
    }

    public virtual IEnumerator GetSiteData2()
    {
        string MyName = SystemInfo.deviceName;
        // With MaxLevel unset, GetInt returns 0, the loop is skipped, and only the header and
        // device name are sent.
        int maxAllowedLevel = PlayerPrefs.GetInt("MaxLevel");
        string Stats = "stats=-MaxAllowedLevel-" + maxAllowedLevel;
        int iRow = 1;
        while (iRow <= maxAllowedLevel)
        {
            int NumGluddlesLast = PlayerPrefs.GetInt("minlast" + iRow);
            int UserTime = PlayerPrefs.GetInt("mintimelast" + iRow);
            int PersonalRecord = (int)PlayerPrefs.GetFloat("min" + iRow);
            int HiTime = PlayerPrefs.GetInt("mintime" + iRow);
            // For level 1 this adds "[QQ]Level-1-Gluddle-Last-" followed by the last count, times
            // and bests, each joined with dashes.
            Stats = Stats + "[QQ]Level-" + iRow + "-Gluddle-Last-";
            Stats = Stats + NumGluddlesLast + "-Time-Last-" + UserTime + "-Best-Gluddle-" + PersonalRecord + "-Time-best:-" + HiTime + "-";
            iRow++;
        }
        // The device name is appended straight after the final dash, with no label.
        Stats = Stats + MyName;
        string urly = "http://gamedata.example/gamedata/betalog.php?stats=" + WWW.EscapeURL(Stats);
        WWW www = new WWW(urly);
        // The response is not read; the request is only sent.
        yield return www;
    }

    public virtual void StartLoadingScreen()
    {
        // Switching to State 1 makes OnGUI draw the Logo over this background.
        diceImage.guiTexture.texture = BG[1];
        State = 1;
    }
}
