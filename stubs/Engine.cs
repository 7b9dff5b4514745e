// Stand-in for the Unity engine (which cannot be had here): the engine's part that runs the
// scripts' frames, with time and input. Engine, PressKey and the setters of time and input are
// the stand-in's own: the example and the tests drive a run through them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		internal const BindingFlags lookup = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// One frame: time moves on, then Start (once), FixedUpdate and Update of every enabled
		/// MonoBehaviour on an active object, then LeanTween's delayed calls.
		/// </summary>
		public static void Frame (float seconds) {
			Time.deltaTime = seconds;
			Time.time += seconds;
			Input.NextFrame ();
			List<MonoBehaviour> running = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.FindAll (go => go.activeInHierarchy)) {
				foreach (Component c in go.components) {
					if (c is MonoBehaviour b && b.enabled) {
						running.Add (b);
					}
				}
			}
			foreach (MonoBehaviour b in running) {
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			}
			foreach (MonoBehaviour b in running) {
				Call (b, "FixedUpdate");
			}
			foreach (MonoBehaviour b in running) {
				Call (b, "Update");
			}
			LeanTween.Tick ();
		}

		/// <summary>
		/// As in Unity, an exception is printed and the frame goes on.
		/// </summary>
		internal static void Call (Component c, string method) {
			MethodInfo m = c.GetType ().GetMethod (method, lookup, Type.EmptyTypes);
			if (m == null || !c) {
				return;
			}
			try {
				m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, null, null);
			} catch (Exception e) {
				MonoBehaviour.print (e);
			}
		}

		/// <summary>
		/// An empty scene, time at 0, no input, no saved prefs, no ignored collisions, no delayed calls.
		/// </summary>
		public static void Reset () {
			SceneManager.LoadScene ("");
			Time.time = 0;
			Time.deltaTime = 0;
			// Twice: no key is pending, and none is down.
			Input.NextFrame ();
			Input.NextFrame ();
			Input.mousePosition = Vector3.zero;
			PlayerPrefs.values.Clear ();
			Physics.ignored.Clear ();
			LeanTween.Reset ();
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { K, L }

	public static class Input {
		static HashSet<KeyCode> pressed = new HashSet<KeyCode> ();
		static HashSet<KeyCode> down = new HashSet<KeyCode> ();
		public static Vector3 mousePosition { get; set; }

		public static bool GetKeyDown (KeyCode key) => down.Contains (key);

		/// <summary>
		/// The key goes down in the next frame.
		/// </summary>
		public static void PressKey (KeyCode key) => pressed.Add (key);

		internal static void NextFrame () {
			down = pressed;
			pressed = new HashSet<KeyCode> ();
		}
	}

	/// <summary>
	/// An orthographic camera on an 800x600 screen.
	/// </summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag ("MainCamera")) {
					if (go.GetComponent<Camera> () is Camera c && c.enabled) {
						return c;
					}
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 p) => transform.position + transform.rotation * new Vector3 ((p.x / 400 - 1) * orthographicSize * 4 / 3, (p.y / 300 - 1) * orthographicSize, p.z);
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public Vector3 position { get => transform.position; set => transform.position = value; }
	}

	public class Collider : Component {
		public bool isTrigger;
		public bool enabled = true;
	}

	/// <summary>
	/// Built by the engine's part and sent with SendMessage("OnCollisionEnter", collision).
	/// </summary>
	public class Collision {
		public Collision (Collider collider, params ContactPoint[] contacts) {
			this.collider = collider;
			this.contacts = contacts;
		}

		public Collider collider { get; }
		public ContactPoint[] contacts { get; }
		public GameObject gameObject => collider.gameObject;
	}

	public struct ContactPoint {
		public ContactPoint (Collider otherCollider, Vector3 point) {
			this.otherCollider = otherCollider;
			this.point = point;
		}

		public Collider otherCollider { get; }
		public Vector3 point { get; }
	}

	public static class Physics {
		internal static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)> ();

		public static void IgnoreCollision (Collider a, Collider b, bool ignore = true) {
			if (ignore) {
				ignored.Add ((a, b));
				ignored.Add ((b, a));
			} else {
				ignored.Remove ((a, b));
				ignored.Remove ((b, a));
			}
		}

		public static bool GetIgnoreCollision (Collider a, Collider b) => ignored.Contains ((a, b));
	}

	public class Joint : Component {
		public Rigidbody connectedBody;
		public float breakForce = float.PositiveInfinity;
		public float breakTorque = float.PositiveInfinity;
	}

	public class FixedJoint : Joint {}
	public class CharacterJoint : Joint {}
	public class HingeJoint : Joint {}

	public enum ConfigurableJointMotion { Locked, Limited, Free }
	public enum JointProjectionMode { None, PositionAndRotation }

	public class ConfigurableJoint : Joint {
		public ConfigurableJointMotion xMotion = ConfigurableJointMotion.Free;
		public ConfigurableJointMotion yMotion = ConfigurableJointMotion.Free;
		public ConfigurableJointMotion zMotion = ConfigurableJointMotion.Free;
		public ConfigurableJointMotion angularZMotion = ConfigurableJointMotion.Free;
		public JointProjectionMode projectionMode;
		public float projectionDistance;
		public float projectionAngle;
	}

	/// <summary>
	/// The built-in layers, then each new name gets the next free user layer.
	/// </summary>
	public struct LayerMask {
		static List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };

		public static int NameToLayer (string layerName) {
			if (!layers.Contains (layerName)) {
				layers.Add (layerName);
			}
			return layers.IndexOf (layerName);
		}
	}
}
