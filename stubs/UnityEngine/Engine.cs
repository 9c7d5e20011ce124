// Stand-in for the Unity engine: the scene list, the frame loop (scripts' messages, timers,
// coroutines, physics, GUI) and the driver that the host uses to load scenes, run frames, feed
// input and read back what was drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		sealed class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float repeat;
		}

		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<string> buildOrder = new List<string>();
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool building;
		static string pendingLoad;
		static int frameCount;

		public static string SceneName { get; private set; } = "";
		public static int SceneIndex { get; private set; } = -1;
		/// <summary>Debug.Log and print; null drops them.</summary>
		public static Action<string> Log;
		/// <summary>What the engine shows the player outside the GUI (Game Center views, scene loads).</summary>
		public static Action<string> Print;
		/// <summary>Exceptions thrown by scripts; the engine reports them and goes on, as Unity does.</summary>
		public static readonly List<string> Errors = new List<string>();
		/// <summary>What the last frame's OnGUI drew.</summary>
		public static List<GUIRecord> Drawn { get { return GUI.drawn; } }

		/// <summary>Forgets every scene, object, timer, preference and asset: a fresh engine.</summary>
		public static void Reset()
		{
			builders.Clear();
			buildOrder.Clear();
			foreach (GameObject go in scene.ToArray()) go.destroyed = true;
			scene.Clear();
			timers.Clear();
			coroutines.Clear();
			destroys.Clear();
			Errors.Clear();
			Resources.assets.Clear();
			pendingLoad = null;
			SceneName = "";
			SceneIndex = -1;
			frameCount = 0;
			Time.now = Time.fixedNow = 0;
			Time.timeScale = 1f;
			Input.EndFrame();
			Input.mouse = Vector3.zero;
			PlayerPrefs.Open(null);
			Physics.Reset();
			Social.Reset();
			QualitySettings.level = 3;
			AudioListener.pause = false;
			AudioListener.volume = 1f;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Screen.width = 960;
			Screen.height = 640;
			Random.seed = 1;
			GUI.skin = null;
			GUI.BeginFrame();
		}

		public static void RegisterScene(string name, Action build) { builders[name] = build; }

		/// <summary>The build order: the scene at position i has build index i.</summary>
		public static void SetBuildOrder(IEnumerable<string> names)
		{
			buildOrder.Clear();
			buildOrder.AddRange(names);
		}

		public static void RegisterResource(string path, Object asset) { Resources.assets[path] = asset; }

		public static void UsePrefsFile(string path) { PlayerPrefs.Open(path); }

		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.All; } }

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }

		/// <summary>A prefab: an object kept out of the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name, false);
			go.isAsset = true;
			return go;
		}

		/// <summary>Loads a scene now: every object not kept by DontDestroyOnLoad goes, the scene's
		/// builder runs (an unregistered name gives an empty scene), then every Awake.</summary>
		public static void LoadScene(string name)
		{
			pendingLoad = null;
			foreach (GameObject go in scene.ToArray())
			{
				Transform root = go.transform;
				while (root.parent != null) root = root.parent;
				if (!root.gameObject.keepOnLoad) DestroyNow(go);
			}
			SceneName = name;
			SceneIndex = buildOrder.IndexOf(name);
			Print?.Invoke("scene " + name);
			building = true;
			try
			{
				if (builders.TryGetValue(name, out Action build)) build();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in scene.ToArray())
				foreach (Component c in go.components.ToArray()) Awaken(c);
		}

		/// <summary>One frame of 1/30 s: starts, fixed steps of 0.02 s with physics, Update,
		/// coroutines, timers, LateUpdate, OnGUI, then the delayed destroys and a pending load.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.now += Time.FrameTime * Time.timeScale;
			StartNew();
			while (Time.fixedNow + Time.fixedDeltaTime <= Time.now + 1E-07)
			{
				Time.fixedNow += Time.fixedDeltaTime;
				Time.inFixedStep = true;
				try
				{
					SendAll("FixedUpdate");
					Physics.Step(Time.fixedDeltaTime);
				}
				finally
				{
					Time.inFixedStep = false;
				}
			}
			SendAll("Update");
			RunCoroutines();
			RunTimers();
			SendAll("LateUpdate");
			GUI.BeginFrame();
			SendAll("OnGUI");
			Input.EndFrame();
			RunDestroys();
			if (pendingLoad != null) LoadScene(pendingLoad);
		}

		/// <summary>Runs frames for the given seconds of real time.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / Time.FrameTime);
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>Where the mouse is, in pixels from the bottom left.</summary>
		public static void MoveMouse(float x, float y) { Input.mouse = new Vector3(x, y, 0f); }

		/// <summary>The mouse button goes down in the next frame.</summary>
		public static void PressMouse() { Input.pressed = true; }

		/// <summary>The mouse button comes up in the next frame.</summary>
		public static void ReleaseMouse() { Input.released = true; }

		public static void Scroll(float delta) { Input.wheel = delta; }

		/// <summary>The touches of the next frame.</summary>
		public static void SetTouches(params Touch[] touches) { Input.frameTouches = touches; }

		public static void ApplicationPause(bool pause)
		{
			foreach (MonoBehaviour mb in Behaviours()) Send(mb, "OnApplicationPause", new object[] { pause });
		}

		/// <summary>The objects in the scene, and those kept from earlier scenes.</summary>
		public static IEnumerable<GameObject> Objects { get { return Live(); } }

		internal static List<GameObject> Live()
		{
			List<GameObject> live = new List<GameObject>();
			foreach (GameObject go in scene) if (!go.destroyed) live.Add(go);
			return live;
		}

		internal static bool IsLive(GameObject go) { return !building && scene.Contains(go); }

		internal static string SceneAt(int index) { return index >= 0 && index < buildOrder.Count ? buildOrder[index] : null; }

		internal static void RequestLoad(string name) { pendingLoad = name; }

		internal static void AddToScene(GameObject go, bool awaken)
		{
			scene.Add(go);
			foreach (Transform child in go.transform.children) AddToScene(child.gameObject, false);
			if (awaken && !building) AwakenTree(go);
		}

		static void AwakenTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) Awaken(c);
			foreach (Transform child in go.transform.children.ToArray()) AwakenTree(child.gameObject);
		}

		internal static void Awaken(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			Send(mb, "Awake", new object[0]);
		}

		internal static Object[] FindObjects(Type type, bool withAssets)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Live())
			{
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
			}
			if (withAssets) foreach (Object o in Resources.assets.Values) if (type.IsInstanceOfType(o)) found.Add(o);
			System.Array typed = System.Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) typed.SetValue(found[i], i);
			return (Object[])typed;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in Live())
				foreach (Component c in go.components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.destroyed) all.Add(mb);
				}
			return all;
		}

		/// <summary>Main (UnityScript's top-level code), then Start, for each script not yet started.</summary>
		static void StartNew()
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.started || !mb.awoken || !mb.enabled || mb.destroyed) continue;
				mb.started = true;
				Send(mb, "Main", new object[0]);
				Send(mb, "Start", new object[0]);
			}
		}

		static void SendAll(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && mb.enabled && !mb.destroyed) Send(mb, message, new object[0]);
		}

		internal static void SendMessage(GameObject go, string message, object argument)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed && mb.enabled) Send(mb, message, new object[] { argument });
			}
		}

		static MethodInfo MethodOf(Type type, string name, int parameters)
		{
			if (!methods.TryGetValue((type, name, parameters), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == name && candidate.GetParameters().Length == parameters) { m = candidate; break; }
				methods[(type, name, parameters)] = m;
			}
			return m;
		}

		/// <summary>Calls the script's method of that name if it has one; a method that returns an
		/// IEnumerator runs as a coroutine. Returns false when there is no such method.</summary>
		static bool Send(MonoBehaviour mb, string name, object[] arguments)
		{
			MethodInfo m = MethodOf(mb.GetType(), name, arguments.Length);
			if (m == null && arguments.Length == 1) m = MethodOf(mb.GetType(), name, 0);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : arguments);
				if (result is IEnumerator) mb.StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
			return true;
		}

		static void Report(Exception e)
		{
			string message = e.GetType().Name + ": " + e.Message + " at " + e.StackTrace?.Split('\n')[0].Trim();
			Errors.Add(message);
			Console.Error.WriteLine("error: " + message);
		}

		internal static void AddTimer(MonoBehaviour owner, string method, float delay, float repeat)
		{
			timers.Add(new Timer { owner = owner, method = method, at = Time.now + delay, repeat = repeat });
		}

		internal static void CancelTimers(MonoBehaviour owner, string method)
		{
			timers.RemoveAll(t => t.owner == (object)owner && (method == null || t.method == method));
		}

		/// <summary>Each due timer fires once a frame, earliest first.</summary>
		static void RunTimers()
		{
			List<Timer> due = timers.FindAll(t => t.at <= Time.now + 1E-07);
			due.Sort((a, b) => a.at.CompareTo(b.at));
			foreach (Timer t in due)
			{
				if (!timers.Contains(t)) continue;
				if (!t.owner) { timers.Remove(t); continue; }
				if (t.repeat >= 0f) t.at += Math.Max(t.repeat, 1E-04f);
				else timers.Remove(t);
				if (!Send(t.owner, t.method, new object[0])) Report(new MissingMethodException("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called."));
			}
		}

		internal static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; coroutines.Remove(c); return; }
			}
			catch (Exception e)
			{
				Report(e);
				c.done = true;
				coroutines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait != null ? Time.time + wait.seconds : 0f;
			c.yieldFrame = frameCount;
			if (!coroutines.Contains(c)) coroutines.Add(c);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.owner) { coroutines.Remove(c); continue; }
				object current = c.routine.Current;
				bool ready = current is WaitForSeconds ? Time.time >= c.resumeAt
					: current is Coroutine ? ((Coroutine)current).done
					: frameCount > c.yieldFrame;
				if (ready) Step(c);
			}
		}

		internal static void DestroyLater(Object target, float delay)
		{
			if (target) destroys.Add((target, Time.now + delay));
		}

		static void RunDestroys()
		{
			foreach ((Object target, double at) d in destroys.ToArray())
			{
				if (d.at > Time.now + 1E-07) continue;
				destroys.Remove(d);
				if (d.target is GameObject) DestroyNow((GameObject)d.target);
				else if (d.target is Component && d.target)
				{
					Component c = (Component)d.target;
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			go.transform.parent = null;
			scene.Remove(go);
		}
	}
}
