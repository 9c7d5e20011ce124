// Drives the game as a player would: the example's scenes on the engine stand-in, with clicks,
// touches and waiting, and reads back what the GUI drew.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	/// <summary>A fresh engine with the example's scenes, the given scene loaded and one frame run.</summary>
	public static void Start(string scene, int width = 960, int height = 640, RuntimePlatform platform = RuntimePlatform.LinuxPlayer, params (string key, object value)[] prefs)
	{
		// Without a news server the game's requests go to a closed port on this machine and fail.
		if (System.Environment.GetEnvironmentVariable("http_proxy") == null) System.Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
		Engine.Reset();
		Engine.SetScreen(width, height);
		Engine.SetPlatform(platform);
		foreach ((string key, object value) in prefs)
		{
			if (value is int) PlayerPrefs.SetInt(key, (int)value); else PlayerPrefs.SetString(key, (string)value);
		}
		Scenes.Register();
		Engine.LoadScene(scene);
		Engine.Frame();
	}

	public static void Wait(float seconds) { Engine.Run(seconds); }

	/// <summary>A click at a point given from the top left of the screen.</summary>
	public static void Click(float x, float y)
	{
		Engine.MoveMouse(x, Screen.height - y);
		Engine.PressMouse();
		Engine.Frame();
		Engine.ReleaseMouse();
		Engine.Frame();
	}

	public static GUIRecord Drawn(string text, string kind = null)
	{
		return Engine.Drawn.FirstOrDefault(r => r.Text == text && (kind == null || r.Kind == kind));
	}

	/// <summary>Clicks the middle of the control that shows this text.</summary>
	public static void Press(string text)
	{
		GUIRecord r = Drawn(text);
		Assert.True(r != null, "no \"" + text + "\" on screen: " + string.Join("; ", Engine.Drawn));
		Click(r.Rect.x + r.Rect.width / 2, r.Rect.y + r.Rect.height / 2);
	}

	/// <summary>Level 7 with the first creature on the launchpad.</summary>
	public static void StartLevel(params (string key, object value)[] prefs)
	{
		Start(Scenes.LevelName(7), prefs: prefs);
		Wait(1);
	}

	public static int Count(string name) { return Engine.Objects.Count(go => go.name == name); }

	/// <summary>Runs frames until the condition holds, at most the given seconds.</summary>
	public static void WaitFor(System.Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds * 30 && !condition(); i++) Engine.Frame();
		Assert.True(condition(), "still waiting at " + Time.time + " s");
	}

	/// <summary>What the engine prints from now on (Game Center views, scene loads).</summary>
	public static List<string> RecordPrints()
	{
		List<string> printed = new List<string>();
		Engine.Print = printed.Add;
		return printed;
	}

	public static MainLevelScript Level { get { return (MainLevelScript)GameObject.Find("Launchpad").GetComponent(typeof(MainLevelScript)); } }

	/// <summary>Aims the mouse 200 px from the arrow at this angle (degrees, anticlockwise from the
	/// right) and clicks there: the creature is launched that way.</summary>
	public static void Shoot(float degrees)
	{
		Vector3 arrow = Camera.main.WorldToScreenPoint(GameObject.Find("Arrow").transform.position);
		double a = degrees * System.Math.PI / 180;
		Click(arrow.x + 200f * (float)System.Math.Cos(a), Screen.height - (arrow.y + 200f * (float)System.Math.Sin(a)));
	}

	/// <summary>A tap: a touch that begins in one frame and ends in the next.</summary>
	public static void Tap(float x, float y)
	{
		Vector2 p = new Vector2(x, Screen.height - y);
		Engine.SetTouches(new Touch(TouchPhase.Began, p, new Vector2(0f, 0f)));
		Engine.Frame();
		Engine.SetTouches(new Touch(TouchPhase.Ended, p, new Vector2(0f, 0f)));
		Engine.Frame();
	}
}
