// The example program: it does the host's part for the game on the engine stand-in. It lays out
// the scenes (Scenes.cs), loads level 0, then reads commands, one a line, from standard input or
// from the file named as its argument, runs the frames they take and prints what the game does.
// The commands are listed in the README.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program {
	/// <summary>Frames that a drag, touch or pinch moves over.</summary>
	const int Koraka = 10;

	static void Main(string[] args) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Engine.LoadLevel(0);
		Frame();
		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		string line;
		while (!Engine.quit && (line = input.ReadLine()) != null) {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			try { Command(w); }
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("error: " + line.Trim() + ": " + e.Message);
			}
		}
		Engine.Shutdown();
	}

	static void Frame() { if (!Engine.quit) Engine.Frame(); }

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>The middle of an active object's collider, in world units.</summary>
	static Vector3 Target(string name) {
		GameObject g = GameObject.Find(name);
		if (g == null || g.collider == null || !g.collider.enabled) throw new ArgumentException("no active collider named " + name);
		return g.transform.position;
	}

	static Vector2 Screen(Vector3 world) { return UnityEngine.Camera.main.WorldToScreenPoint(world); }

	static void Fingers(params Touch[] t) { Input.SetTouches(t); Frame(); }
	static Touch Finger(int id, Vector3 world, TouchPhase phase) { return new Touch { fingerId = id, position = Screen(world), phase = phase }; }

	static void Command(string[] w) {
		switch (w[0]) {
			case "tap": {
				Vector2 p = Screen(Target(w[1]));
				Input.SetMouse(p, true);
				Frame();
				Input.SetMouse(p, false);
				Frame();
				break;
			}
			case "drag": {
				Vector3 a = Target(w[1]), d = new Vector3(F(w[2]), F(w[3]));
				// Released on the last step, so the strip can fling.
				for (int i = 0; i < Koraka; i++) { Input.SetMouse(Screen(a + d * i / Koraka), true); Frame(); }
				Input.SetMouse(Screen(a + d), false);
				Frame();
				break;
			}
			case "key":
				Input.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
				Frame();
				break;
			case "touch": {
				Vector3 a = Target(w[1]), d = new Vector3(F(w[2]), F(w[3]));
				for (int i = 0; i <= Koraka; i++) Fingers(Finger(0, a + d * i / Koraka, i == 0 ? TouchPhase.Began : TouchPhase.Moved));
				Fingers(Finger(0, a + d, TouchPhase.Ended));
				Fingers();
				break;
			}
			case "pinch": {
				// The first finger stays; the second, half a unit to its right, moves out and around it.
				Vector3 a = Target(w[1]) - new Vector3(0.25f, 0), drugi = a;
				for (int i = 0; i <= Koraka; i++) {
					float k = 1 + (F(w[2]) - 1) * i / Koraka, ugao = F(w[3]) * i / Koraka * Mathf.PI / 180;
					drugi = a + new Vector3((float)Math.Cos(ugao), (float)Math.Sin(ugao)) * 0.5f * k;
					Fingers(Finger(0, a, i == 0 ? TouchPhase.Began : TouchPhase.Stationary), Finger(1, drugi, i == 0 ? TouchPhase.Began : TouchPhase.Moved));
				}
				// The second finger lifts a frame before the first.
				Fingers(Finger(0, a, TouchPhase.Stationary), Finger(1, drugi, TouchPhase.Ended));
				Fingers(Finger(0, a, TouchPhase.Stationary));
				Fingers(Finger(0, a, TouchPhase.Ended));
				Fingers();
				break;
			}
			case "wait":
				for (int i = (int)Math.Round(F(w[1]) / Time.deltaTime); i > 0; i--) Frame();
				break;
			case "send": {
				// As UnitySendMessage: to an active object, with a string.
				GameObject g = GameObject.Find(w[1]);
				if (g == null) throw new ArgumentException("no active object named " + w[1]);
				g.SendMessage(w[2], string.Join(" ", w.Skip(3)));
				Frame();
				break;
			}
			case "pause":
			case "resume":
				Engine.Pause(w[0] == "pause");
				Frame();
				break;
			case "show":
				Show(w[1]);
				break;
			case "prefs":
				foreach (KeyValuePair<string, object> p in PlayerPrefs.All) Console.WriteLine(p.Key + "=" + p.Value);
				break;
			default:
				throw new ArgumentException("unknown command");
		}
		// Input ends with one idle frame, so that what it opened has started.
		if (w[0] != "wait" && w[0] != "show" && w[0] != "prefs") Frame();
	}

	/// <summary>One line: what the object shows, sounds and emits, and its scripts' public values.</summary>
	static void Show(string name) {
		GameObject g = GameObject.Find(name) ?? Engine.objects.FirstOrDefault(o => o.name == name);
		if (g == null) throw new ArgumentException("no object named " + name);
		Transform t = g.transform;
		List<string> s = new List<string> { name + ":", "active=" + g.activeInHierarchy, "pos=" + t.position, "scale=" + t.localScale, "rot=" + t.rotation.eulerAngles.z.ToString("0.##") };
		Renderer r = g.renderer;
		if (r != null) s.Add("layer=" + r.sortingLayerName + "/" + r.sortingOrder);
		if (r is SpriteRenderer) s.Add("color=" + ((SpriteRenderer)r).color);
		if (r != null && r.material != null) {
			Texture tex = r.material.mainTexture;
			s.Add("material=" + r.material.name + " color=" + r.material.color);
			if (tex != null) s.Add("texture=" + tex.name + " " + tex.width + "x" + tex.height);
		}
		TextMesh tm = g.GetComponent<TextMesh>();
		if (tm != null) s.Add("text=\"" + tm.text + "\" font=" + (tm.font == null ? "" : tm.font.name));
		AudioSource a = g.audio;
		if (a != null) s.Add("sound=" + (a.clip == null ? "" : a.clip.name) + " playing=" + a.isPlaying + " volume=" + AudioListener.volume.ToString("0.00"));
		ParticleSystem p = g.particleSystem;
		if (p != null) s.Add("emitted=" + p.emitted + " startColor=" + p.startColor);
		if (g.collider != null) s.Add("collider=" + (g.collider.enabled ? "on" : "off"));
		if (g.animation != null && g.animation.lastPlayed != null) s.Add("played=" + g.animation.lastPlayed);
		MeshFilter mf = g.GetComponent<MeshFilter>();
		if (mf != null) s.Add("uv=" + string.Join(" ", mf.mesh.uv));
		foreach (MonoBehaviour mb in g.parts.OfType<MonoBehaviour>())
			foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
				if (f.FieldType.IsPrimitive || f.FieldType == typeof(string)) s.Add(mb.GetType().Name + "." + f.Name + "=" + f.GetValue(mb));
		Console.WriteLine(string.Join(" ", s));
	}
}
