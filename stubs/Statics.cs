// Engine stand-in, not the Unity engine: time, input, screen, application, saved settings and
// box physics, with only the members that the scripts in src/ call. The host part (Engine.cs)
// sets the input and runs the frames.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public enum TouchPhase { Began, Moved, Ended }

	public enum KeyCode { Escape }

	public enum ScreenOrientation { LandscapeLeft }

	public struct Touch {
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float time { get; internal set; }
		// The frame's time times timeScale.
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int width = 960;
		public static int height = 640;
		public static ScreenOrientation orientation;
	}

	public static class Input {
		internal static HashSet<string> held = new HashSet<string>();
		internal static HashSet<string> pressed = new HashSet<string>();
		internal static HashSet<string> released = new HashSet<string>();
		internal static Touch[] touches = new Touch[0];
		internal static bool mouseReleased;

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown(string name) { return pressed.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString().ToLower()); }
		public static bool GetKeyUp(string name) { return released.Contains(name); }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseReleased; }

		// -1, 0 or 1 from the held left and right arrow keys.
		public static float GetAxis(string axisName) {
			if (axisName != "Horizontal") return 0;
			return (held.Contains("right") ? 1 : 0) - (held.Contains("left") ? 1 : 0);
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		// The scene changes at the end of the frame.
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }

		// There is no browser: the address is written out and kept for the host.
		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL: " + url);
			Engine.lastURL = url;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> keys = new Dictionary<string, int>();
		static string file;

		// Set by the host: the file that Save writes and that a new path reads back.
		internal static string path {
			get { return file; }
			set {
				file = value;
				keys.Clear();
				if (file == null || !File.Exists(file)) return;
				foreach (string line in File.ReadAllLines(file)) {
					string[] pair = line.Split('\t');
					keys[pair[0]] = int.Parse(pair[1]);
				}
			}
		}

		public static int GetInt(string key) {
			int value;
			return keys.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { keys[key] = value; }

		public static void Save() {
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in keys) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Physics {
		internal const float skin = 1e-4f;
		internal static HashSet<int> ignoredLayers = new HashSet<int>();

		public static void IgnoreLayerCollision(int layer1, int layer2) { ignoredLayers.Add(LayerPair(layer1, layer2)); }

		static int LayerPair(int a, int b) { return Math.Min(a, b) * 32 + Math.Max(a, b); }

		internal static bool Ignored(Collider a, Collider b) { return ignoredLayers.Contains(LayerPair(a.gameObject.layer, b.gameObject.layer)); }

		internal static List<Collider> Colliders() {
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.objects)
				foreach (Component c in go.components) {
					Collider collider = c as Collider;
					if (collider && collider.enabled) list.Add(collider);
				}
			return list;
		}

		// The solid colliders that a character controller stops at.
		internal static List<Collider> Solids(CharacterController self) {
			return Colliders().FindAll(c => !c.isTrigger && c.transform.root != self.transform.root && !Ignored(c, self));
		}

		// The nearest enabled collider that the ray meets.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in Colliders()) {
				float enter = 0, exit = float.MaxValue;
				Vector3 center = c.center, half = c.half;
				for (int axis = 0; axis < 3 && enter <= exit; axis++) {
					float lo = center[axis] - half[axis], hi = center[axis] + half[axis];
					float o = ray.origin[axis], d = ray.direction[axis];
					if (d == 0) {
						if (o < lo || o > hi) exit = -1;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter <= exit && enter < nearest) {
					nearest = enter;
					hitInfo.transform = c.transform;
				}
			}
			return hitInfo.transform;
		}
	}
}
