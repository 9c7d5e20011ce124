// Playing a level: the sample level (example/Scenes.cs) played with the mouse, a finger and
// waiting. Level 7 has a fixed camera; level 60 follows the creature. Clean shots: 30° hits the
// lower bullseye, 55° the upper one, 79° both in one flight, 45° flies into the black hole, 15°
// passes the breakable, -20° hits nothing.
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	static MainLevelScript Level { get { return Play.Level; } }

	static GameObject Creature { get { return Level.gluddleClone.gameObject; } }

	/// <summary>A velocity taken one step after a launch points along the aim, bent by at most a
	/// degree of gravity.</summary>
	static void AssertHeading(float aim, Vector3 velocity)
	{
		Assert.InRange((float)(System.Math.Atan2(velocity.y, velocity.x) * 180 / System.Math.PI), aim - 1f, aim + 0.01f);
	}

	/// <summary>Clicks the screen point where this world point is shown.</summary>
	static void ClickAt(Vector3 world)
	{
		Vector3 s = Camera.main.WorldToScreenPoint(world);
		Play.Click(s.x, Screen.height - s.y);
	}

	/// <summary>A click in the middle of the screen while the creature flies: it freezes.</summary>
	static void PressInFlight() { Play.Click(480, 320); }

	/// <summary>Clicks the pause toggle at the top left; the menu window is drawn from the next frame.</summary>
	static void OpenPauseMenu()
	{
		Play.Click(20, 20);
		Engine.Frame();
	}

	[Fact]
	public void ALevelIsPlayedFromTheLaunchpadToTheEndMenu()
	{
		// The last run's results are there to be overwritten.
		Play.StartLevel(("MaxLevel", 7), ("numofoilast7", 9), ("coinslast7", 9), ("scenerypoints7", 9));
		GameObject first = Creature;
		Assert.Equal(new Vector3(-10f, -5f, 10f), first.transform.position);
		Assert.True(first.rigidbody.isKinematic);
		Assert.Equal(1, Level.state);

		Play.Shoot(30);
		Assert.Equal(2, Level.state);
		Assert.Equal(1, Level.NumOfGluddles);
		Assert.Equal(2, Level.musicScript.MusicState);
		Play.Wait(3);
		Assert.Equal(1, Level.BullsEyeCounter);
		Assert.False(first);
		Assert.Equal(new Vector3(-10f, -5f, 10f), Creature.transform.position);
		Assert.Equal(1, Level.state);

		Play.Shoot(55);
		Play.Wait(1);
		Assert.Equal(0, Level.BullsEyeCounter);
		Assert.True(Level.Endlevel);
		Assert.Equal(3, Level.state);
		Assert.Equal(2, PlayerPrefs.GetInt("minlast7"));
		Assert.Equal(0, PlayerPrefs.GetInt("numofoilast7"));
		Assert.Equal(0, PlayerPrefs.GetInt("coinslast7"));
		Assert.Equal(0, PlayerPrefs.GetInt("scenerypoints7"));
		Assert.Equal(2, PlayerPrefs.GetInt("min7"));
		Assert.Equal(8, PlayerPrefs.GetInt("MaxLevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("KillBullTotal"));
		Assert.InRange(PlayerPrefs.GetInt("mintimelast7"), 3, 5);
		Assert.Equal(PlayerPrefs.GetInt("mintimelast7"), PlayerPrefs.GetInt("mintime7"));
		Assert.Equal(0, Play.Count("GUITouchScroll(Clone)"));
		Play.Wait(4);
		Assert.Equal(1, Play.Count("GUITouchScroll(Clone)"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheArrowFollowsTheMouseAndTheReleaseLaunchesThatWay()
	{
		Play.StartLevel();
		Vector3 arrow = Camera.main.WorldToScreenPoint(GameObject.Find("Arrow").transform.position);
		Engine.MoveMouse(arrow.x + 100f, arrow.y + 173.2f);
		Engine.Frame();
		Assert.Equal(60f, GameObject.Find("Arrow").transform.eulerAngles.z, 1);
		Assert.Equal(60f, Creature.transform.eulerAngles.z, 1);

		Engine.PressMouse();
		Engine.Frame();
		Assert.Equal(1, Level.state);
		Engine.ReleaseMouse();
		Engine.Frame();
		Assert.Equal(2, Level.state);
		Engine.Frame();
		AssertHeading(60f, Creature.rigidbody.velocity);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheAimPreviewFollowsAPathOfTheControllersOwnTenPoints()
	{
		// The sample level gives the path 64 points; here it keeps the script's default of ten,
		// which leaves room for the first dot alone (every seventh point holds one).
		Play.Start("o");
		Engine.RegisterScene(Scenes.LevelName(7), () => { Scenes.Level(); Level.numVertices = 10; });
		Engine.LoadScene(Scenes.LevelName(7));
		Play.Wait(1);
		Play.Shoot(30);
		Assert.Equal(2, Level.state);
		Assert.True(Level.Dots[1].transform.position.x > -10f, "dot at " + Level.Dots[1].transform.position);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AFingerDragTurnsTheArrowWithoutLaunchingAndATapLaunches()
	{
		Play.Start(Scenes.LevelName(7), platform: RuntimePlatform.IPhonePlayer);
		Play.Wait(1);
		// Below the creature a drag to the right turns the arrow anticlockwise: 10 frames of 5 px
		// at 24°/px/s over the 0.02 s step.
		Program.Drag(new Vector2(300f, 100f), new Vector2(350f, 100f));
		Assert.Equal(69f, GameObject.Find("Arrow").transform.eulerAngles.z, 3);
		Assert.Equal(69f, Creature.transform.eulerAngles.z, 3);
		Assert.Equal(1, Level.state);

		Play.Tap(480, 320);
		Assert.Equal(2, Level.state);
		Engine.Frame();
		AssertHeading(69f, Creature.rigidbody.velocity);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheCameraFollowsTheCreatureOnlyAboveLevel55()
	{
		Play.Start(Scenes.LevelName(60));
		Play.Wait(1);
		float start = Camera.main.transform.position.x;
		Assert.True(start < -4f, "camera x " + start);
		Play.Shoot(30);
		Play.Wait(1.5f);
		Assert.True(Camera.main.transform.position.x > 3f, "camera x " + Camera.main.transform.position.x);

		Play.StartLevel();
		Play.Shoot(30);
		Play.Wait(1.5f);
		Assert.Equal(new Vector3(0f, 0f, -10f), Camera.main.transform.position);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheWheelZoomsOutAndTheReleaseThatEndsTheZoomDoesNotLaunch()
	{
		Play.Start(Scenes.LevelName(60));
		Play.Wait(1);
		for (int i = 0; i < 5; i++)
		{
			Engine.Scroll(1f);
			Engine.Frame();
		}
		// 0.8 a frame while the size is at most PinchZoom: 30 / 2 - 4 = 11 for the 40 x 30 border box.
		Assert.Equal(11.6f, Camera.main.orthographicSize, 3);
		Play.Click(480, 320);
		Assert.Equal(1, Level.state);
		Assert.False(Level.pinch);
		Play.Wait(1);
		Assert.Equal(10f, Camera.main.orthographicSize, 1);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void TheCameraShakesInTheBlackHolesNoGoRangeUnlessDisabled(int disable, bool shakes)
	{
		Play.StartLevel(("DisableCameraShake", disable));
		Play.Shoot(45);
		float most = 0f;
		bool inPortal = false;
		for (int i = 0; i < 90; i++)
		{
			Engine.Frame();
			most = System.Math.Max(most, (Camera.main.transform.position - new Vector3(0f, 0f, -10f)).magnitude);
			inPortal |= Level.InPortal;
		}
		Assert.True(inPortal);
		if (shakes) Assert.InRange(most, 1E-03f, 0.5f);
		else Assert.Equal(0f, most);
	}

	[Fact]
	public void APressInFlightFreezesTheCreatureAndTheNextSpawns()
	{
		Play.StartLevel();
		Play.Shoot(-20);
		Play.Wait(0.5f);
		GameObject first = Creature;
		PressInFlight();
		Vector3 frozenAt = first.transform.position;
		Play.Wait(1);
		Assert.Equal(frozenAt, first.transform.position);
		Assert.True(first.rigidbody.isKinematic);
		Assert.NotEqual(first, Creature);
		Assert.Equal(new Vector3(-10f, -5f, 10f), Creature.transform.position);
		Assert.Equal(1, Level.state);
		Assert.Equal(1, MainLevelScript.OccupyThislevel);
		Assert.Equal(2, Play.Count("Gluddle(Clone)"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LevelsOneToFourHaveNoActionInFlight()
	{
		Play.Start(Scenes.LevelName(3));
		Play.Wait(1);
		Play.Shoot(-20);
		Play.Wait(0.5f);
		PressInFlight();
		Assert.Equal(2, Level.state);
		Assert.False(Creature.rigidbody.isKinematic);
		Assert.Equal(0, MainLevelScript.OccupyThislevel);
	}

	[Fact]
	public void APressWithinTwoUnitsOfTheLaunchpadPutsTheCreatureBackUncounted()
	{
		Play.StartLevel();
		Play.Shoot(-20);
		Engine.Frame();
		Vector3 launched = Creature.rigidbody.velocity;
		PressInFlight();
		Assert.Equal(new Vector3(-10f, -5f, 10f), Creature.transform.position);
		Assert.Equal(1, Level.state);
		Assert.Equal(0, Level.NumOfGluddles);
		Assert.Equal(1, Play.Count("Gluddle(Clone)"));

		// It is put back at rest: the next launch is as fast as the first.
		Play.Wait(1);
		Play.Shoot(-20);
		Engine.Frame();
		Assert.Equal(launched, Creature.rigidbody.velocity);
	}

	[Fact]
	public void APressWhileTheBlackHoleHoldsTheCreatureDoesNotFreezeIt()
	{
		Play.StartLevel();
		Play.Shoot(45);
		Play.WaitFor(() => Level.InPortal, 3);
		GameObject first = Creature;
		PressInFlight();
		Assert.False(Level.gluddleRoto);
		Play.Wait(1);
		Assert.False(first);
		Assert.Equal(1, Play.Count("Gluddle(Clone)"));
		Assert.Equal(1, Level.state);
	}

	[Theory]
	[InlineData(-20, 0.5f)]
	[InlineData(30, 0.25f)] // frozen about 3.5 units from the launchpad, in front of the arrow
	public void AFrozenCreatureIsSelectedByAClickAndRemovedByTheNext(float aim, float flight)
	{
		Play.StartLevel();
		Play.Shoot(aim);
		Play.Wait(flight);
		GameObject frozen = Creature;
		PressInFlight();
		Play.Wait(1);
		GameObject marker = GameObject.Find("GluddleSelection(Clone)");

		ClickAt(frozen.transform.position);
		Assert.Equal(frozen, Level.touchedGluddle);
		Assert.True(marker.renderer.enabled);
		Assert.Equal(frozen.transform.position.x - 0.1f, marker.transform.position.x, 3);
		Assert.Equal(frozen.transform.position.y, marker.transform.position.y, 3);
		Assert.Equal(1, Level.state);

		ClickAt(frozen.transform.position);
		Assert.False(frozen);
		Assert.False(marker.renderer.enabled);
		Assert.Equal(1, Level.state);
		Assert.Equal(1, Play.Count("Gluddle(Clone)"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ThePauseButtonStopsTimeAndResumePutsTheCreatureBack()
	{
		// On the phone, as the game is played. The tap on the pause button reaches the level too:
		// its end launches the creature (towards the button) and the pause holds it there within
		// the 0.3 s after a launch; Resume puts it back uncounted.
		Play.Start(Scenes.LevelName(7), platform: RuntimePlatform.IPhonePlayer);
		Play.Wait(1);
		Play.Tap(20, 20);
		Engine.Frame();
		Assert.True(Level.PauseMenuOn);
		Assert.NotNull(Play.Drawn("Level 7\n"));
		Assert.Equal(2, Level.state);
		Vector3 held = Creature.transform.position;
		Play.Wait(1);
		Assert.Equal(held, Creature.transform.position);
		Rect resume = Play.Drawn("Resume").Rect;
		Play.Tap(resume.x + resume.width / 2, resume.y + resume.height / 2);
		Assert.False(Level.PauseMenuOn);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new Vector3(-10f, -5f, 10f), Creature.transform.position);
		Assert.Equal(1, Level.state);
		Assert.Equal(0, Level.NumOfGluddles);
		Assert.Empty(Engine.Errors);
	}

	// In the next two the press on a menu button finds the creature that the pause click launched
	// still within 2 units of the launchpad, so it goes back uncounted: only the 30° shot is stored.
	[Fact]
	public void RestartFromThePauseMenuStoresTheStatsAndReloadsTheLevel()
	{
		Play.StartLevel(("numofgluddlestored", 5), ("totalnumofgluddlestored", 10));
		Play.Shoot(30);
		Play.Wait(3);
		MainLevelScript before = Level;
		OpenPauseMenu();
		Play.Press("Restart");
		Engine.Frame();
		Assert.NotEqual(before, Level);
		Assert.Equal("level7", Application.loadedLevelName);
		Assert.Equal(2, Level.BullsEyeCounter);
		Assert.Equal(6, PlayerPrefs.GetInt("numofgluddlestored"));
		Assert.Equal(11, PlayerPrefs.GetInt("totalnumofgluddlestored"));
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData(960, 0, "levelselect_final")]
	[InlineData(700, 0, "levelselect_final_gen3")]
	[InlineData(960, 1, "levelselect_final_gen3")]
	public void MenuFromThePauseMenuStoresTheStatsAndGoesToTheLevelSelect(int width, int oldDevice, string scene)
	{
		Play.Start(Scenes.LevelName(7), width, 640, prefs: ("OldDevice", oldDevice));
		Play.Wait(1);
		Play.Shoot(30);
		Play.Wait(3);
		OpenPauseMenu();
		Play.Press("Menu");
		Play.Wait(0.2f);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("numofgluddlestored"));
	}

	[Fact]
	public void SetScoreKeepsBetterRecordsAndMaxLevelWhenAnEarlierLevelIsReplayed()
	{
		Play.StartLevel(("MaxLevel", 9), ("min7", 1), ("mintime7", 1));
		Play.Shoot(30);
		Play.Wait(3);
		Play.Shoot(55);
		Play.Wait(1);
		Assert.Equal(3, Level.state);
		Assert.Equal(2, PlayerPrefs.GetInt("minlast7"));
		Assert.True(PlayerPrefs.GetInt("mintimelast7") > 1);
		Assert.Equal(1, PlayerPrefs.GetInt("min7"));
		Assert.Equal(1, PlayerPrefs.GetInt("mintime7"));
		Assert.Equal(9, PlayerPrefs.GetInt("MaxLevel"));
	}

	[Fact]
	public void SetScoreAddsTheRunsFreezesBreaksAndBullseyesToTheAchievementCounters()
	{
		Play.StartLevel(("Occupy", 4), ("BreakingBack", 3), ("KillBullTotal", 10));
		for (int i = 0; i < 3; i++)
		{
			Play.Shoot(15);
			Play.Wait(3);
		}
		Play.Shoot(-20);
		Play.Wait(0.5f);
		PressInFlight();
		Play.Wait(1);
		Play.Shoot(79);
		Play.Wait(4);
		Assert.Equal(3, Level.state);
		Assert.Equal(5, PlayerPrefs.GetInt("Occupy"));
		Assert.Equal(4, PlayerPrefs.GetInt("BreakingBack"));
		Assert.Equal(12, PlayerPrefs.GetInt("KillBullTotal"));
		Assert.Equal(342, PlayerPrefs.GetInt("scenerypoints7"));
		Assert.Equal(5, PlayerPrefs.GetInt("minlast7"));
		Assert.Empty(Engine.Errors);
	}
}
