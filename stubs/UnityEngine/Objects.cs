// Stand-in for Unity's object model: Object, GameObject, Component, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;
		public virtual string name { get => objectName; set => objectName = value; }

		// Unity's null rule: a destroyed object equals null.
		public static bool operator ==(Object a, Object b) {
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj, float t = 0) => Host.destroys.Add((obj, Time.time + t));
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Instantiate(original, position, rotation);
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true, keep, prefab;
		internal List<Component> components = new List<Component>();
		readonly Transform own;
		/// <summary>
		/// A destroyed GameObject throws NullReferenceException here, where Unity throws
		/// MissingReferenceException; GetComponent and Component.gameObject below do the same.
		/// </summary>
		public Transform transform => destroyed ? throw new NullReferenceException("The object of type GameObject has been destroyed") : own;

		public GameObject(string name) {
			this.name = name;
			own = new Transform { go = this };
			components.Add(own);
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		internal bool live => !destroyed && active && !prefab && (own.parent == null || own.parent.go.live);

		/// <summary>
		/// Deactivating sends no OnDisable in this stub, whereas Unity calls OnDisable on the
		/// object's components when it goes inactive.
		/// </summary>
		public void SetActive(bool value) {
			bool was = live;
			active = value;
			if (!was && live) Host.Awaken(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { go = this, since = Host.frame };
			components.Add(c);
			if (live && !Host.building) c.Awaken();
			return c;
		}

		public T GetComponent<T>() where T : Component {
			if (destroyed) throw new NullReferenceException("The object of type GameObject has been destroyed");
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName) {
			foreach (var c in components.ToArray()) Host.Call(c, methodName);
		}

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(own.children.SelectMany(t => t.go.Tree()));

		public static GameObject Find(string name) => Host.Live().FirstOrDefault(g => g.name == name);
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) => Host.Live().FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object {
		internal GameObject go;
		internal bool awoken, started;
		internal int since;

		public GameObject gameObject {
			get {
				if (destroyed || go.destroyed) throw new NullReferenceException("The object of type " + GetType().Name + " has been destroyed");
				return go;
			}
		}
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();

		internal object Copy() => MemberwiseClone();

		// Awake once, OnEnable at each activation.
		internal void Awaken() {
			if (!awoken) {
				awoken = true;
				Host.Call(this, "Awake");
			}
			Host.Call(this, "OnEnable");
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// Returns nothing here, while Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position; Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p; rotation = r;
			}
		}

		public Vector3 position {
			// World position here ignores the parent's scale, unlike Unity, which scales
			// localPosition by the parent's lossyScale before rotating it.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}
		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		public void Translate(Vector3 translation) => position = position + rotation * translation;
		public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
	}
}
