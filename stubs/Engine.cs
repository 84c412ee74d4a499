// Engine stand-in, not the Unity engine: the host part that the engine plays and the scripts
// never call. It runs a frame, builds scenes by name for Application.LoadLevel, keeps prefabs
// out of the scene, copies objects for Instantiate, sends messages and contacts, runs coroutines,
// and lets the host set input and read what the scripts asked of the outside world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float resumeAt;
		}

		// The live scene, in order of creation.
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroying = new List<GameObject>();
		internal static string levelToLoad;
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static int frame;

		// Scene builders by scene name, for Application.LoadLevel.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		// The last address given to Application.OpenURL.
		public static string lastURL;

		public static string playerPrefsPath {
			get { return PlayerPrefs.path; }
			set { PlayerPrefs.path = value; }
		}

		// Empties the scene and resets time, input and the engine's own state.
		public static void Reset() {
			objects.Clear();
			destroying.Clear();
			routines.Clear();
			touching.Clear();
			scenes.Clear();
			levelToLoad = null;
			lastURL = null;
			Application.loadedLevelName = "";
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.held.Clear();
			ClearInputEdges();
			Input.mousePosition = Vector3.zero;
			Physics.ignoredLayers.Clear();
			PlayerPrefs.path = null;
		}

		// Takes the object and its children out of the scene: no Start, Update or contacts, only
		// copies made by Instantiate.
		public static void Prefab(GameObject obj) {
			objects.Remove(obj);
			foreach (Transform child in obj.transform.children) Prefab(child.gameObject);
		}

		public static void HoldKey(string name) {
			if (Input.held.Add(name)) Input.pressed.Add(name);
		}

		public static void ReleaseKey(string name) {
			if (Input.held.Remove(name)) Input.released.Add(name);
		}

		// A left mouse button release at a screen point, seen in the next frame.
		public static void ReleaseMouse(Vector3 screenPoint) {
			Input.mousePosition = screenPoint;
			Input.mouseReleased = true;
		}

		// The touches of the next frame.
		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }

		public static void Frame(float seconds) {
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;

			foreach (GameObject go in objects.ToArray()) {
				foreach (Component c in go.components.ToArray()) {
					MonoBehaviour script = c as MonoBehaviour;
					if (script && !script.started) {
						script.started = true;
						Call(script, "Start");
					}
				}
				go.live = true;
			}

			foreach (GameObject go in objects.ToArray())
				if (go.live && go)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).started) Call((MonoBehaviour)c, "Update");

			foreach (Routine r in routines.ToArray())
				if (r.frame < frame && Time.time >= r.resumeAt && routines.Remove(r))
					Step(r);

			Contacts();

			foreach (GameObject go in destroying.ToArray())
				if (go) DestroyNow(go);
			destroying.Clear();

			if (levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				foreach (GameObject go in objects.ToArray())
					if (go && !go.transform.parent) DestroyNow(go);
				touching.Clear();
				Application.loadedLevelName = level;
				if (scenes.ContainsKey(level)) scenes[level]();
				else Console.Error.WriteLine("No scene is registered under the name " + level);
			}

			ClearInputEdges();
		}

		static void ClearInputEdges() {
			Input.pressed.Clear();
			Input.released.Clear();
			Input.touches = new Touch[0];
			Input.mouseReleased = false;
		}

		// A pair of colliders that starts to overlap, one a trigger and not in one hierarchy,
		// sends OnTriggerEnter to both objects.
		static void Contacts() {
			List<Collider> colliders = Physics.Colliders().FindAll(c => c.gameObject.live);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (!a.isTrigger && !b.isTrigger || a.transform.root == b.transform.root || Physics.Ignored(a, b) || !a.Overlaps(b, 0, -1)) continue;
					(Collider, Collider) pair = a.id < b.id ? (a, b) : (b, a);
					now.Add(pair);
					if (!touching.Contains(pair)) entered.Add(pair);
				}
			touching = now;
			foreach ((Collider a, Collider b) in entered) {
				Send(a.gameObject, "OnTriggerEnter", b);
				Send(b.gameObject, "OnTriggerEnter", a);
			}
		}

		static void DestroyNow(GameObject go) {
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in go.components)
				if (c is MonoBehaviour && ((MonoBehaviour)c).started) Call((MonoBehaviour)c, "OnDestroy");
			go.destroyed = true;
			objects.Remove(go);
		}

		// Calls the method of that name on every script of the object.
		internal static void Send(GameObject go, string methodName, params object[] args) {
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour) Call((MonoBehaviour)c, methodName, args);
		}

		// Calls a script's method of any visibility; one that returns IEnumerator runs as a
		// coroutine, and an exception is written out while the frame goes on.
		static void Call(MonoBehaviour script, string methodName, params object[] args) {
			MethodInfo method = Find(script.GetType(), methodName, args.Length);
			if (method == null) return;
			try {
				IEnumerator routine = method.Invoke(script, args) as IEnumerator;
				if (routine != null) StartCoroutine(script, routine);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}

		static MethodInfo Find(Type type, string methodName, int parameters) {
			(Type, string, int) key = (type, methodName, parameters);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == methodName && m.GetParameters().Length == parameters) found = m;
			methods[key] = found;
			return found;
		}

		// Runs to the first yield at once.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Step(new Routine { owner = owner, body = body });
		}

		internal static void StopCoroutines(MonoBehaviour owner) {
			routines.RemoveAll(r => r.owner == owner);
		}

		static void Step(Routine r) {
			if (!r.owner) return;
			try {
				if (!r.body.MoveNext()) return;
			} catch (Exception e) {
				Console.Error.WriteLine(e);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
			routines.Add(r);
		}

		// Instantiate: copies the original's whole hierarchy with its components' field values;
		// references inside the copied hierarchy point to the copies.
		internal static Object Copy(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject root = CopyTree(source, copies);
			foreach (Object copy in copies.Values) Remap(copy, copies);
			root.transform.parentTransform = null;
			root.transform.Place(position, rotation);
			return copies[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> copies) {
			GameObject go = (GameObject)source.Clone();
			go.live = false;
			go.components = new List<Component>();
			copies[source] = go;
			objects.Add(go);
			foreach (Component c in source.components) {
				Component copy = (Component)c.Clone();
				if (copy is MonoBehaviour) ((MonoBehaviour)copy).started = false;
				copies[c] = copy;
				go.components.Add(copy);
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copies);
			return go;
		}

		static void Remap(Object copy, Dictionary<Object, Object> copies) {
			for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = field.GetValue(copy);
					if (value is Object && copies.ContainsKey((Object)value)) {
						field.SetValue(copy, copies[(Object)value]);
					} else if (value is Array && typeof(Object).IsAssignableFrom(field.FieldType.GetElementType())) {
						Array array = (Array)((Array)value).Clone();
						for (int i = 0; i < array.Length; i++) {
							Object item = (Object)array.GetValue(i);
							if (!ReferenceEquals(item, null) && copies.ContainsKey(item)) array.SetValue(copies[item], i);
						}
						field.SetValue(copy, array);
					} else if (value is List<Transform>) {
						field.SetValue(copy, ((List<Transform>)value).ConvertAll(child => (Transform)copies[child]));
					}
				}
		}
	}
}
