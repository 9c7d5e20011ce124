using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests
{
	// At 960 x 640 a row of the list is 380 px high and its title is drawn 50 px below its top.
	const float RowHeight = 380f;

	/// <summary>The title label of a row, "3. The Observers ", where the list drew it.</summary>
	static GUIRecord Title(int row)
	{
		return Engine.Drawn.FirstOrDefault(r => r.Kind == "Label" && r.Style == "titlebig" && r.Text.StartsWith(row + ". "));
	}

	static GUIRecord Styled(string style)
	{
		return Engine.Drawn.FirstOrDefault(r => r.Style == style);
	}

	/// <summary>How far the list is scrolled, read from the first title drawn.</summary>
	static float Scrolled()
	{
		GUIRecord title = Engine.Drawn.First(r => r.Style == "titlebig");
		int row = int.Parse(title.Text.Substring(0, title.Text.IndexOf('.')));
		return (row - 1) * RowHeight + 50f - title.Rect.y;
	}

	/// <summary>Clicks inside a row, just below its title.</summary>
	static void ClickRow(int row)
	{
		GUIRecord title = Title(row);
		Assert.True(title != null, "row " + row + " is not drawn: " + string.Join("; ", Engine.Drawn));
		Play.Click(Screen.width / 2, title.Rect.y + 20f);
	}

	static void ClickCentre(GUIRecord r)
	{
		Assert.NotNull(r);
		Play.Click(r.Rect.x + r.Rect.width / 2, r.Rect.y + r.Rect.height / 2);
	}

	/// <summary>The example's drag: a finger put down at y1, moved to y2 (points from the top) and
	/// lifted while still moving.</summary>
	static void Drag(float x, float y1, float y2) { Program.Drag(new Vector2(x, Screen.height - y1), new Vector2(x, Screen.height - y2)); }

	[Fact]
	public void RowsShowTitleHiScoreAndBadgesAndAClickOpensTheLevel()
	{
		// Level 3 was finished with 2 launches (its thresholds are 3, 2, 1) and was played last.
		Play.Start("levelselect_final", prefs: new (string, object)[] { ("MaxLevel", 4), ("min3", 2), ("mintime3", 5), ("HighestScore3", 12345), ("LastPlayed", 3) });
		Play.Wait(0.5f);

		Assert.Equal(0f, Title(3).Rect.y - 50f);
		Assert.NotNull(Play.Drawn("3. The Observers "));
		Assert.NotNull(Play.Drawn("Hi Score"));
		Assert.NotNull(Play.Drawn("12345"));
		Assert.NotNull(Play.Drawn("badge_blue", "Texture"));
		Assert.NotNull(Play.Drawn("badge_pink", "Texture"));
		Assert.NotNull(Play.Drawn("badge_empty", "Texture"));
		Assert.Null(Play.Drawn("badge_green", "Texture"));
		// Level 4 is open but not finished: a plain row without details; there is no row 5.
		Assert.NotNull(Play.Drawn("4. Pinball "));
		Assert.Single(Engine.Drawn, r => r.Text == "Hi Score");
		Assert.Null(Title(5));

		ClickRow(3);
		Assert.Equal(Scenes.LevelName(3), Application.loadedLevelName);
		Assert.Equal(5 + 3, Application.loadedLevel);
		Assert.Equal(10, PlayerPrefs.GetInt("TutorialState"));
		Assert.Equal("The Observers", PlayerPrefs.GetString("LoadedLevelName"));
	}

	[Fact]
	public void DragScrollsTheListAndItKeepsGoingSlowerAfterTheFingerLifts()
	{
		Play.Start("levelselect_final", platform: RuntimePlatform.IPhonePlayer, prefs: ("MaxLevel", 40));
		Play.Wait(0.5f);
		Assert.Equal(0f, Scrolled());
		Assert.NotNull(Play.Drawn("1-108"));

		// The finger goes up 200 px: the list follows it.
		Drag(480, 500, 300);
		Assert.Equal(200f, Scrolled(), 1);

		List<float> steps = new List<float>();
		float last = Scrolled();
		for (int i = 0; i < 12; i++)
		{
			Play.Wait(0.5f);
			steps.Add(Scrolled() - last);
			last = Scrolled();
		}
		Assert.True(steps[0] > 100f, "no inertia: " + string.Join(", ", steps));
		for (int i = 1; i < steps.Count; i++) Assert.True(steps[i] <= steps[i - 1], "not slowing down: " + string.Join(", ", steps));
		// The inertia lasts 5 s; then the list rests.
		Assert.Equal(0f, steps[steps.Count - 1]);
		Assert.Null(Play.Drawn("1-108"));
	}

	[Fact]
	public void OnAPcTheMouseWheelOverTheListScrollsIt()
	{
		Play.Start("levelselect_final", prefs: new (string, object)[] { ("MaxLevel", 12), ("LastPlayed", 3) });
		Play.Wait(0.5f);
		float before = Scrolled();
		Engine.MoveMouse(480, 300);
		// Wheel down shows later rows.
		Engine.Scroll(-4f);
		Play.Wait(0.5f);
		Assert.Equal(before + 4 * GUI.WheelStep, Scrolled());
		Assert.NotNull(Play.Drawn("5-108"));
	}

	[Fact]
	public void OnThePhoneATapOnTheListAtRestOpensTheRow()
	{
		Play.Start("levelselect_final", platform: RuntimePlatform.IPhonePlayer, prefs: new (string, object)[] { ("MaxLevel", 12), ("LastPlayed", 3) });
		Play.Wait(0.5f);
		Play.Tap(480, Title(3).Rect.y + 20f);
		Assert.Equal(Scenes.LevelName(3), Application.loadedLevelName);
	}

	[Fact]
	public void ATapThatHaltsAFlingOnlyStopsItAndTheNextTapOpensTheRow()
	{
		// Opened at level 3; the finger flings the list back towards row 1.
		Play.Start("levelselect_final", platform: RuntimePlatform.IPhonePlayer, prefs: new (string, object)[] { ("MaxLevel", 40), ("LastPlayed", 3) });
		Play.Wait(0.5f);
		Drag(480, 300, 500);
		Play.Wait(0.5f);

		// A point in row 1, which is still partly on screen.
		float y = Title(1).Rect.y - 50f + RowHeight - 30f;
		Assert.InRange(y, 10f, 600f);
		Play.Tap(480, y);
		float halted = Scrolled();
		Play.Wait(0.5f);
		Assert.Equal("levelselect_final", Application.loadedLevelName);
		Assert.Equal(halted, Scrolled());

		// Row 1 is the intro; the touch path stores it as the last played level.
		Play.Tap(480, y);
		Assert.Equal("intro", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialState"));
		Assert.Equal(1, PlayerPrefs.GetInt("LastPlayed"));
	}

	[Fact]
	public void TutorialRowsSetTheirTutorialStep()
	{
		foreach ((int row, int step) in new[] { (2, 2), (5, 3), (8, 4) })
		{
			Play.Start("levelselect_final", prefs: new (string, object)[] { ("MaxLevel", 8), ("LastPlayed", row) });
			Play.Wait(0.5f);
			ClickRow(row);
			Assert.Equal(Scenes.LevelName(row), Application.loadedLevelName);
			Assert.Equal(5 + row, Application.loadedLevel);
			Assert.Equal(step, PlayerPrefs.GetInt("TutorialState"));
		}
	}

	[Fact]
	public void TheLastRowAsksForMoreLevels()
	{
		// The full game has 108 levels and row 109 is the "to be continued" row; the lite version
		// stops at row 21.
		foreach ((int last, int lite) in new[] { (109, 0), (21, 1) })
		{
			Play.Start("levelselect_final", prefs: new (string, object)[] { ("MaxLevel", last), ("LastPlayed", last), ("LiteVersion", lite) });
			Play.Wait(0.5f);
			Assert.NotNull(Title(last - 1));
			Assert.Null(Title(last));
			ClickCentre(Styled("2Bcontinued"));
			Assert.Equal("askformorelevels", Application.loadedLevelName);
		}
	}

	[Fact]
	public void MaxLevel89IsShownAs90Rows()
	{
		Play.Start("levelselect_final", prefs: new (string, object)[] { ("MaxLevel", 89), ("LastPlayed", 90) });
		Play.Wait(0.5f);
		Assert.NotNull(Play.Drawn("90. Privacy is a Felony "));
		Assert.Null(Title(91));
	}

	[Fact]
	public void BackGoesToTheStartMenuAndOldDevicesGoThroughTheTransferScene()
	{
		Play.Start("levelselect_final");
		Play.Wait(0.5f);
		ClickCentre(Styled("BackButton"));
		Assert.Equal("startmenu", Application.loadedLevelName);

		// On an old device Back, row 1 and the last row store their target in GotoLevel.
		List<string> printed = Play.RecordPrints();
		Play.Start("levelselect_final", prefs: ("OldDevice", 1));
		Play.Wait(0.5f);
		ClickCentre(Styled("BackButton"));
		Play.Wait(0.1f);
		Assert.Equal("startmenu_gen3", Application.loadedLevelName);
		Assert.Contains("scene transfer_olddevice", printed);

		Play.Start("levelselect_final", prefs: ("OldDevice", 1));
		Play.Wait(0.5f);
		ClickRow(1);
		Play.Wait(0.1f);
		Assert.Equal("intro_gen3", Application.loadedLevelName);
		Assert.Equal("intro_gen3", PlayerPrefs.GetString("GotoLevel"));

		Play.Start("levelselect_final", prefs: new (string, object)[] { ("OldDevice", 1), ("MaxLevel", 109), ("LastPlayed", 109) });
		Play.Wait(0.5f);
		ClickCentre(Styled("2Bcontinued"));
		Play.Wait(0.1f);
		Assert.Equal("askformorelevels_gen3", Application.loadedLevelName);
		Engine.Print = null;
	}

	[Fact]
	public void GameCenterButtonsShowOnlyOnTheIPhoneWithGameCenterOn()
	{
		Play.Start("levelselect_final");
		Play.Wait(0.5f);
		Assert.Null(Styled("LeaderBoardButton"));

		Play.Start("levelselect_final", platform: RuntimePlatform.IPhonePlayer, prefs: ("DisableGameCenter", 1));
		Play.Wait(0.5f);
		Assert.Null(Styled("LeaderBoardButton"));

		List<string> printed = Play.RecordPrints();
		Play.Start("levelselect_final", platform: RuntimePlatform.IPhonePlayer);
		Play.Wait(0.5f);
		GUIRecord leaderboard = Styled("LeaderBoardButton"), achievements = Styled("AchievementsButton");
		Play.Tap(leaderboard.Rect.x + leaderboard.Rect.width / 2, leaderboard.Rect.y + leaderboard.Rect.height / 2);
		Assert.Contains("leaderboard:", printed);
		Play.Tap(achievements.Rect.x + achievements.Rect.width / 2, achievements.Rect.y + achievements.Rect.height / 2);
		Assert.Contains("achievements:", printed);
		Assert.Equal("levelselect_final", Application.loadedLevelName);
		Engine.Print = null;
	}

	[Fact]
	public void AppPauseFreezesTimeAndSoundAndResumeRestoresThem()
	{
		Play.Start("levelselect_final");
		Play.Wait(0.5f);
		Engine.ApplicationPause(true);
		Assert.True(Time.timeScale < 0.001f);
		Assert.True(AudioListener.pause);
		Engine.ApplicationPause(false);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
	}
}
