// A console host that does the engine's part on the engine stand-in. It loads the first
// scene, runs frames and reads commands from standard input (see README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// The invariant culture makes "0.5" a half in any locale; bad text throws FormatException,
	/// which Main's loop answers with "?".
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static int Main(string[] args)
	{
		string scene = "theintro";
		Engine.Reset();
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
			// An option that takes a value reads it with ++i, so the loop then steps past that
			// value; an unknown argument prints the usage and exits with 2.
			case "--scene": scene = args[++i]; break;
			case "--screen":
				// "480x320" gives width 480 and height 320.
				string[] size = args[++i].Split('x');
				Engine.SetScreen(int.Parse(size[0]), int.Parse(size[1]));
				break;
			// Any value but "iphone" picks the Linux player, "pc" included.
			case "--platform": Engine.SetPlatform(args[++i] == "iphone" ? RuntimePlatform.IPhonePlayer : RuntimePlatform.LinuxPlayer); break;
			case "--prefs": Engine.UsePrefsFile(args[++i]); break;
			case "--log": Engine.Log = Console.WriteLine; break;
			default: Console.Error.WriteLine("usage: Example [--scene NAME] [--screen WxH] [--platform pc|iphone] [--prefs FILE] [--log]"); return 2;
			}
		}
		Engine.Print = Console.WriteLine;
		Scenes.Register();
		Engine.LoadScene(scene);
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Empty entries are dropped, so extra spaces do no harm and a blank line is skipped.
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			// A command with too few words or a bad number prints "? " with the line, and the loop
			// goes on; "quit" or the end of input returns 0.
			try
			{
				if (w[0] == "quit") break;
				Command(w);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("? " + line);
			}
		}
		return 0;
	}

	/// <summary>Screen points are given from the top left, as `screen` prints them.</summary>
	static Vector2 Point(string x, string y) { return new Vector2(Number(x), Screen.height - Number(y)); }

	static void Command(string[] w)
	{
		switch (w[0])
		{
		case "wait": Engine.Run(Number(w[1])); break;
		case "mouse":
			Vector2 m = Point(w[1], w[2]);
			Engine.MoveMouse(m.x, m.y);
			Engine.Frame();
			break;
		// Press and release fall in separate frames, so the scene sees the button down in one
		// frame and up in the next.
		case "click":
			Vector2 c = Point(w[1], w[2]);
			Engine.MoveMouse(c.x, c.y);
			Engine.PressMouse();
			Engine.Frame();
			Engine.ReleaseMouse();
			Engine.Frame();
			break;
		case "touch":
			Vector2 t = Point(w[1], w[2]);
			// Began and Ended at one point with no movement, a frame each, make a tap.
			Engine.SetTouches(new Touch(TouchPhase.Began, t, new Vector2(0f, 0f)));
			Engine.Frame();
			Engine.SetTouches(new Touch(TouchPhase.Ended, t, new Vector2(0f, 0f)));
			Engine.Frame();
			break;
		case "drag": Drag(Point(w[1], w[2]), Point(w[3], w[4])); break;
		case "scroll":
			Engine.Scroll(Number(w[1]));
			Engine.Frame();
			break;
		case "pause":
			Engine.ApplicationPause(w[1] == "on");
			Engine.Frame();
			break;
		case "screen":
			foreach (GUIRecord r in Engine.Drawn) Console.WriteLine(r);
			break;
		case "objects":
			foreach (GameObject go in Engine.Objects)
			{
				Rigidbody body = go.rigidbody;
				Console.WriteLine(go.name + " [" + go.tag + "] " + go.transform.position + (body ? " v" + body.velocity : ""));
			}
			break;
		case "prefs":
			// Ordinal order lists the keys the same way in any culture.
			foreach (var kv in Engine.Prefs.OrderBy(kv => kv.Key, StringComparer.Ordinal)) Console.WriteLine(kv.Key + " = " + kv.Value);
			break;
		case "pref":
			// "pref Lives 3" stores the int 3; "pref Name two words" stores the string "two
			// words", as does any value that is not an int.
			if (int.TryParse(w[2], out int n)) PlayerPrefs.SetInt(w[1], n); else PlayerPrefs.SetString(w[1], string.Join(" ", w.Skip(2)));
			break;
		case "scene":
			Console.WriteLine(Application.loadedLevelName + " (" + Application.loadedLevel + ")");
			break;
		default:
			Console.WriteLine("? " + string.Join(" ", w));
			break;
		}
	}

	/// <summary>A finger put down at from, moved to to over ten frames, and lifted while moving.</summary>
	public static void Drag(Vector2 from, Vector2 to)
	{
		// From (0,0) to (100,50) the step is (10,5), so the tenth move lands exactly on to.
		Vector2 step = (to - from) * 0.1f;
		Engine.SetTouches(new Touch(TouchPhase.Began, from, new Vector2(0f, 0f)));
		Engine.Frame();
		for (int i = 1; i <= 10; i++)
		{
			Engine.SetTouches(new Touch(TouchPhase.Moved, from + step * i, step));
			Engine.Frame();
		}
		Engine.SetTouches(new Touch(TouchPhase.Ended, to, step));
		Engine.Frame();
	}
}
