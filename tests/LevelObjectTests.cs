// The level objects of the sample level (example/Scenes.cs), reached by shots from the
// launchpad in level 7: 45° flies into the black hole (12, -1.9), 15° passes the breakable,
// 85° the birth ball, -10° hits the switch ball named "SwitchBall", 0° both switch balls, 79° both
// bullseyes in one flight, 30° the lower bullseye, 55° the upper one, -20° nothing.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts a level, drives it with shots, clicks and timed waits, and then checks what the
/// level script and its objects show; an empty Engine.Errors at the end means no script logged an
/// error during the run.
/// </summary>
public class LevelObjectTests
{
	/// <summary>
	/// Read afresh on each use, so after a reload or a scene change it returns the new level
	/// script.
	/// </summary>
	static MainLevelScript Level { get { return Play.Level; } }

	/// <summary>
	/// Always the creature the level holds now, so a test copies it into a local before waiting if
	/// it needs the old one after a respawn.
	/// </summary>
	static GameObject Creature { get { return Level.gluddleClone.gameObject; } }

	/// <summary>
	/// GameObject.Find returns null for an unknown name, so a wrong name ends the test here with an
	/// exception.
	/// </summary>
	static T Script<T>(string name) where T : Component { return (T)GameObject.Find(name).GetComponent(typeof(T)); }

	[Fact]
	public void TheBlackHoleSwallowsTheCreatureAndTheNextSpawns()
	{
		Play.StartLevel();
		Play.Shoot(45);
		GameObject first = Creature;
		// A scale under 2 shows that the swallowing has begun.
		Play.WaitFor(() => first.transform.localScale.x < 2f, 3);
		Assert.True(Level.InPortal);
		Assert.Equal(new Vector3(12f, -1.9f, 10f), first.transform.position);
		Assert.Equal(new Vector3(0f, 0f, 0f), first.rigidbody.velocity);
		// Unity's bool conversion turns false once the object is destroyed, so this waits for the
		// swallowed creature to be removed.
		Play.WaitFor(() => !first, 1);
		// Expected state once the creature is gone; the respawn follows 0.3 s later and the state
		// is back at 2 a second after that.
		Assert.Equal(4, Level.musicScript.MusicState);
		Play.Wait(0.3f);
		Assert.Equal(1, Level.state);
		// The launchpad, where every respawn in these tests lands.
		Assert.Equal(new Vector3(-10f, -5f, 10f), Creature.transform.position);
		Assert.False(Level.InPortal);
		Play.Wait(1);
		Assert.Equal(2, Level.musicScript.MusicState);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheBlackHolePullsOnlyWhileTheCreatureMoves()
	{
		// The pull's sound tells when it acts on the creature frozen within its range of 4.
		Play.StartLevel();
		Play.Shoot(45);
		Play.Wait(1.7f);
		GameObject frozen = Creature;
		// A click at the screen centre in flight freezes the creature, so it stays near the hole
		// while the next shot flies.
		Play.Click(480, 320);
		Play.Wait(1);
		// Between 2 and 4 units from the hole's centre, so it is inside the pull's range of 4 but
		// was not swallowed.
		Assert.InRange((frozen.transform.position - new Vector3(12f, -1.9f, 10f)).magnitude, 2f, 4f);
		AudioSource hole = GameObject.Find("BlackHole").audio;
		// Silence while nothing moves: the frozen creature alone does not set the pull going.
		Assert.Equal(0f, hole.volume);
		Play.Shoot(-20);
		Play.Wait(0.1f);
		// Once the -20° shot is under way the pull acts on the frozen creature, and its sound
		// rises a little above zero.
		Assert.InRange(hole.volume, 0.01f, 0.2f);
	}

	[Fact]
	public void TheBorderBoxRespawnsTheCurrentCreatureWithAFallOffSound()
	{
		Play.StartLevel();
		Play.Shoot(-20);
		GameObject first = Creature;
		// The -20° shot hits nothing and leaves the border box within 4 s.
		Play.WaitFor(() => !first, 4);
		AudioSource sound = GameObject.Find("Oi Falloff (Sound)").audio;
		Assert.True(sound.isPlaying);
		Assert.StartsWith("falloff", sound.clip.name);
		Assert.Equal(4, Level.musicScript.MusicState);
		Play.Wait(0.3f);
		Assert.Equal(new Vector3(-10f, -5f, 10f), Creature.transform.position);
		Assert.Equal(1, Level.state);
		Play.Wait(1);
		Assert.Equal(2, Level.musicScript.MusicState);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ABullseyeLeavingTheBorderBoxIsRemovedWithoutARespawn()
	{
		Play.StartLevel();
		Play.Shoot(30);
		Play.Wait(0.8f);
		// Two bullseyes start the level, so one hit leaves the counter at 1.
		Assert.Equal(1, Level.BullsEyeCounter);
		Play.Click(480, 320);
		Play.Wait(1);
		GameObject next = Creature;
		// The knocked bullseye keeps its tag while it falls; once it leaves the box only the
		// untouched one is left.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("bullseye").Length);
		Play.Wait(3);
		Assert.Single(GameObject.FindGameObjectsWithTag("bullseye"));
		// No respawn follows the removal: the same creature waits on the pad, and the frozen first
		// one makes the second clone.
		Assert.Equal(next, Creature);
		Assert.Equal(2, Play.Count("Gluddle(Clone)"));
		Assert.Equal(2, Level.musicScript.MusicState);
	}

	[Fact]
	public void NothingLeavingTheBorderBoxIsRemovedAfterTheLevelEnds()
	{
		Play.StartLevel();
		Play.Shoot(79);
		Play.Wait(5);
		// The 79° flight hits both bullseyes and ends the level; both then fall below -15 yet
		// remain, since removal stops once the level has ended.
		Assert.Equal(3, Level.state);
		GameObject[] bulls = GameObject.FindGameObjectsWithTag("bullseye");
		Assert.Equal(2, bulls.Length);
		Assert.All(bulls, b => Assert.True(b.transform.position.y < -15f));
		Assert.Equal(9, Level.musicScript.MusicState);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheBreakableCracksOnTwoPassesAndBreaksOnceOnTheThird()
	{
		Play.StartLevel();
		GameObject breakable = GameObject.Find("Breakable");
		BreakableScript script = (BreakableScript)breakable.GetComponent(typeof(BreakableScript));
		Play.Shoot(15);
		Play.Wait(3);
		Assert.Equal(1, script.breakState);
		Assert.Equal("breakable1", breakable.renderer.material.name);
		// After one pass the collider is still solid; the second pass makes it a trigger, so the
		// third shot enters it instead of bouncing off.
		Assert.False(breakable.collider.isTrigger);
		Play.Shoot(15);
		Play.Wait(3);
		Assert.Equal(2, script.breakState);
		Assert.Equal("breakable2", breakable.renderer.material.name);
		Assert.True(breakable.collider.isTrigger);
		// Cracking alone scores nothing.
		Assert.Equal(0, Level.SceneryPoints);

		Play.Shoot(15);
		Play.WaitFor(() => script.Broken, 2);
		// The break sets the scale to zero at once; the burst appears now, the dust 0.2 s later,
		// and the object is gone 0.4 s after that.
		Assert.Equal(new Vector3(0f, 0f, 0f), breakable.transform.localScale);
		Assert.Equal(1, Play.Count("BreakableBurst(Clone)"));
		Assert.Equal(0, Play.Count("BreakableDust(Clone)"));
		Play.Wait(0.2f);
		Assert.Equal(1, Play.Count("BreakableDust(Clone)"));
		Play.Wait(0.4f);
		Assert.False(breakable);
		Play.Wait(3);
		// The break's 342 scenery points are counted a few seconds later, together with the
		// level's break counter.
		Assert.Equal(342, Level.SceneryPoints);
		Assert.Equal(1, MainLevelScript.BreakingBackThislevel);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheBirthBallGrowsSplitsOnContactShrinksToHalfAndVanishes()
	{
		Play.StartLevel();
		Play.Wait(1);
		GameObject ball = GameObject.Find("BirthBall");
		BirthBallScript script = (BirthBallScript)ball.GetComponent(typeof(BirthBallScript));
		// oriSize holds the ball's current base size, and the ball starts at that scale.
		float size = script.oriSize;
		Assert.InRange(size, 3f, 5f);
		Assert.Equal(size, ball.transform.localScale.x);

		// Each flight at 85° passes the ball going up and coming down; each pass that ends splits it.
		System.Collections.Generic.List<float> sizes = new System.Collections.Generic.List<float> { size };
		// At most three shots; the loop stops early once the ball has vanished.
		for (int shot = 0; shot < 3 && ball; shot++)
		{
			Play.Shoot(85);
			// Frame by frame so that each split is caught; a size is added only while the ball
			// exists and only when it differs from the last one recorded.
			for (int i = 0; i < 150 && ball; i++)
			{
				Engine.Frame();
				if (ball && script.oriSize != sizes.Last()) sizes.Add(script.oriSize);
			}
			Play.Wait(1);
		}
		Assert.False(ball);
		// Each size is half the one before it, to three places: 4 gives 2, then 1. The ball
		// vanishes before a split would take it under 1, so the last size is at least 1 and its
		// half is below 1.
		for (int i = 1; i < sizes.Count; i++) Assert.Equal(sizes[i - 1] / 2f, sizes[i], 3);
		Assert.True(sizes.Last() / 2f < 1f && sizes.Last() >= 1f);
		// Each split leaves a clone, which grows and can be split and vanish in turn.
		Assert.NotEqual(0, Play.Count("BirthBall(Clone)"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AllSwitchBallsOnScore5000AndPuff()
	{
		Play.StartLevel();
		Play.Shoot(0);
		Play.Wait(2);
		// The 0° shot turns both balls on, which scores 5000 and replaces each ball with a puff,
		// so no tagged ball remains.
		Assert.Equal(2, Level.SwitchBallOnCount);
		Assert.Equal(5000, Level.SceneryPoints);
		Assert.Empty(GameObject.FindGameObjectsWithTag("switchball"));
		Assert.Equal(2, Play.Count("Puff(Clone)"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void OneSwitchBallOnPlaysTheOffSoundAndScoresNothing()
	{
		Play.StartLevel();
		SwitchBallScript first = Script<SwitchBallScript>("SwitchBall"), second = Script<SwitchBallScript>("SwitchBall2");
		Play.Shoot(-10);
		Play.Wait(2);
		Assert.True(first.SwitchOn);
		Assert.Equal("switchball_on", first.renderer.material.name);
		Assert.False(second.SwitchOn);
		// With the second ball still off, the first plays the off sound, and nothing is scored or
		// puffed.
		Assert.Equal(new[] { "switchball_off" }, first.audio.oneShots);
		Assert.Equal(0, Level.SceneryPoints);
		Assert.Equal(0, Play.Count("Puff(Clone)"));
	}

	[Fact]
	public void TwoQuickBullseyeHitsPayTheMultiplierTimesTheHits()
	{
		Play.StartLevel();
		Play.Shoot(79);
		// A counter of 0 means both bullseyes are down.
		Play.WaitFor(() => Level.BullsEyeCounter == 0, 4);
		// Multiplier 2 x 2 hits x 1000, paid at the last hit; the second hit shows badge 0.
		Assert.Equal(4000, Level.StylePoints);
		BullBadgeScript badge = (BullBadgeScript)GameObject.Find("BullBadge(Clone)").GetComponent(typeof(BullBadgeScript));
		Assert.Equal(0, badge.setBadge);
		Play.Wait(1);
		// A second later the run is stored: the style points and a single launch.
		Assert.Equal(4000, PlayerPrefs.GetInt("stylepoints7"));
		Assert.Equal(1, PlayerPrefs.GetInt("minlast7"));
		Play.Wait(1);
		Assert.Equal(0, Play.Count("BullBadge(Clone)"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AGluedCreatureIsReleasedByAPress()
	{
		// The sample has no glue ball; this stands in for one catching the creature in flight.
		Play.Start(Scenes.LevelName(60));
		Play.Wait(1);
		Play.Shoot(-20);
		Play.Wait(0.3f);
		// A bare object stands where a glue ball would be, placed on the creature.
		GameObject glueBall = new GameObject("GlueBall");
		glueBall.transform.position = Creature.transform.position;
		Level.GlueGluddle(glueBall);
		Vector3 stuck = Creature.transform.position;
		Play.Wait(2);
		// Glued to the object, the creature stays in place and takes it as its parent.
		Assert.Equal(stuck, Creature.transform.position);
		Assert.Equal(glueBall.transform, Creature.transform.parent);
		// A glued creature asks for the wide view: CamSize 10 + CamZoomDepthBig 3.
		Assert.True(Camera.main.orthographicSize > 11.5f, "size " + Camera.main.orthographicSize);

		// The release unparents the creature, turns gravity back on and launches it; it counts as
		// neither a freeze nor a new creature.
		Play.Click(480, 320);
		Engine.Frame();
		Assert.Null(Creature.transform.parent);
		Assert.True(Creature.rigidbody.useGravity);
		Assert.False(Level.GluddleGlued);
		Assert.True(Creature.rigidbody.velocity.magnitude > 10f);
		Assert.Equal(1, Play.Count("Gluddle(Clone)"));
		Assert.Equal(0, MainLevelScript.OccupyThislevel);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GravityShiftTurnsGravityOverStepByStepAndRollsTheCameraBack()
	{
		Play.StartLevel();
		// The ball that starts a shift has no script in this code; its flags are set as it would.
		MainLevelScript.GotoMinus180 = true;
		Play.Wait(1);
		Assert.InRange(Physics.gravity.y, -7f, -5f);
		Assert.InRange(Camera.main.transform.eulerAngles.z, 320f, 340f);
		Play.Wait(6);
		Assert.InRange(Physics.gravity.y, 9.8f, 10.2f);
		Assert.Equal(180f, Camera.main.transform.eulerAngles.z, 0.01f);
		// The first flag is cleared before the return is asked for; after 7 s gravity and roll are
		// back where they started.
		MainLevelScript.GotoMinus180 = false;
		MainLevelScript.GotoZero = true;
		Play.Wait(7);
		Assert.InRange(Physics.gravity.y, -10.2f, -9.8f);
		Assert.Equal(0f, Camera.main.transform.eulerAngles.z, 0.01f);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ABulletRemovesItselfAfterThreeSeconds()
	{
		Play.StartLevel();
		// Fired as Shoot fires it; no pickup in the sample level gives the creature shots.
		Object.Instantiate(Level.Bullet, new Vector3(0f, 0f, 10f), Quaternion.identity);
		Play.Wait(2.9f);
		Assert.Equal(1, Play.Count("BullDestroy(Clone)"));
		Play.Wait(0.2f);
		Assert.Equal(0, Play.Count("BullDestroy(Clone)"));
	}
}
