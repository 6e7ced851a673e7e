// Stand-in for the Unity engine (see Core.cs): the device's side. Input, screen and time are set
// by the host each frame; prefs and files live in the persistent data folder; the Android
// activity is a stand-in that prints each call and answers nothing by itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public enum KeyCode { E = 101, Q = 113, Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Set by the host; while fingers touch, the mouse follows the first one, as on a phone.</summary>
	public static class Input {
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static Vector3 pointer;
		static bool pressed, held, wasHeld;
		static List<Touch> touches = new List<Touch>();

		public static Vector3 mousePosition { get; private set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetKeyUp(KeyCode key) { return keys.Contains(key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>The host's mouse for the next frame.</summary>
		public static void SetMouse(Vector3 position, bool down) { pointer = position; pressed = down; }
		/// <summary>The host's fingers for the next frame.</summary>
		public static void SetTouches(params Touch[] fingers) { touches = fingers.ToList(); }
		/// <summary>A key released in the next frame.</summary>
		public static void ReleaseKey(KeyCode key) { keys.Add(key); }

		internal static void Advance() {
			wasHeld = held;
			bool finger = touches.Count > 0;
			held = finger ? touches[0].phase != TouchPhase.Ended && touches[0].phase != TouchPhase.Canceled : pressed;
			mousePosition = finger ? (Vector3)touches[0].position : pointer;
		}
	}

	public struct Resolution {
		public int width, height;
	}

	public static class Screen {
		public static int width = 1280, height = 720;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	/// <summary>A fixed step a frame.</summary>
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return Engine.frameCount * deltaTime; } }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) { Engine.pending = index; }
		public static void LoadLevel(string name) {
			int i = Engine.levelNames.IndexOf(name);
			if (i < 0) Debug.LogError("Level '" + name + "' couldn't be loaded");
			else Engine.pending = i;
		}
		public static void Quit() { Debug.Log("Application.Quit"); Engine.quit = true; }
		/// <summary>GAME_DATA_DIR, else data under the current folder.</summary>
		public static string persistentDataPath {
			get {
				string d = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				return string.IsNullOrEmpty(d) ? Path.Combine(Directory.GetCurrentDirectory(), "data") : d;
			}
		}
		/// <summary>The renderer's stand-in: a blank PNG of the screen's size at the end of the frame.</summary>
		public static void CaptureScreenshot(string filename, int superSize) { Engine.Screenshot(persistentDataPath + filename, superSize); }
	}

	/// <summary>Kept in a file in the persistent data folder, written on Save and at the end of the run.</summary>
	public static class PlayerPrefs {
		static SortedDictionary<string, object> prefs;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static SortedDictionary<string, object> All {
			get {
				if (prefs == null) {
					prefs = new SortedDictionary<string, object>();
					if (File.Exists(FilePath))
						foreach (string[] l in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(l => l.Length == 3))
							prefs[l[0]] = l[1] == "int" ? (object)int.Parse(l[2]) : l[2];
				}
				return prefs;
			}
		}
		public static bool HasKey(string key) { return All.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { object v; return All.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { All[key] = value; }
		public static string GetString(string key, string defaultValue = "") { object v; return All.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { All[key] = value; }
		public static void Save() {
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, All.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
		}
	}

	/// <summary>Assets in Resources/ beside the program.</summary>
	public static class Resources {
		public static Object Load(string path) {
			foreach (string ext in new[] { ".xml", ".txt", ".png", ".jpg" }) {
				string f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (!File.Exists(f)) continue;
				if (ext == ".xml" || ext == ".txt") return new TextAsset { name = path, text = File.ReadAllText(f) };
				Texture2D t = new Texture2D(2, 2) { name = path };
				t.LoadImage(File.ReadAllBytes(f));
				return t;
			}
			return null;
		}
		public static void UnloadUnusedAssets() { }
	}

	/// <summary>Reads file URLs, with any number of slashes; other URLs fail.</summary>
	public class WWW : IDisposable {
		readonly byte[] data;
		public string error { get; private set; }
		public bool isDone { get { return true; } }
		public WWW(string url) {
			if (!url.StartsWith("file:")) { error = "only file URLs can be read here"; return; }
			try { data = File.ReadAllBytes("/" + url.Substring(5).TrimStart('/')); }
			catch (Exception e) { error = e.Message; }
		}
		public void LoadImageIntoTexture(Texture2D tex) { if (data != null) tex.LoadImage(data); }
		public void Dispose() { }
	}

	/// <summary>The Android activity's stand-in: each call is printed as "activity: Method(args)" and kept.</summary>
	public class AndroidJavaObject : IDisposable {
		public static readonly List<string> Calls = new List<string>();
		public void Call(string methodName, params object[] args) {
			string call = methodName + "(" + string.Join(", ", args) + ")";
			Calls.Add(call);
			Debug.Log("activity: " + call);
		}
		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(); }
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) { }
	}
}
