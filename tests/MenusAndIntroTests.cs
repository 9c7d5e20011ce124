/*
 * Drives the quality screen, the intro, the start menu and the old-device transfer scene through
 * Play and Engine. Each test checks drawn GUI records, loaded scene names and stored PlayerPrefs,
 * and with a NewsServer also the HTTP requests sent. Every Play.Start resets the engine, so the
 * prefs passed to it are the only earlier state. Timings depend on Play.Wait moving engine time
 * forward. The screen width and the OldDevice pref choose between normal scenes and gen3 scenes
 * with CustomButton styles.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenusAndIntroTests
{
	/// <summary>Runs frames until the scene is left; Engine.Drawn is then what its last frame drew.</summary>
	static void WaitUntilLeft(string scene)
	{
		// The 300-frame cap makes a scene that never leaves fail at the assert instead of looping
		// forever.
		for (int i = 0; i < 300 && Application.loadedLevelName == scene; i++) Engine.Frame();
		Assert.NotEqual(scene, Application.loadedLevelName);
	}

	/// <summary>
	/// Returns every MenuMusic object, so tests can use Assert.Single to prove there is exactly
	/// one.
	/// </summary>
	static GameObject[] Music() { return Engine.Objects.Where(g => g.name == "MenuMusic").ToArray(); }

	// Quality screen (o)

	[Fact]
	public void QualityScreenDecreaseLowersTheLevelAndStoresIt()
	{
		Play.Start("o");
		Play.Wait(0.6f);
		Play.Press("Decrease");
		// Decrease takes the starting level 3 down to 2.
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.Equal(2, PlayerPrefs.GetInt("SetQualityOnAndroid"));
		// This short wait runs frames so the label is redrawn showing level 2.
		Play.Wait(0.1f);
		Assert.NotNull(Play.Drawn("Welcome to the Gluddle Beta! Set quality level if you like: 2 Simple"));
	}

	[Fact]
	public void QualityScreenOnANarrowScreenUsesCustomButtonsAndContinueGoesToTheGen3IntroForOldDevices()
	{
		// The 640 px width gives the small font and custom buttons, and the OldDevice pref sends
		// Continue to the gen3 intro.
		Play.Start("o", 640, 480, prefs: ("OldDevice", 1));
		Play.Wait(0.6f);
		Assert.Equal("internetmessagefontsmall", Play.Drawn("Welcome to the Gluddle Beta! Set quality level if you like: 3 Good").Style);
		foreach (string button in new[] { "Increase", "Decrease", "Continue" }) Assert.Equal("CustomButton", Play.Drawn(button, "Button").Style);
		Play.Press("Continue");
		Assert.Equal("theintro_gen3", Application.loadedLevelName);
	}

	[Fact]
	public void QualityScreenDrawsNothingAndTakesNoClickForHalfASecond()
	{
		Play.Start("o");
		// At 0.3 s the screen is still inside the half-second delay, so nothing is drawn and a
		// click on Continue's later spot does nothing.
		Play.Wait(0.3f);
		Assert.Empty(Engine.Drawn);
		Play.Click(480, 562); // where Continue will be
		Assert.Equal("o", Application.loadedLevelName);
		Play.Wait(0.2f);
		Assert.NotNull(Play.Drawn("Continue", "Button"));
	}

	// Intro (theintro)

	[Fact]
	public void IntroShowsTheLogoAtOneSecondAndOpensTheStartMenuAfterThree()
	{
		Play.Start("theintro");
		// Time adds up: no logo at 0.9 s, logo at 1.1 s, still in the intro at 2.8 s and in the
		// start menu by 3.1 s.
		Play.Wait(0.9f);
		Assert.Null(Play.Drawn("logo", "Texture"));
		Play.Wait(0.2f);
		Assert.NotNull(Play.Drawn("logo", "Texture"));
		Play.Wait(1.7f);
		Assert.Equal("theintro", Application.loadedLevelName);
		Play.Wait(0.3f);
		Assert.Equal("startmenu", Application.loadedLevelName);
	}

	[Fact]
	public void IntroClickOpensTheStartMenuAtOnce()
	{
		Play.Start("theintro");
		Play.Wait(0.5f);
		Play.Click(480, 320);
		Assert.Equal("startmenu", Application.loadedLevelName);
	}

	[Fact]
	public void IntroOpensTheGen3StartMenuForOldDevicesByClickAndByTime()
	{
		Play.Start("theintro", prefs: ("OldDevice", 1));
		Play.Click(480, 320);
		Assert.Equal("startmenu_gen3", Application.loadedLevelName);
		// A second Start resets the engine, so this run checks the timed exit apart from the
		// click.
		Play.Start("theintro", prefs: ("OldDevice", 1));
		Play.Wait(3.2f);
		Assert.Equal("startmenu_gen3", Application.loadedLevelName);
	}

	[Fact]
	public void IntroStartsTheMenuMusicOnceAndKeepsItAcrossScenes()
	{
		Play.Start("theintro");
		GameObject music = Assert.Single(Music());
		Assert.True(music.audio.isPlaying && music.audio.loop);
		Assert.Equal("menumusic", music.audio.clip.name);
		Play.Wait(3.2f);
		Assert.Equal("startmenu", Application.loadedLevelName);
		// The same object, still alone, after the move to startmenu shows the music survives a
		// scene load.
		Assert.Same(music, Assert.Single(Music()));
		Engine.LoadScene("theintro");
		Engine.Frame();
		// Loading theintro again does not start a second music object.
		Assert.Same(music, Assert.Single(Music()));
	}

	[Fact]
	public void IntroCachesAtMostFiveNewsPartsAndKeepsOldOnesForEmptyParts()
	{
		// The reply has six parts. Parts 0 to 4 go to siteData0 to siteData4, so old4 becomes "E".
		// The empty part 2 keeps "old2". The sixth part "F" is never stored, so siteData5 reads
		// "".
		using (new NewsServer("A|B||D|E|F"))
		{
			Play.Start("theintro", prefs: new (string, object)[] { ("siteData2", "old2"), ("siteData4", "old4") });
			Play.Wait(0.2f);
		}
		Assert.Equal(new[] { "A", "B", "old2", "D", "E", "" }, Enumerable.Range(0, 6).Select(i => PlayerPrefs.GetString("siteData" + i)));
	}

	[Fact]
	public void IntroWithoutAReplyKeepsTheCacheAndShowsACachedMessageAsItLeaves()
	{
		(string, object)[] cache = Enumerable.Range(0, 5).Select(i => ("siteData" + i, (object)"Cached news")).ToArray();
		// With no NewsServer the request goes to the closed port set in Play.Start and fails.
		Play.Start("theintro", prefs: cache);
		WaitUntilLeft("theintro");
		Assert.Equal("startmenu", Application.loadedLevelName);
		// After WaitUntilLeft, Engine.Drawn holds the intro's last frame, which shows the cached
		// message and the loading logo.
		Assert.Equal("internetmessagefont", Play.Drawn("Cached news", "Label").Style);
		Assert.NotNull(Play.Drawn("logo_loading", "Texture"));
		Assert.All(Enumerable.Range(0, 5), i => Assert.Equal("Cached news", PlayerPrefs.GetString("siteData" + i)));
	}

	[Fact]
	public void IntroSendsTheStoredCountsOnceAndZeroesThem()
	{
		using (NewsServer server = new NewsServer("News"))
		{
			Play.Start("theintro", prefs: new (string, object)[] { ("numofgluddlestored", 7), ("numofoistored", 3) });
			Engine.Frame(); // the reply is read, and the counts zeroed, in the next frame
			Assert.Equal(0, PlayerPrefs.GetInt("numofgluddlestored"));
			Assert.Equal(0, PlayerPrefs.GetInt("numofoistored"));
			Engine.LoadScene("theintro");
			Engine.Frame();
			// Only the first request has a d query. The second load, made after both counts were
			// zeroed, sends the bare path.
			Assert.Equal(new[] { "GET /gamedata/internetmessage.php?d=97786763gn7xb44bn3tyr5", "GET /gamedata/internetmessage.php" },
				server.Requests.Where(r => r.Contains("internetmessage")));
		}
	}

	// Stats upload (TheIntroScript.GetSiteData2)

	[Fact]
	public void IntroUploadsTheStatsOfEveryOpenLevel()
	{
		using (NewsServer server = new NewsServer("News"))
		{
			Play.Start("theintro", prefs: new (string, object)[] {
				("MaxLevel", 2),
				("minlast1", 4), ("mintimelast1", 35), ("min1", 3), ("mintime1", 30),
				("minlast2", 6), ("mintimelast2", 50), ("min2", 5), ("mintime2", 45) });
			string upload = Assert.Single(server.Requests, r => r.StartsWith("GET /gamedata/betalog.php?stats="));
			// MaxLevel 2 gives two [QQ] blocks, one per level, built from minlastN, mintimelastN,
			// minN and mintimeN. The request is URL-escaped, so it is unescaped before comparing.
			Assert.EndsWith("-MaxAllowedLevel-2"
				+ "[QQ]Level-1-Gluddle-Last-4-Time-Last-35-Best-Gluddle-3-Time-best:-30-"
				+ "[QQ]Level-2-Gluddle-Last-6-Time-Last-50-Best-Gluddle-5-Time-best:-45-" + SystemInfo.deviceName, System.Uri.UnescapeDataString(upload));
		}
	}

	// Start menu (startmenu)

	[Fact]
	public void StartMenuShowsTheLogoAndPlayOpensTheLevelSelect()
	{
		Play.Start("startmenu");
		Play.Wait(0.6f);
		Assert.NotNull(Play.Drawn("logo", "Texture"));
		Play.Press("Play");
		Assert.Equal("levelselect_final", Application.loadedLevelName);
	}

	[Fact]
	public void StartMenuDrawsNothingAndTakesNoClickForHalfASecond()
	{
		Play.Start("startmenu");
		Play.Wait(0.3f);
		Assert.Empty(Engine.Drawn);
		// Same half-second guard as the quality screen. A click where Play will appear leaves the
		// scene unchanged.
		Play.Click(480, 306); // where Play will be
		Play.Wait(0.2f);
		Assert.Equal("startmenu", Application.loadedLevelName);
		Assert.NotNull(Play.Drawn("Play", "Button"));
	}

	[Theory]
	[InlineData(960, 640, 1, "Play", "transfer_olddevice", "levelselect_final_gen3")]
	[InlineData(640, 480, 0, "Play", "transfer_olddevice", "levelselect_final_gen3")]
	[InlineData(960, 640, 0, "Social", "moremenu_social", "moremenu_social")]
	[InlineData(960, 640, 1, "Social", "moremenu_social_gen3", "moremenu_social_gen3")]
	[InlineData(640, 480, 0, "Social", "moremenu_social_gen3", "moremenu_social_gen3")]
	[InlineData(960, 640, 0, "Credits", "moremenu_credits", "moremenu_credits")]
	[InlineData(960, 640, 1, "Credits", "moremenu_credits_gen3", "moremenu_credits_gen3")]
	[InlineData(640, 480, 0, "Credits", "moremenu_credits_gen3", "moremenu_credits_gen3")]
	public void StartMenuRoutesByWidthAndOldDevice(int width, int height, int oldDevice, string button, string first, string last)
	{
		Play.Start("startmenu", width, height, prefs: ("OldDevice", oldDevice));
		Play.Wait(0.6f);
		// Buttons get the CustomButton style only below 800 px width.
		Assert.Equal(width < 800 ? "CustomButton" : "", Play.Drawn(button, "Button").Style);
		Play.Press(button);
		// first is the scene right after the press and last is the one 0.1 s later. For example,
		// an old-device Play passes through transfer_olddevice before levelselect_final_gen3.
		Assert.Equal(first, Application.loadedLevelName);
		Play.Wait(0.1f);
		Assert.Equal(last, Application.loadedLevelName);
	}

	[Fact]
	public void StartMenuSavesANewsReplyAsSiteDataAndKeepsItWithoutOne()
	{
		Play.Start("startmenu", prefs: ("siteData", "Old news"));
		Play.Wait(0.1f);
		Assert.Equal("Old news", PlayerPrefs.GetString("siteData"));
		using (new NewsServer("Hello|World"))
		{
			Play.Start("startmenu", prefs: ("siteData", "Old news"));
			Play.Wait(0.1f);
		}
		// The whole reply is stored as it is, without splitting. With no server the old value
		// stays.
		Assert.Equal("Hello|World", PlayerPrefs.GetString("siteData"));
	}

	[Fact]
	public void StartMenuSignsInToGameCenterUnlessDisabled()
	{
		Play.Start("startmenu", prefs: ("DisableGameCenter", 0));
		Assert.True(Social.localUser.authenticated);
		Play.Start("startmenu", prefs: ("DisableGameCenter", 1));
		Assert.False(Social.localUser.authenticated);
	}

	// Old-device transfer

	[Fact]
	public void TransferOldDeviceLoadsTheSceneInGotoLevel()
	{
		Play.Start("transfer_olddevice", prefs: ("GotoLevel", "levelselect_final"));
		// Play.Start runs one frame, which is enough for the transfer scene to load the scene
		// named in GotoLevel.
		Assert.Equal("levelselect_final", Application.loadedLevelName);
	}
}
