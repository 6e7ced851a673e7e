// Stand-in for the Unity engine, which these machines lack: a plain replacement, not the engine.
// It keeps the game objects, their components, messages, coroutines and frames that the game's
// scripts use, so that they run frame by frame; nothing is drawn. The host (example/) lays out
// the scenes and drives the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		string objectName = "";
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object u ? this == u : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>Done at the end of the frame.</summary>
		public static void Destroy(Object o) { if (!Dead(o)) Engine.doomed.Add(o); }
		public static void DontDestroyOnLoad(Object o) {
			GameObject g = o as GameObject ?? (o as Component).gameObject;
			g.transform.root.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> parts = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Engine.Switched(this, !was);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			parts.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) {
				Engine.behaviours.Add(mb);
				if (!Engine.loading && activeInHierarchy) Engine.Wake(mb);
			}
			return c;
		}
		public T GetComponent<T>() where T : Component { return parts.OfType<T>().FirstOrDefault(); }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		/// <summary>An active object of that name, or null.</summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		/// <summary>Calls every method of that name with no or one parameter on the scripts of an active object.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			if (activeInHierarchy)
				foreach (MonoBehaviour mb in parts.OfType<MonoBehaviour>().ToList())
					foreach (MethodInfo m in mb.GetType().GetMethods(Engine.Any).Where(m => m.Name == methodName && m.GetParameters().Length <= 1)) {
						received = true;
						Engine.Invoke(mb, m, m.GetParameters().Length == 0 ? null : new[] { value });
					}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Collider collider { get { return gameObject.collider; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
	}

	public class Behaviour : Component {
		/// <summary>
		/// In this stub, enabled is a plain field. Changing it calls neither OnEnable nor
		/// OnDisable, which Unity calls; it only makes Frame skip Start and Update.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal int enabledFrame;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Run(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) {
			return Engine.Run(this, (IEnumerator)GetType().GetMethod(methodName, Engine.Any).Invoke(this, null), methodName);
		}
		public void StopCoroutine(string methodName) {
			foreach (Coroutine c in Engine.coroutines) if (c.owner == this && c.method == methodName) c.done = true;
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction {
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal string method;
		internal Func<bool> ready;
		internal int frame;
		internal bool done;
	}
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public static class Debug {
		/// <summary>
		/// Log and LogError write to standard output, LogError with an "error: " prefix; Unity
		/// writes to its own console and log.
		/// </summary>
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
		public static void LogException(Exception e) {
			MethodBase at = new StackTrace(e).GetFrames().Select(f => f.GetMethod()).FirstOrDefault(m => m != null);
			LogError(e.GetType().Name + ": " + e.Message + (at == null ? "" : " (in " + at.DeclaringType?.Name + "." + at.Name + ")"));
		}
	}

	/// <summary>
	/// The frame loop, scene loading and the host's side of the engine: the host registers one
	/// builder a level, then calls Frame for each frame.
	/// </summary>
	public static class Engine {
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly HashSet<Object> doomed = new HashSet<Object>();
		internal static readonly List<string> levelNames = new List<string>();
		static readonly List<Action> builders = new List<Action>();
		static readonly List<(string file, int superSize, int frame)> shots = new List<(string, int, int)>();
		internal static int frameCount;
		internal static int? pending;
		internal static bool loading;
		public static bool quit;

		public static void AddLevel(string name, Action build) { levelNames.Add(name); builders.Add(build); }
		public static void LoadLevel(int level) { pending = level; Frame(); }

		/// <summary>
		/// Start, Update (not for scripts that became active during this frame), coroutines, then
		/// the end of the frame: screenshots asked for a frame before, Destroy, a pending level load.
		/// </summary>
		public static void Frame() {
			// Each frame calls only Start and Update on scripts. Unity also calls FixedUpdate,
			// LateUpdate and OnGUI, which are never called here.
			frameCount++;
			Input.Advance();
			foreach (MonoBehaviour mb in behaviours.ToList())
				if (Live(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in behaviours.ToList())
				if (Live(mb) && mb.started && mb.enabledFrame < frameCount) Call(mb, "Update");
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && c.frame < frameCount && c.ready()) Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (var s in shots.Where(s => s.frame < frameCount)) Texture2D.WriteBlankPng(s.file, Screen.width * s.superSize, Screen.height * s.superSize);
			shots.RemoveAll(s => s.frame < frameCount);
			foreach (Object o in doomed.ToList()) Kill(o);
			doomed.Clear();
			if (pending != null) { int level = pending.Value; pending = null; Load(level); }
			Input.keys.Clear();
		}

		/// <summary>The host's pause (the device stops the sound) or resume, sent to every script.</summary>
		public static void Pause(bool paused) {
			if (paused) foreach (GameObject g in objects) foreach (AudioSource a in g.parts.OfType<AudioSource>()) a.Stop();
			foreach (MonoBehaviour mb in behaviours.ToList()) if (Live(mb)) Call(mb, "OnApplicationPause", paused);
		}

		/// <summary>The end of the run: the prefs are written.</summary>
		public static void Shutdown() { PlayerPrefs.Save(); }

		/// <summary>Written at the end of the next frame.</summary>
		internal static void Screenshot(string file, int superSize) { shots.Add((file, superSize, frameCount)); }

		static void Load(int level) {
			foreach (GameObject g in objects.ToList()) if (!g.transform.root.gameObject.kept) Kill(g);
			Application.loadedLevel = level;
			Debug.Log("Loading level " + level + " (" + levelNames[level] + ")");
			loading = true;
			builders[level]();
			loading = false;
			foreach (MonoBehaviour mb in behaviours.ToList())
				if (!mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Wake(mb);
		}

		/// <summary>
		/// Destroying calls neither OnDisable nor OnDestroy on the scripts, though Unity calls
		/// both.
		/// </summary>
		static void Kill(Object o) {
			if (o.destroyed) return;
			o.destroyed = true;
			GameObject g = o as GameObject;
			if (ReferenceEquals(g, null)) {
				Component c = (Component)o;
				c.gameObject.parts.Remove(c);
				if (c is MonoBehaviour mb) Stop(mb);
				return;
			}
			objects.Remove(g);
			foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
			foreach (Component c in g.parts) { c.destroyed = true; if (c is MonoBehaviour mb) Stop(mb); }
		}

		static void Stop(MonoBehaviour mb) {
			behaviours.Remove(mb);
			EndCoroutines(mb);
		}

		static void EndCoroutines(MonoBehaviour mb) {
			foreach (Coroutine c in coroutines) if (c.owner == mb) c.done = true;
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		internal static void Wake(MonoBehaviour mb) {
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			mb.enabledFrame = frameCount;
			if (mb.enabled) Call(mb, "OnEnable");
		}

		/// <summary>An object and its active children became active (Awake, OnEnable) or inactive (their coroutines end).</summary>
		internal static void Switched(GameObject g, bool on) {
			// Deactivating only ends the scripts' coroutines; Unity would also call OnDisable.
			foreach (MonoBehaviour mb in g.parts.OfType<MonoBehaviour>().ToList()) {
				if (on) { if (!loading) Wake(mb); }
				else EndCoroutines(mb);
			}
			foreach (Transform child in g.transform.children.ToList())
				if (child.gameObject.activeSelf) Switched(child.gameObject, on);
		}

		static void Call(MonoBehaviour mb, string message, params object[] args) {
			MethodInfo m = mb.GetType().GetMethod(message, Any);
			if (m != null) Invoke(mb, m, m.GetParameters().Length == 0 ? null : args);
		}

		internal static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args) {
			try { m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
		}

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine, string method) {
			Coroutine c = new Coroutine { routine = routine, owner = owner, method = method };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c) {
			try {
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { Debug.LogException(e); c.done = true; return; }
			c.frame = frameCount;
			object y = c.routine.Current;
			// Any other yield, including WaitForFixedUpdate or a Coroutine, resumes on the next
			// frame. In Unity, a yielded Coroutine waits until that routine finishes.
			if (y is WaitForSeconds ws) { float until = Time.time + ws.seconds; c.ready = () => Time.time >= until - 0.0001f; }
			else if (y is WWW www) c.ready = () => www.isDone;
			else c.ready = () => true;
		}
	}
}
