// Engine stand-in, not the Unity engine: objects, components and assets, with only the members
// that the scripts in src/ call. Nothing is drawn and no sound is made: renderers, materials,
// textures and clips are blank placeholders that keep their settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static int created;
		internal int id = ++created;
		internal bool destroyed;
		public string name;

		internal virtual bool alive { get { return !destroyed; } }

		internal Object Clone() {
			Object copy = (Object)MemberwiseClone();
			copy.id = ++created;
			return copy;
		}

		// A destroyed object counts as null, as in the engine.
		public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null) && obj.alive; }
		public static bool operator ==(Object a, Object b) { return (!a && !b) || ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return id; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Engine.Copy(original, position, rotation);
		}

		public static void Destroy(Object obj) {
			// Only a GameObject is queued here. A component or asset passed in is left as it is,
			// unlike Unity, where Destroy also removes a component from its object.
			GameObject go = obj as GameObject;
			if (go) Engine.destroying.Add(go);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal List<Component> components = new List<Component>();
		internal Transform ownTransform;
		internal bool live;

		public GameObject(string name) {
			this.name = name;
			ownTransform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return ownTransform; } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.owner = this;
			components.Add(component);
			// The engine's serialization leaves public strings empty and public arrays empty.
			if (component is MonoBehaviour) {
				foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					if (field.GetValue(component) != null) continue;
					if (field.FieldType == typeof(string)) field.SetValue(component, "");
					else if (field.FieldType.IsArray) field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
				}
			}
			return component;
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type) {
			foreach (Component c in components)
				if (c.GetType().Name == type) return c;
			return null;
		}

		public static GameObject FindWithTag(string tag) {
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object {
		internal GameObject owner;

		internal override bool alive { get { return !destroyed && owner.alive; } }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.collider; } }
		public AudioSource audio { get { return owner.audio; } }
		public Camera camera { get { return owner.camera; } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }

		/// <summary>
		/// A method that no script of the object has is skipped silently, unlike Unity's
		/// SendMessage, which by default logs an error when there is no receiver.
		/// </summary>
		public void SendMessage(string methodName) { Engine.Send(owner, methodName); }

		public void SendMessageUpwards(string methodName) {
			for (Transform t = transform; t; t = t.parent)
				Engine.Send(t.gameObject, methodName);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

		public void StopAllCoroutines() { Engine.StopCoroutines(this); }

		public static void print(object message) { Console.WriteLine(message); }
	}

	// Holds its place relative to its parent, so children follow the parent's moves, turns and
	// scale.
	public class Transform : Component {
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parentTransform ? parentTransform.ToWorld(localPosition) : localPosition; }
			set { localPosition = parentTransform ? parentTransform.ToLocal(value) : value; }
		}

		public Quaternion rotation {
			get { return parentTransform ? Quaternion.Multiply(parentTransform.rotation, localRotation) : localRotation; }
			set {
				Quaternion q = Quaternion.Normalized(value);
				localRotation = parentTransform ? Quaternion.Multiply(Quaternion.Inverse(parentTransform.rotation), q) : q;
			}
		}

		// Setting the parent keeps the world position, turn and size.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Vector3 s = lossyScale;
				if (parentTransform) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value) value.children.Add(this);
				rotation = r;
				position = p;
				localScale = value ? Vector3.Unscale(s, value.lossyScale) : s;
			}
		}

		internal Vector3 lossyScale { get { return parentTransform ? Vector3.Scale(parentTransform.lossyScale, localScale) : localScale; } }

		internal Transform root { get { return parentTransform ? parentTransform.root : this; } }

		internal void Place(Vector3 position, Quaternion rotation) {
			localPosition = position;
			localRotation = Quaternion.Normalized(rotation);
		}

		Vector3 ToWorld(Vector3 local) {
			Vector3 p = localPosition + Quaternion.Rotate(localRotation, Vector3.Scale(localScale, local));
			return parentTransform ? parentTransform.ToWorld(p) : p;
		}

		Vector3 ToLocal(Vector3 world) {
			Vector3 p = parentTransform ? parentTransform.ToLocal(world) : world;
			return Vector3.Unscale(Quaternion.Rotate(Quaternion.Inverse(localRotation), p - localPosition), localScale);
		}

		public Vector3 TransformDirection(Vector3 direction) { return Quaternion.Rotate(rotation, direction); }

		public void Rotate(Vector3 eulerAngles) { localRotation = Quaternion.Normalized(Quaternion.Multiply(localRotation, Quaternion.Euler(eulerAngles))); }

		public void Rotate(Vector3 axis, float angle) { localRotation = Quaternion.Normalized(Quaternion.Multiply(localRotation, Quaternion.AngleAxis(angle, axis))); }
	}

	// A box at the transform's position, as large as its world scale.
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		internal Vector3 center { get { return transform.position; } }

		internal Vector3 half {
			get {
				Vector3 s = transform.lossyScale;
				return new Vector3(Mathf.Abs(s.x) / 2, Mathf.Abs(s.y) / 2, Mathf.Abs(s.z) / 2);
			}
		}

		// True when the boxes overlap by more than margin on every axis but the one skipped.
		internal bool Overlaps(Collider other, float margin, int skipAxis) {
			Vector3 a = center, b = other.center, ha = half, hb = other.half;
			for (int axis = 0; axis < 3; axis++)
				if (axis != skipAxis && Mathf.Abs(a[axis] - b[axis]) >= ha[axis] + hb[axis] - margin) return false;
			return true;
		}
	}

	public class CharacterController : Collider {
		public CollisionFlags collisionFlags;

		public bool isGrounded { get { return (collisionFlags & CollisionFlags.Below) != 0; } }

		// Moves axis by axis and stops at the first solid collider in the way.
		public CollisionFlags Move(Vector3 motion) {
			collisionFlags = CollisionFlags.None;
			List<Collider> solids = Physics.Solids(this);
			for (int axis = 0; axis < 3; axis++) {
				float d = motion[axis];
				bool hit = false;
				foreach (Collider other in solids) {
					if (d == 0 || !Overlaps(other, Physics.skin, axis)) continue;
					float gap = d > 0 ? (other.center[axis] - other.half[axis]) - (center[axis] + half[axis])
						: (other.center[axis] + other.half[axis]) - (center[axis] - half[axis]);
					if (d > 0 && gap > -Physics.skin && gap < d) { d = Mathf.Max(gap, 0); hit = true; }
					if (d < 0 && gap < Physics.skin && gap > d) { d = Mathf.Min(gap, 0); hit = true; }
				}
				Vector3 p = transform.position;
				p[axis] = p[axis] + d;
				transform.position = p;
				if (hit) collisionFlags |= axis != 1 ? CollisionFlags.Sides : motion.y > 0 ? CollisionFlags.Above : CollisionFlags.Below;
			}
			return collisionFlags;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		/// <summary>
		/// A plain shared field in this stub. Unity's renderer.material getter gives the renderer
		/// its own copy of the material on first access.
		/// </summary>
		public Material material = new Material();
	}

	public class Camera : Component {
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;

		public static Camera main {
			get {
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go ? go.camera : null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x / Screen.width * 2 - 1) * w, c.y + (position.y / Screen.height * 2 - 1) * h, c.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), Vector3.forward);
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		float playingUntil = -1;

		public bool isPlaying { get { return clip && playingUntil >= 0 && (loop || Time.time < playingUntil); } }

		public void Play() { playingUntil = clip ? Time.time + clip.length : -1; }
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class AudioClip : Object {
		public float length;
	}

	public class Material : Object {
		public Color color;

		public void SetColor(string propertyName, Color color) {
			// Any other property name is ignored, unlike Unity, where a material stores a color
			// under any property name.
			if (propertyName == "_Color") this.color = color;
		}
	}

	public class Texture : Object {
	}

	public class GUIStyle {
	}
}
