// Stand-in for the Unity engine: application, screen, time, input, preferences, logging, quality
// levels, resources, device information and WWW. Only the members the game's scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		LinuxPlayer,
		IPhonePlayer,
		Android
	}

	public enum DeviceOrientation
	{
		Unknown,
		LandscapeLeft,
		LandscapeRight
	}

	public enum ScreenOrientation
	{
		LandscapeLeft,
		LandscapeRight
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum KeyCode
	{
		Mouse0 = 323
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate = -1;

		/// <summary>Build index of the scene loaded last, -1 when it is not in the build order.</summary>
		public static int loadedLevel { get { return Engine.SceneIndex; } }
		public static string loadedLevelName { get { return Engine.SceneName; } }

		/// <summary>Loads the scene at the end of this frame.</summary>
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }

		public static void LoadLevel(int index)
		{
			string name = Engine.SceneAt(index);
			if (name == null) Debug.Log("Level index " + index + " is not in the build order");
			else Engine.RequestLoad(name);
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout;
	}

	public static class Time
	{
		internal static double now;
		internal static double fixedNow;
		internal static bool inFixedStep;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		internal const float FrameTime = 1f / 30f;

		public static float time { get { return (float)now; } }
		public static float fixedTime { get { return (float)fixedNow; } }

		/// <summary>The scaled frame time; inside FixedUpdate the fixed step.</summary>
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : FrameTime * timeScale; } }
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;

		public Touch(TouchPhase phase, Vector2 position, Vector2 deltaPosition)
		{
			this.phase = phase;
			this.position = position;
			this.deltaPosition = deltaPosition;
			deltaTime = Time.FrameTime;
		}
	}

	/// <summary>The host's input for the current frame. On a phone, touches also act as the mouse:
	/// a touch that begins presses it and one that ends releases it.</summary>
	public static class Input
	{
		internal static Vector3 mouse;
		internal static bool pressed;
		internal static bool released;
		internal static float wheel;
		internal static Touch[] frameTouches = new Touch[0];
		static Vector2 pressPoint;
		public static DeviceOrientation deviceOrientation = DeviceOrientation.Unknown;

		static bool OnPhone { get { return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android; } }

		public static Vector3 mousePosition { get { return OnPhone && frameTouches.Length > 0 ? (Vector3)frameTouches[0].position : mouse; } }
		public static Touch[] touches { get { return (Touch[])frameTouches.Clone(); } }
		public static int touchCount { get { return frameTouches.Length; } }

		public static Touch GetTouch(int index) { return frameTouches[index]; }

		public static bool GetKeyDown(KeyCode key) { return pressed || OnPhone && Array.Exists(frameTouches, t => t.phase == TouchPhase.Began); }
		public static bool GetKeyUp(KeyCode key) { return released || OnPhone && Array.Exists(frameTouches, t => t.phase == TouchPhase.Ended); }
		public static bool GetButtonUp(string buttonName) { return GetKeyUp(KeyCode.Mouse0); }
		public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? wheel : 0f; }

		internal static Vector2 GuiPoint() { Vector3 p = mousePosition; return new Vector2(p.x, Screen.height - p.y); }

		/// <summary>True when the press was let go this frame and both the press and the release lie
		/// in r (GUI coordinates, top-left origin).</summary>
		internal static bool ClickedIn(Rect r) { return GetKeyUp(KeyCode.Mouse0) && r.Contains(GuiPoint()) && r.Contains(pressPoint); }

		internal static void EndFrame()
		{
			if (GetKeyDown(KeyCode.Mouse0)) pressPoint = GuiPoint();
			pressed = false;
			released = false;
			wheel = 0f;
			frameTouches = new Touch[0];
		}
	}

	/// <summary>Preferences in memory; when the host names a file (lines "int|string TAB key TAB
	/// value") they are read from it and written to it on every change. An int read as a float is
	/// converted; a missing key, or a value of the other kind, gives the default.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Open(string path)
		{
			values.Clear();
			file = path;
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t', 3);
				if (p.Length < 3) continue;
				if (p[0] == "int") values[p[1]] = int.Parse(p[2]);
				else values[p[1]] = p[2];
			}
		}

		internal static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }

		static void Set(string key, object value)
		{
			values[key] = value;
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
			{
				lines.Add((kv.Value is int ? "int" : "string") + "\t" + kv.Key + "\t" + kv.Value);
			}
			File.WriteAllLines(file, lines);
		}

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is int ? (int)v : 0f; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public static class Debug
	{
		public static bool isDebugBuild = true;

		public static void Log(object message) { Engine.Log?.Invoke(message != null ? message.ToString() : "Null"); }
	}

	public static class QualitySettings
	{
		public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		internal static int level = 3;

		public static int GetQualityLevel() { return level; }
		public static void IncreaseLevel(bool applyExpensiveChanges) { if (level < names.Length - 1) level++; }
		public static void DecreaseLevel(bool applyExpensiveChanges) { if (level > 0) level--; }
	}

	/// <summary>Assets the host registers by path; a sound or texture that is not there is a blank
	/// placeholder named after its path.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (assets.TryGetValue(path, out Object o) && systemTypeInstance.IsInstanceOfType(o)) return o;
			if (systemTypeInstance == typeof(AudioClip)) return new AudioClip(path);
			if (typeof(Texture).IsAssignableFrom(systemTypeInstance)) return new Texture2D(path);
			return null;
		}

		public static Object[] FindObjectsOfTypeAll(Type type) { return Engine.FindObjects(type, true); }

		public static void UnloadUnusedAssets() { }
	}

	public static class SystemInfo
	{
		public static string deviceName { get { return Environment.MachineName; } }
		public static string deviceModel { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
	}

	/// <summary>A real HTTP GET, made when the object is created; the http_proxy variable, when set,
	/// points it at a proxy. A failure leaves text empty and says why in error. A coroutine that yields it resumes in the
	/// next frame.</summary>
	public sealed class WWW : YieldInstruction
	{
		public string text = "";
		public string error;

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }

		public WWW(string url)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			HttpClientHandler handler = new HttpClientHandler();
			if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
			else handler.UseProxy = false;
			using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(5) })
			{
				try
				{
					HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
					if (response.IsSuccessStatusCode) text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					else error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
				catch (Exception e)
				{
					error = e.Message;
				}
			}
		}
	}
}
