// Stand-in for the Unity engine (see Core.cs): the components and assets that the game's scripts
// use. Nothing is drawn or heard: renderers, texts, animations, particles and sounds only keep
// the state that the scripts set, for the host to show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine {

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		/// <summary>Kept per object: the scripts only turn root objects.</summary>
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set { if (parentTransform != null) parentTransform.children.Remove(this); parentTransform = value; if (value != null) value.children.Add(this); }
		}
		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }
		/// <summary>World position: the parent's position plus the local one in the parent's scale.</summary>
		public Vector3 position {
			// Unlike Unity, the parent's rotation is not applied: only positions and scales
			// combine.
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set {
				if (parent == null) { localPosition = value; return; }
				Vector3 d = value - parent.position, s = parent.lossyScale;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}
	}

	public class Renderer : Component {
		public Material material;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
	}

	public class Font : Object {
		public Font(string name) { this.name = name; }
	}

	public class TextMesh : Component {
		public string text = "";
		public Font font;
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
		public override string ToString() { return text; }
	}

	public class Mesh : Object {
		public Vector2[] uv = new Vector2[4];
	}
	public class MeshFilter : Component {
		Mesh m;
		public Mesh mesh { get { return m ?? (m = new Mesh()); } set { m = value; } }
	}

	public enum TextureFormat { RGB24 = 3, ARGB32 = 5 }

	public class Texture : Object {
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		/// <summary>Decodes PNG or JPEG data; the texture takes the image's size.</summary>
		public bool LoadImage(byte[] data) {
			try {
				// Only the size is kept; the pixels are dropped, whereas Unity fills the texture
				// with them.
				ImageResult image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
				width = image.Width;
				height = image.Height;
				return true;
			}
			catch (Exception) { return false; }
		}

		/// <summary>The renderer's stand-in: a blank image of that size.</summary>
		internal static void WriteBlankPng(string file, int width, int height) {
			using (FileStream f = File.Create(file))
				new ImageWriter().WritePng(new byte[width * height * 3], width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, f);
		}
	}

	public struct WebCamDevice {
		public string name { get; internal set; }
	}

	/// <summary>The camera device's stand-in: two cameras, a placeholder size until the first play.</summary>
	public class WebCamTexture : Texture {
		readonly int askedWidth, askedHeight;
		bool played;
		public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { name = "Camera 0" }, new WebCamDevice { name = "Camera 1" } }; } }
		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight) { name = deviceName; askedWidth = requestedWidth; askedHeight = requestedHeight; }
		public bool isPlaying { get; private set; }
		public override int width { get { return played ? askedWidth : 16; } }
		public override int height { get { return played ? askedHeight : 16; } }
		public void Play() { isPlaying = played = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationEvent {
		public string functionName;
		public float time;
	}
	public class AnimationClip : Object {
		public float length = 1;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}
	public class AnimationState {
		public string name;
		public float speed = 1, normalizedTime, length;
		internal AnimationClip clip;
	}

	/// <summary>Plays nothing; Play records the clip and sends the clip's events to the object.</summary>
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal string lastPlayed;
		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }
		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName, length = clip.length, clip = clip }; }
		public bool Play(string animation) {
			AnimationState s = this[animation];
			if (s == null) { Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			lastPlayed = animation;
			// Every event is sent at once and in list order, ignoring its time; Unity sends each
			// when playback reaches it.
			foreach (AnimationEvent e in s.clip.events) gameObject.SendMessage(e.functionName);
			return true;
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
	public class AudioListener : Behaviour {
		public static float volume = 1;
	}

	public class ParticleSystem : Component {
		internal int emitted;
		public Color startColor = Color.white;
		public void Emit(int count) { emitted += count; }
	}

	/// <summary>A box: the size times the object's world scale, about its position.</summary>
	public class Collider : Component {
		public bool enabled = true;
		public Vector3 size = Vector3.one;
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}
	public struct RaycastHit {
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		/// <summary>The nearest enabled collider of an active object along a ray that points along +z.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject g in Engine.objects.Where(o => o.activeInHierarchy))
				foreach (Collider c in g.parts.OfType<Collider>().Where(c => c.enabled)) {
					Vector3 p = c.transform.position, h = Vector3.Scale(c.transform.lossyScale, c.size) / 2;
					// The distance is to the box's near face, 0 when the origin lies inside; Unity
					// does not report a collider the ray starts in.
					float d = Math.Max(0, p.z - Math.Abs(h.z) - ray.origin.z);
					if (Math.Abs(ray.origin.x - p.x) <= Math.Abs(h.x) && Math.Abs(ray.origin.y - p.y) <= Math.Abs(h.y)
						&& p.z + Math.Abs(h.z) >= ray.origin.z && d <= maxDistance && d < hit.distance)
						hit = new RaycastHit { collider = c, distance = d };
				}
			return hit.collider != null;
		}
	}

	/// <summary>An orthographic camera; the one tagged MainCamera is Camera.main.</summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public static Camera main {
			get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
		float Unit { get { return 2 * orthographicSize / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * Unit, c.y + (p.y - Screen.height / 2f) * Unit, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w) {
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / Unit + Screen.width / 2f, (w.y - c.y) / Unit + Screen.height / 2f, w.z - c.z);
		}
		public Ray ScreenPointToRay(Vector3 p) {
			Vector3 w = ScreenToWorldPoint(p);
			return new Ray(new Vector3(w.x, w.y, transform.position.z), Vector3.forward);
		}
	}
}
