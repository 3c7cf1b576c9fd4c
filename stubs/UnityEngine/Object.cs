// Stand-in for the Unity engine (not a rebuild): objects, components, the transform hierarchy and
// the frame loop that Unity's player runs, with only what the game's scripts call and what the host
// (player/) needs to drive them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Clones the prefab's object with its components (each renderer gets its own material) and
		/// wakes its behaviours.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			foreach (Component c in source.components.Skip(1))
				clone.components.Add(c.Clone(clone));
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Wake());
			return original is GameObject ? clone : clone.components[source.components.IndexOf((Component)original)];
		}

		/// <summary>
		/// Takes effect at the end of the frame; an asset such as a texture is freed at once.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject gameObject)
				Engine.destroying.Add(gameObject);
			else
				obj.destroyed = true;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			return a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}
		public override bool Equals(object other) {
			return ReferenceEquals(this, other);
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		internal void Kill() {
			foreach (Transform child in transform)
				child.gameObject.Kill();
			transform.parent?.children.Remove(transform);
			destroyed = true;
			components.ForEach(c => c.destroyed = true);
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Clone(GameObject owner) {
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		internal void Wake() {
			if (!awoken) {
				awoken = true;
				Send("Awake");
			}
		}

		public static void print(object message) {
			Debug.Log(message);
		}

		/// <summary>
		/// Runs the routine to its first yield; each yield resumes at the end of a frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext())
				Engine.coroutines.Add(routine);
		}

		// Message methods are found by name, private ones too, as Unity does.
		internal void Send(string message, params object[] args) {
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Transform : Component, IEnumerable {
		Transform m_parent;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 m_localPosition;
		Quaternion m_localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return m_parent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				m_parent?.children.Remove(this);
				m_parent = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return m_parent == null ? m_localPosition : m_parent.position + m_parent.rotation * m_localPosition; }
			set { m_localPosition = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position); }
		}

		public Quaternion rotation {
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public int childCount => children.Count;

		public Transform FindChild(string name) {
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}

		public void Rotate(Vector3 eulerAngles) {
			m_localRotation = m_localRotation * Quaternion.Euler(eulerAngles);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}

		public IEnumerator GetEnumerator() {
			return children.ToList().GetEnumerator();
		}
	}

	/// <summary>
	/// The host's side: the loaded scene and the frame loop of Unity's player.
	/// </summary>
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
		static readonly HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

		/// <summary>
		/// Unloads the scene: every object is destroyed, and time and input start again.
		/// </summary>
		public static void NewScene() {
			objects.ToList().ForEach(o => o.Kill());
			destroying.Clear();
			coroutines.Clear();
			touching.Clear();
			Time.time = 0f;
			Time.timeScale = 1f;
			Input.Release();
			Application.hasQuit = false;
		}

		/// <summary>
		/// Takes an object out of play, as a prefab asset is.
		/// </summary>
		public static GameObject Prefab(GameObject asset) {
			objects.Remove(asset);
			return asset;
		}

		/// <summary>
		/// The components of type T on active objects, in creation order.
		/// </summary>
		public static List<T> FindAll<T>() {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		public static void Frame() {
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = FindAll<MonoBehaviour>();
			behaviours.ForEach(b => b.Wake());
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started && b.enabled && b.gameObject.activeInHierarchy)) {
				b.started = true;
				b.Send("Start");
			}
			foreach (MonoBehaviour b in behaviours.Where(b => b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed))
				b.Send("Update");

			List<SphereCollider> colliders = FindAll<SphereCollider>();
			touching.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2));
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					SphereCollider a = colliders[i], b = colliders[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
						touching.Remove((a, b));
					else if (touching.Add((a, b))) {
						Trigger(a, b);
						Trigger(b, a);
					}
				}
			}

			foreach (IEnumerator routine in coroutines.ToList()) {
				if (!routine.MoveNext())
					coroutines.Remove(routine);
			}
			destroying.ForEach(o => o.Kill());
			destroying.Clear();
			Input.Release();
		}

		// OnTriggerEnter to every behaviour on the collider's object.
		static void Trigger(SphereCollider self, SphereCollider other) {
			self.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => m.Send("OnTriggerEnter", other));
		}
	}
}
