// Stand-in for the Unity engine: camera, renderers, assets and audio. Nothing is drawn or played:
// the parts keep their state so the host can show it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps the state of materials, renderers, a 2D orthographic camera and audio sources. A
	/// renderer copies its shared material on first access, and the camera maps screen pixels to
	/// world units through orthographicSize and Screen's size.
	/// </summary>
	public class Material : Object
	{
		public Color color = Color.white;

		public Material(string name) { this.name = name; }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}

	public class Font : Object
	{
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		Material instance;

		/// <summary>This renderer's own copy of its material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (instance == null && sharedMaterial != null)
				{
					instance = new Material(sharedMaterial.name);
					instance.color = sharedMaterial.color;
				}
				return instance;
			}
			set { instance = value; sharedMaterial = value; }
		}

		/// <summary>Enabled and inside the main camera's view.</summary>
		public bool isVisible
		{
			get
			{
				Camera cam = Camera.main;
				if (!enabled || !cam) return false;
				Vector3 s = transform.lossyScale, p = transform.position, c = cam.transform.position;
				float halfHeight = cam.orthographicSize, halfWidth = halfHeight * cam.aspect;
				return Math.Abs(p.x - c.x) <= halfWidth + Math.Abs(s.x) / 2 && Math.Abs(p.y - c.y) <= halfHeight + Math.Abs(s.y) / 2;
			}
		}

		internal override Component Copy()
		{
			Renderer r = (Renderer)base.Copy();
			r.instance = null;
			return r;
		}
	}

	public class LineRenderer : Renderer
	{
		internal Vector3[] positions = new Vector3[0];

		/// <summary>
		/// Colors are ignored in this stub; Unity stores them on the line.
		/// </summary>
		public void SetColors(Color start, Color end) { }
		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class ParticleAnimator : Component
	{
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	/// <summary>An orthographic camera looking along +z; the screen's pixel size comes from Screen.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Live())
				{
					if (go.tag != "MainCamera") continue;
					Camera c = (Camera)go.GetComponent(typeof(Camera));
					if (c && c.enabled) return c;
				}
				return null;
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 offset = new Vector3((position.x - Screen.width / 2f) * UnitsPerPixel, (position.y - Screen.height / 2f) * UnitsPerPixel, position.z);
			return transform.position + Quaternion.Euler(0f, 0f, transform.eulerAngles.z) * offset;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = Quaternion.Euler(0f, 0f, -transform.eulerAngles.z) * (position - transform.position);
			return new Vector3(d.x / UnitsPerPixel + Screen.width / 2f, d.y / UnitsPerPixel + Screen.height / 2f, d.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), Vector3.forward);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public int priority = 128;
		public bool loop;
		public bool isPlaying;
		/// <summary>Names of the clips played with PlayOneShot, oldest first.</summary>
		public List<string> oneShots = new List<string>();

		/// <summary>
		/// isPlaying stays true until Stop in this stub; Unity clears it when a clip that does not
		/// loop ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip != null ? clip.name : "none"); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { PlayOneShot(clip); }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1f;
	}
}
