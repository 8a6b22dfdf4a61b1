// Stands in for the Unity engine's scene objects: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Only GameObjects leave the scene at the end of the frame in this stub; a destroyed
		/// component keeps working, unlike in Unity.
		/// </summary>
		public static void Destroy(Object obj) {
			Player.destroying.Add(obj);
		}

		public static Object[] FindObjectsOfType(Type type) {
			return Player.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(c => type.IsInstanceOfType(c)).ToArray();
		}

		static bool IsNull(Object o) {
			return ReferenceEquals(o, null) || o.destroyed || (o is Component && ((Component)o).gameObject.destroyed);
		}

		public static bool operator ==(Object a, Object b) {
			return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return !IsNull(o);
		}

		public override bool Equals(object o) {
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Player.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// No OnEnable or OnDisable is called here, unlike in Unity.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
		}

		// As the engine does, a script may not load resources while it is constructed; its Awake runs once it is added.
		public T AddComponent<T>() where T : Component, new() {
			// Awake runs here even on an inactive object, whereas Unity waits until the object
			// becomes active.
			Resources.constructing = typeof(MonoBehaviour).IsAssignableFrom(typeof(T));
			T component;
			try {
				component = new T();
			} finally {
				Resources.constructing = false;
			}
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			if (component is MonoBehaviour) Player.Call(component as MonoBehaviour, "Awake", null);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type) {
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		/// <summary>
		/// A message that no script receives is dropped silently here, whereas Unity's default logs
		/// an error.
		/// </summary>
		public void SendMessage(string method, object value = null) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				Player.Call(script, method, value);
		}

		public static GameObject Find(string name) {
			return Player.scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Player.scene.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type) {
			return gameObject.GetComponent(type);
		}

		public void SendMessage(string method, object value = null) {
			gameObject.SendMessage(method, value);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(string method) {
			Player.Step(this, (IEnumerator)Player.Call(this, method, null));
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	// Objects turn about the vertical axis only, and a child keeps its own position: there are no parent offsets.
	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;
		internal Transform parent;
		List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Transform root { get { return parent == null ? this : parent.root; } }
		public Vector3 forward { get { return TransformDirection(Vector3.forward); } }

		internal static Vector3 Turn(Vector3 v, float degrees) {
			double a = degrees * Math.PI / 180;
			return new Vector3((float)(v.x * Math.Cos(a) + v.z * Math.Sin(a)), v.y, (float)(v.z * Math.Cos(a) - v.x * Math.Sin(a)));
		}

		public Vector3 TransformDirection(Vector3 direction) {
			return Turn(direction, localEulerAngles.y);
		}

		public void Translate(float x, float y, float z) {
			position = position + TransformDirection(new Vector3(x, y, z));
		}

		public void LookAt(Vector3 target) {
			localEulerAngles = new Vector3(0, (float)(Math.Atan2(target.x - position.x, target.z - position.z) * 180 / Math.PI), 0);
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public void SetParent(Transform parent) {
			// Here the old parent keeps this child in its list and a null parent throws, unlike in
			// Unity.
			this.parent = parent;
			parent.children.Add(this);
		}
	}
}
