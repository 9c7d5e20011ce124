// Stand-in for the Unity engine: objects, game objects, components, transforms and scripts.
// Not Unity's code; only the members the game's scripts use, with the plainest behaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps each object's name and a destroyed flag that makes it compare equal to null. Creation,
	/// deferred destruction, lookups and timed calls are handed to Engine. A game object owns its
	/// components, and its transform is added first. Instantiate copies the tree by MemberwiseClone
	/// and records each original-to-copy pair in a map. It then walks the copies with reflection,
	/// so fields, arrays and lists that pointed into the original point into the copy. Transforms
	/// keep world position and absolute angles, not local ones.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;
		internal bool keepOnLoad;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>Removed at the end of this frame.</summary>
		public static void Destroy(Object obj) { Engine.DestroyLater(obj, 0f); }

		/// <summary>Removed after t seconds of scaled time.</summary>
		public static void Destroy(Object obj, float t) { Engine.DestroyLater(obj, t); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.keepOnLoad = true;
		}

		/// <summary>Deep copy of the object (or of a component's object) with its children, placed at
		/// position; its Awake runs at once. A component gives the copy's matching component.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component comp = original as Component;
			GameObject source = comp ? comp.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = source.CloneTree(map);
			copy.name = source.name + "(Clone)";
			copy.transform.parentTransform = null;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.FixReferences(map);
			Engine.AddToScene(copy, true);
			return comp ? map[comp] : copy;
		}

		public static Object[] FindObjectsOfType(Type type) { return Engine.FindObjects(type, false); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			if (inScene) Engine.AddToScene(this, false);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public GUITexture guiTexture { get { return (GUITexture)GetComponent(typeof(GUITexture)); } }

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			if (!isAsset && Engine.IsLive(this)) Engine.Awaken(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		/// <summary>
		/// A name that contains slashes is compared whole in this stub, while Unity reads it as a
		/// path down the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Live()) if (go.name == name) return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.Live()) if (go.tag == tag) found.Add(go);
			return found.ToArray();
		}

		internal GameObject CloneTree(Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(name, false);
			copy.components.Clear();
			copy.tag = tag;
			copy.layer = layer;
			map[this] = copy;
			foreach (Component c in components)
			{
				if (c.destroyed) continue;
				Component cc = c.Copy();
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			Transform t = copy.transform;
			t.children = new List<Transform>();
			foreach (Transform child in transform.children)
			{
				GameObject childCopy = child.gameObject.CloneTree(map);
				childCopy.transform.parentTransform = t;
				t.children.Add(childCopy.transform);
			}
			return copy;
		}

		/// <summary>Points the copied fields that referred to parts of the original at the copy's parts.</summary>
		internal void FixReferences(Dictionary<Object, Object> map)
		{
			foreach (Component c in components)
			{
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.Name == "gameObject" || f.Name == "parentTransform" || f.Name == "children") continue;
						object v = f.GetValue(c);
						if (v is Object && map.ContainsKey((Object)v)) f.SetValue(c, map[(Object)v]);
						else if (v is System.Array)
						{
							System.Array a = (System.Array)((System.Array)v).Clone();
							for (int i = 0; i < a.Length; i++)
							{
								object e = a.GetValue(i);
								if (e is Object && map.ContainsKey((Object)e)) a.SetValue(map[(Object)e], i);
							}
							f.SetValue(c, a);
						}
						else if (v is UnityScript.Lang.Array) f.SetValue(c, new UnityScript.Lang.Array((UnityScript.Lang.Array)v));
						else if (v is IList && v.GetType().IsGenericType) f.SetValue(c, Activator.CreateInstance(v.GetType(), v));
					}
				}
			}
			foreach (Transform child in transform.children) child.gameObject.FixReferences(map);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject != null ? gameObject.name : base.name; } set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public bool CompareTag(string tag) { return gameObject.tag == tag; }

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component
	{
		Vector3 worldPosition;
		internal Vector3 euler;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;

		/// <summary>World position; moving a transform moves its children with it.</summary>
		public Vector3 position
		{
			get { return worldPosition; }
			set
			{
				Vector3 delta = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) child.position = child.position + delta;
			}
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { euler = value; } }
		public Quaternion rotation { get { return Quaternion.Euler(euler.x, euler.y, euler.z); } set { euler = value.euler; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		internal Vector3 lossyScale { get { return parentTransform != null ? Vector3.Scale(parentTransform.lossyScale, localScale) : localScale; } }

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>
		/// Only this transform's angles change here: its children keep their positions and angles,
		/// whereas in Unity they turn around the parent.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) { euler = euler + new Vector3(xAngle, yAngle, zAngle); }
		public void Rotate(Vector3 eulerAngles) { euler = euler + eulerAngles; }

		/// <summary>
		/// Only direct children are matched, by exact name, in this stub; Unity also takes a
		/// slash-separated path to deeper levels.
		/// </summary>
		public Transform Find(string name)
		{
			foreach (Transform child in children) if (child.name == name && !child.destroyed) return child;
			return null;
		}

		/// <summary>Turns the transform so that its forward axis points at worldPosition.</summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = (worldPosition - position).normalized;
			euler = new Vector3(-(float)(Math.Asin(d.y) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0f);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal float resumeAt;
		internal int yieldFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		public bool useGUILayout = true;

		public static void print(object message) { Debug.Log(message); }

		/// <summary>Calls methodName after time seconds of scaled time; a method that returns an
		/// IEnumerator runs as a coroutine.</summary>
		public void Invoke(string methodName, float time) { Engine.AddTimer(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddTimer(this, methodName, time, repeatRate); }

		public void CancelInvoke(string methodName) { Engine.CancelTimers(this, methodName); }

		/// <summary>Runs the routine up to its first yield now; the engine resumes it in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.owner = this;
			c.routine = routine;
			Engine.Step(c);
			return c;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

		internal override Component Copy()
		{
			MonoBehaviour c = (MonoBehaviour)base.Copy();
			c.awoken = false;
			c.started = false;
			return c;
		}
	}
}
