/*
 * Tests the two chainsaws. The constructor places a ragdoll with its hand at (0,2,0) and a main
 * camera with Awesome2DCamera at z -10. Saw builds either saw with its spray, sounds and blade,
 * with the parts on the saw itself or under a child. Cuts_the_hand checks what both saws do to a
 * limb, and then each test adds what is particular to one saw.
 */
using UnityEngine;
using Xunit;

public class PilyTests : Scena {
	GameObject ragdoll;
	Transform kamera;

	public PilyTests () {
		ragdoll = Ragdoll ();
		kamera = new GameObject ("Main Camera").transform;
		kamera.tag = "MainCamera";
		kamera.position = new Vector3 (0, 0, -10);
		kamera.gameObject.AddComponent<Camera> ();
		kamera.gameObject.AddComponent<Awesome2DCamera> ();
		Limb (ragdoll, "hand").transform.position = new Vector3 (0, 2, 0);
	}

	/// <summary>
	/// A saw at the origin with its spray, its sounds and an animated blade, under the given part.
	/// </summary>
	static GameObject Saw<T> (string cast) where T : Component {
		GameObject pila = new GameObject ("motorovka");
		// An empty part name puts the parts on the saw itself; otherwise they go under a child of
		// that name.
		GameObject casti = cast == "" ? pila : Child (pila, cast);
		Child (casti, "striekacka").AddComponent<ParticleSystem> ();
		GameObject gramec = Child (casti, "gramec");
		gramec.AddComponent<PlaySound> ();
		foreach (string zvuk in new[] { "motorovka01", "pila_iskra", "striekanie01" }) {
			Child (gramec, zvuk).AddComponent<AudioSource> ();
		}
		// The blade's animation starts off; the first frame is expected to turn it on.
		Child (pila, "kotuc").AddComponent<Animation> ().enabled = false;
		pila.AddComponent<T> ();
		return pila;
	}

	/// <summary>
	/// What both saws do to a limb: thrown off at 20, the camera shakes, spray at the contact, the
	/// cutting sounds, the limb cut off; the sounds stop 1.2 s after the last contact.
	/// </summary>
	void Cuts_the_hand (GameObject pila, string cast) {
		Engine.Frame (0.1f);
		Assert.True (pila.transform.Find (cast + "gramec/motorovka01").GetComponent<AudioSource> ().isPlaying);
		Assert.True (pila.transform.Find ("kotuc").GetComponent<Animation> ().enabled);

		GameObject ruka = Limb (ragdoll, "hand");
		Hit (pila, ruka);
		// The hand is 2 units above the saw at the origin, so it is thrown straight up at 20.
		Near (new Vector3 (0, 20, 0), ruka.GetComponent<Rigidbody> ().velocity);
		Assert.Equal (0.5f, kamera.GetComponent<Awesome2DCamera> ().shakeDuration);
		Transform striekacka = pila.transform.Find (cast + "striekacka");
		Near (ruka.transform.position, striekacka.position);
		Assert.True (striekacka.GetComponent<ParticleSystem> ().isPlaying);
		AudioSource iskra = pila.transform.Find (cast + "gramec/pila_iskra").GetComponent<AudioSource> ();
		AudioSource striekanie = pila.transform.Find (cast + "gramec/striekanie01").GetComponent<AudioSource> ();
		Assert.True (iskra.isPlaying && striekanie.isPlaying);
		Engine.Frame (0.1f);
		// One frame later the shake is expected to have moved the camera.
		Assert.NotEqual (new Vector3 (0, 0, -10), kamera.position);
		Assert.Null (ruka.GetComponent<CharacterJoint> ());

		// After about 1.0 s the spray sound still plays. By about 1.3 s, past the 1.2 s after the
		// last contact, both sounds are expected to have stopped and the camera to be back at
		// (0,0,-10).
		Frames (1.0f);
		Assert.True (striekanie.isPlaying);
		Frames (0.3f);
		Assert.False (iskra.isPlaying || striekanie.isPlaying);
		Assert.Equal (new Vector3 (0, 0, -10), kamera.position);
	}

	[Fact]
	public void Chainsaw_cuts_the_rider_and_tears_the_wheel_off_while_he_lives () {
		GameObject pila = Saw<motorovka_skript> ("");
		Cuts_the_hand (pila, "");
		// Wheels on the "bike" layer at x 2 and −2: the one at +2 is thrown along +x at 20 and
		// loses its hinge a frame later.
		Collider koleso = Body ("koleso_zadne", 2, 0);
		Collider koleso2 = Body ("koleso_predne", -2, 0);
		foreach (Collider k in new[] { koleso, koleso2 }) {
			k.gameObject.layer = LayerMask.NameToLayer ("bike");
			k.gameObject.AddComponent<napatie_bike> ();
			k.gameObject.AddComponent<HingeJoint> ();
		}
		Hit (pila, koleso);
		Near (new Vector3 (20, 0, 0), koleso.GetComponent<Rigidbody> ().velocity);
		Engine.Frame (0.1f);
		Assert.Null (koleso.GetComponent<HingeJoint> ());

		Hit (pila, Limb (ragdoll, "torso"));
		Assert.True (ragdoll.GetComponent<flip_controller_skript> ().mrtvy);
		// Once the rider is dead, the second wheel keeps its hinge and does not move.
		Hit (pila, koleso2);
		Engine.Frame (0.1f);
		Assert.NotNull (koleso2.GetComponent<HingeJoint> ());
		Assert.Equal (Vector3.zero, koleso2.GetComponent<Rigidbody> ().velocity);
	}

	[Fact]
	public void Second_chainsaw_cuts_the_rider () {
		GameObject pila = Saw<motorovka2_skript> ("podmotorovka");
		// The part paths need the trailing slash, because the helper joins them straight onto
		// child names.
		Cuts_the_hand (pila, "podmotorovka/");
		Hit (pila, Limb (ragdoll, "torso"));
		Assert.True (ragdoll.GetComponent<move_controller_script> ().mrtvy);
	}
}
