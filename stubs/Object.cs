// Stand-in for the Unity engine (which cannot be had here): objects, components and their
// hierarchy, with only the members that the game's scripts call. No physics and no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string _name;
		public virtual string name { get => _name; set => _name = value; }

		public override string ToString () => name + " (" + GetType ().FullName + ")";

		// As in Unity, a destroyed object compares equal to null and is false.
		public static implicit operator bool (Object o) => !ReferenceEquals (o, null) && !o.destroyed;
		public static bool operator == (Object a, Object b) => a ? ReferenceEquals (a, b) : !b;
		public static bool operator != (Object a, Object b) => !(a == b);

		public static void Destroy (Object o) {
			if (o is GameObject go) {
				if (go.transform.parent) {
					go.transform.parent.children.Remove (go.transform);
				}
				go.Remove ();
			} else if (o is Component c) {
				c.gameObject.components.Remove (c);
			}
			o.destroyed = true;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name => gameObject.name;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) => gameObject.GetComponentsInChildren<T> (includeInactive);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public static void print (object message) => Console.WriteLine (message);
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject () : this ("New Game Object") {}

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) => active = value;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return default;
		}

		/// <summary>
		/// Awake runs at once when the object is active.
		/// </summary>
		public T AddComponent<T> () where T : Component {
			T c = (T)Activator.CreateInstance (typeof (T));
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy) {
				Engine.Call (c, "Awake");
			}
			return c;
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false) {
			List<T> found = new List<T> ();
			Collect (found, includeInactive);
			return found.ToArray ();
		}

		void Collect<T> (List<T> found, bool includeInactive) {
			if (!includeInactive && !activeInHierarchy) {
				return;
			}
			foreach (Component c in components) {
				if (c is T t) {
					found.Add (t);
				}
			}
			foreach (Transform child in transform) {
				child.gameObject.Collect (found, includeInactive);
			}
		}

		/// <summary>
		/// An active object by name, or by the end of its path ("a/b").
		/// </summary>
		public static GameObject Find (string path) {
			string[] names = path.Split ('/');
			foreach (GameObject go in Engine.objects) {
				Transform t = go.transform;
				int i = names.Length - 1;
				while (i >= 0 && t && t.name == names [i]) {
					t = t.parent;
					i--;
				}
				if (i < 0 && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.objects.FindAll (go => go.activeInHierarchy && go.tag == tag).ToArray ();

		/// <summary>
		/// Calls the method, private ones too, on every component that has it; this is how the
		/// engine's part delivers collisions, triggers and mouse events.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToArray ()) {
				MethodInfo m = c.GetType ().GetMethod (methodName, Engine.lookup);
				if (m != null && c) {
					m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { value }, null);
				}
			}
		}

		internal void Remove () {
			foreach (Transform child in transform) {
				child.gameObject.Remove ();
			}
			foreach (Component c in components) {
				c.destroyed = true;
			}
			destroyed = true;
			Engine.objects.Remove (this);
		}
	}

	/// <summary>
	/// Position, rotation and scale relative to the parent; the world ones follow the chain of
	/// parents (scale component by component, as lossyScale does).
	/// </summary>
	public class Transform : Component, IEnumerable {
		Transform _parent;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		/// <summary>
		/// A new parent keeps the world position, rotation and scale, as in Unity.
		/// </summary>
		public Transform parent {
			get => _parent;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Vector3 s = lossyScale;
				if (_parent) {
					_parent.children.Remove (this);
				}
				_parent = value;
				if (value) {
					value.children.Add (this);
				}
				localScale = value ? Div (s, value.lossyScale) : s;
				rotation = r;
				position = p;
			}
		}

		public Vector3 lossyScale => _parent ? Mul (_parent.lossyScale, localScale) : localScale;

		public Quaternion rotation {
			get => _parent ? _parent.rotation * localRotation : localRotation;
			set => localRotation = _parent ? Quaternion.Inverse (_parent.rotation) * value : value;
		}

		public Vector3 position {
			get => _parent ? _parent.position + _parent.rotation * Mul (_parent.lossyScale, localPosition) : localPosition;
			set => localPosition = _parent ? _parent.InverseTransformPoint (value) : value;
		}

		public Vector3 InverseTransformPoint (Vector3 p) => Div (Quaternion.Inverse (rotation) * (p - position), lossyScale);

		public int childCount => children.Count;

		/// <summary>
		/// A child by name or path, inactive ones too.
		/// </summary>
		public Transform Find (string path) {
			Transform t = this;
			foreach (string n in path.Split ('/')) {
				t = t.children.Find (c => c.name == n);
				if (t == null) {
					return null;
				}
			}
			return t;
		}

		public IEnumerator GetEnumerator () => children.ToArray ().GetEnumerator ();

		static Vector3 Mul (Vector3 a, Vector3 b) => new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		static Vector3 Div (Vector3 a, Vector3 b) => new Vector3 (a.x / b.x, a.y / b.y, a.z / b.z);
	}
}
