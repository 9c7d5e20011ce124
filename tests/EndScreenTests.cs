using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EndScreenTests
{
	/// <summary>Plays the started level to its end: each extra shot first (3 s each), then one at
	/// the lower bullseye and one at the upper, which ends the level.</summary>
	static void PlayToTheEnd(params float[] extraShots)
	{
		Play.Wait(1);
		foreach (float degrees in extraShots)
		{
			Play.Shoot(degrees);
			Play.Wait(3);
		}
		Play.Shoot(30);
		Play.Wait(3);
		Play.Shoot(55);
	}

	/// <summary>From the last hit: scores stored, end menu loaded after the music's end beat, and
	/// the whole tally.</summary>
	static void WaitForTheTally() { Play.Wait(7.5f); }

	static void Finish(int row, params (string key, object value)[] prefs)
	{
		Play.Start(Scenes.LevelName(row), prefs: prefs);
		PlayToTheEnd();
		WaitForTheTally();
	}

	/// <summary>The total the end screen must reach, from what the level stored for this run.</summary>
	static int Total(int row, int bonus)
	{
		return PlayerPrefs.GetInt("numofoilast" + row) * 11 + bonus + PlayerPrefs.GetInt("coinslast" + row) * 1000
			+ PlayerPrefs.GetInt("scenerypoints" + row) + PlayerPrefs.GetInt("stylepoints" + row);
	}

	static string ScoreShown() { return Engine.Drawn.First(r => r.Style == "ScoreBig").Text; }

	static List<string> Sounds() { return GameObject.Find("GUITouchScroll(Clone)").audio.oneShots; }

	static bool Drawn(string texture) { return Play.Drawn(texture, "Texture") != null; }

	[Fact]
	public void FinishedLevelTalliesItsTotalSavesTheHiScoreAndNextGoesOn()
	{
		Play.Start(Scenes.LevelName(3));
		PlayToTheEnd();
		// The badges are locked when the menu appears and open as the tally reaches them.
		for (int i = 0; i < 300 && Play.Drawn("Level Complete") == null; i++) Engine.Frame();
		Assert.NotNull(Play.Drawn("Level Complete"));
		Assert.False(Drawn("badge_blue"));
		WaitForTheTally();

		// Two launches against thresholds 3, 2, 1: bonus 20000, blue and pink badges.
		Assert.Equal(2, PlayerPrefs.GetInt("minlast3"));
		int total = Total(3, 20000);
		Assert.NotNull(Play.Drawn("3. The Observers "));
		Assert.NotNull(Play.Drawn("Final Score"));
		Assert.Equal(total.ToString(), ScoreShown());
		Assert.Equal(total, PlayerPrefs.GetInt("HighestScore3"));
		Assert.True(Drawn("badge_hiscore"));
		Assert.True(Drawn("badge_blue") && Drawn("badge_pink") && !Drawn("badge_green"));
		Assert.Contains("hiscore/badge1", Sounds());
		Assert.Contains("hiscore/badge2", Sounds());
		Assert.DoesNotContain("hiscore/badge3", Sounds());
		Assert.Contains("hiscore/pling5", Sounds());
		// Game Center is used on the iPhone only.
		Assert.Empty(Social.Reported);

		// First time through the tutorial steps: Next sets step 2 and loads the next level.
		Play.Press("Next Level...");
		Play.Wait(1);
		Assert.Equal(5 + 4, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("TutorialState"));
		Assert.Equal("Pinball", PlayerPrefs.GetString("LoadedLevelName"));
	}

	[Fact]
	public void BonusAndBadgesFollowTheLevelsThresholds()
	{
		// Level 6 has thresholds 4, 3, 2: two launches earn all three badges.
		Finish(6);
		Assert.Equal(Total(6, 30000).ToString(), ScoreShown());
		Assert.True(Drawn("badge_blue") && Drawn("badge_pink") && Drawn("badge_green"));
		Assert.Contains("hiscore/badge3", Sounds());

		// Level 3 (3, 2, 1), a first shot into the black hole: three launches, the blue badge only.
		Play.Start(Scenes.LevelName(3));
		PlayToTheEnd(45);
		WaitForTheTally();
		Assert.Equal(3, PlayerPrefs.GetInt("minlast3"));
		Assert.Equal(Total(3, 10000).ToString(), ScoreShown());
		Assert.True(Drawn("badge_blue") && !Drawn("badge_pink"));
		Assert.DoesNotContain("hiscore/badge2", Sounds());

		// Two shots at the switch balls first (their 5000 scenery points count): four launches,
		// no badge.
		Play.Start(Scenes.LevelName(3));
		PlayToTheEnd(-10, 0);
		WaitForTheTally();
		Assert.Equal(4, PlayerPrefs.GetInt("minlast3"));
		Assert.Equal(5000, PlayerPrefs.GetInt("scenerypoints3"));
		Assert.Equal(Total(3, 2500).ToString(), ScoreShown());
		Assert.False(Drawn("badge_blue"));
		Assert.DoesNotContain("hiscore/badge1", Sounds());
	}

	[Fact]
	public void AHiScoreIsKeptWhenTheRunDoesNotBeatIt()
	{
		Finish(3, ("HighestScore3", 50000));
		Assert.Equal(Total(3, 20000).ToString(), ScoreShown());
		Assert.NotNull(Play.Drawn("Final Score"));
		Assert.Equal(50000, PlayerPrefs.GetInt("HighestScore3"));
		Assert.False(Drawn("badge_hiscore"));
		Assert.DoesNotContain("hiscore/pling5", Sounds());
	}

	[Fact]
	public void GameCenterGetsTheTotalsOnTheIPhone()
	{
		// The shots are aimed with the mouse; the end menu that follows runs as on the iPhone.
		Play.Start(Scenes.LevelName(3), prefs: ("HighestScore1", 5000));
		PlayToTheEnd();
		Engine.SetPlatform(RuntimePlatform.IPhonePlayer);
		WaitForTheTally();
		// The total score is the sum of every level's best, this run's included.
		Assert.Contains("score Total " + (5000 + PlayerPrefs.GetInt("HighestScore3")), Social.Reported);
		Assert.Contains("score Totalbull 2", Social.Reported);
		Assert.Contains("progress EyesWideShut 2", Social.Reported);

		List<string> printed = Play.RecordPrints();
		GUIRecord leaderboard = Engine.Drawn.First(r => r.Style == "LeaderBoardButton");
		Play.Tap(leaderboard.Rect.x + leaderboard.Rect.width / 2, leaderboard.Rect.y + leaderboard.Rect.height / 2);
		Assert.Contains("  Total " + (5000 + PlayerPrefs.GetInt("HighestScore3")), printed);
		Engine.Print = null;

		// Turned off in the settings: nothing is reported.
		Play.Start(Scenes.LevelName(3), prefs: ("DisableGameCenter", 1));
		PlayToTheEnd();
		Engine.SetPlatform(RuntimePlatform.IPhonePlayer);
		WaitForTheTally();
		Assert.NotNull(Play.Drawn("Final Score"));
		Assert.Empty(Social.Reported);
	}

	[Fact]
	public void RestartReloadsTheLevel()
	{
		Finish(3);
		List<string> printed = Play.RecordPrints();
		Play.Press("Restart");
		Play.Wait(1);
		Assert.Equal(new[] { "scene " + Scenes.LevelName(3) }, printed);
		Assert.Null(GameObject.Find("GUITouchScroll(Clone)"));
		Assert.False(Play.Level.Endlevel);
		Engine.Print = null;
	}

	[Fact]
	public void NextFollowsTheTutorialStepsAndTheEndings()
	{
		// The second lesson leads on to tutorial step 3.
		Finish(2, ("TutorialState", 2));
		Assert.NotNull(Play.Drawn("tutorialcomplete_popup", "Texture"));
		Play.Press("Next Level...");
		Play.Wait(1);
		Assert.Equal(Scenes.LevelName(3), Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("TutorialState"));

		// Past the tutorial, level 20 goes on to level 21 ...
		Finish(20, ("TutorialState", 10));
		Play.Press("Next Level...");
		Play.Wait(1);
		Assert.Equal(5 + 21, Application.loadedLevel);
		Assert.Equal(5, PlayerPrefs.GetInt("TutorialState"));

		// ... but it is the lite version's last level.
		Finish(20, ("TutorialState", 10), ("LiteVersion", 1));
		Play.Press("Next Level...");
		Play.Wait(1);
		Assert.Equal("askformorelevels", Application.loadedLevelName);

		// The full game's last level plays the outro.
		Finish(87, ("TutorialState", 10));
		Play.Press("Next Level...");
		Play.Wait(1);
		Assert.Equal("outro", Application.loadedLevelName);

		// The last row ends the game at the more-levels scene, as the level select's last row does.
		Finish(108, ("TutorialState", 10));
		Play.Press("Next Level...");
		Play.Wait(1);
		Assert.Equal("askformorelevels", Application.loadedLevelName);
	}
}
