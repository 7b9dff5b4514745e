using UnityEngine;
using Xunit;

// The stand-in engine keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Does the engine's part: builds the objects as a scene would and delivers collisions. Every
/// test begins with an empty scene.
/// </summary>
public abstract class Scena {
	protected Scena () {
		Engine.Reset ();
	}

	protected static GameObject Child (GameObject parent, string name) {
		GameObject go = new GameObject (name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// A body with a collider, as a hazard's contact would have.
	/// </summary>
	protected static Collider Body (string name, float x = 0, float y = 0) {
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, 0);
		go.AddComponent<Rigidbody> ();
		return go.AddComponent<Collider> ();
	}

	/// <summary>
	/// A collision of the hazard with other, touching at other's position.
	/// </summary>
	protected static void Hit (GameObject hazard, Component other) {
		Collider c = other.GetComponent<Collider> ();
		hazard.SendMessage ("OnCollisionEnter", new Collision (c, new ContactPoint (c, c.transform.position)));
	}

	protected static void Hit (GameObject hazard, GameObject other) => Hit (hazard, other.transform);

	protected static void Frames (float seconds) {
		for (float t = 0; t < seconds; t += 0.1f) {
			Engine.Frame (0.1f);
		}
	}

	protected static void Near (Vector3 expected, Vector3 actual) {
		Assert.True ((expected - actual).magnitude < 1e-3f, expected + " expected, " + actual + " seen");
	}

	/// <summary>
	/// panko/ragdoll_panko with its limbs tagged "koncatina": torso, head, hand and foot, each with
	/// hidden blood; all but the torso have life and a joint to the body, and the foot grips the
	/// bike with a FixedJoint.
	/// </summary>
	protected static GameObject Ragdoll () {
		GameObject ragdoll = Child (new GameObject ("panko"), "ragdoll_panko");
		ragdoll.AddComponent<Rigidbody> ();
		ragdoll.AddComponent<Collider> ();
		ragdoll.AddComponent<flip_controller_skript> ();
		ragdoll.AddComponent<move_controller_script> ();
		foreach (string meno in new[] { "torso", "head", "hand", "foot" }) {
			GameObject limb = Child (ragdoll, meno);
			limb.tag = "koncatina";
			limb.AddComponent<Rigidbody> ();
			limb.AddComponent<Collider> ();
			Child (limb, meno == "torso" ? "krv01" : "krv").SetActive (false);
			if (meno != "torso") {
				limb.AddComponent<napatie_skript> ();
				limb.AddComponent<CharacterJoint> ();
			}
		}
		Limb (ragdoll, "foot").AddComponent<FixedJoint> ();
		flip_controller_skript.odpadnuty = false;
		return ragdoll;
	}

	protected static GameObject Limb (GameObject ragdoll, string name) => ragdoll.transform.Find (name).gameObject;
}
