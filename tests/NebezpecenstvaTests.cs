/*
 * Checks the hazards that break, explode, unseat the rider or hurt his limbs. A hazard is built
 * with hidden pieces, and collisions and triggers are sent to it directly. The test then checks
 * what each hazard does and what it ignores: kinematic bodies, triggers, contacts too early, the
 * finished level, limbs other than the hand. Broken checks the common outcome of a destroyed
 * hazard whose pieces move under "bordel".
 */
using UnityEngine;
using Xunit;

public class NebezpecenstvaTests : Scena {
	/// <summary>
	/// The object under which the pieces of a broken hazard are expected to end up.
	/// </summary>
	GameObject bordel;

	public NebezpecenstvaTests () {
		bordel = new GameObject ("bordel");
	}

	/// <summary>
	/// A hazard with its hidden pieces (the broken glass, the explosion) as a child.
	/// </summary>
	static GameObject Hazard<T> (string name, string kusy) where T : Component {
		GameObject hazard = new GameObject (name);
		hazard.AddComponent<Rigidbody> ();
		hazard.AddComponent<T> ();
		Child (hazard, kusy).SetActive (false);
		return hazard;
	}

	void Broken (GameObject hazard, GameObject kusy) {
		// A destroyed Unity object converts to false, so this asserts that the hazard was
		// destroyed.
		Assert.False (hazard);
		Assert.Same (bordel.transform, kusy.transform.parent);
		Assert.True (kusy.activeInHierarchy);
	}

	[Fact]
	public void Bottle_breaks_on_a_hard_contact_after_its_first_second () {
		GameObject flasa = Hazard<kolizia_flasa> ("flasa01", "rozbitie");
		GameObject kusy = flasa.transform.Find ("rozbitie").gameObject;
		// The bottle falls at 3 units a second, giving its contacts speed.
		flasa.GetComponent<Rigidbody> ().velocity = new Vector3 (0, -3, 0);
		Collider kamen = Body ("kamen");
		Collider spustac = Body ("spustac");
		spustac.isTrigger = true;
		// At 0.6 s the bottle is still in its first second, so a hard hit is expected to leave it
		// whole.
		Engine.Frame (0.6f);
		Hit (flasa, kamen);
		Assert.True (flasa);

		Engine.Frame (0.6f);
		// After 1.2 s, neither another bottle nor a trigger breaks it, but the stone does and adds
		// one to the global break count.
		Hit (flasa, Body ("flasa02"));
		Hit (flasa, spustac);
		Assert.True (flasa);
		int rozbite = flip_controller_skript.pocet_rozbiti;
		Hit (flasa, kamen);
		Broken (flasa, kusy);
		Assert.Equal (rozbite + 1, flip_controller_skript.pocet_rozbiti);
	}

	[Fact]
	public void Mine_explodes_on_a_moving_body_until_the_level_is_finished () {
		GameObject mina = Hazard<kolizia_mina> ("mina", "vybuch01");
		GameObject vybuch = mina.transform.Find ("vybuch01").gameObject;
		Collider lietajuci = Body ("kolo");
		Collider kinematicky = Body ("plosina");
		kinematicky.GetComponent<Rigidbody> ().isKinematic = true;
		Engine.Frame (0.1f);
		Hit (mina, kinematicky);
		// A kinematic body never sets the mine off, and a moving one does not while
		// well_done_vybehlo marks the level finished.
		_game.well_done_vybehlo = true;
		Hit (mina, lietajuci);
		Assert.True (mina);

		_game.well_done_vybehlo = false;
		Hit (mina, lietajuci);
		Broken (mina, vybuch);
	}

	[Fact]
	public void Glass_breaks_on_a_moving_body_only () {
		GameObject sklo = Hazard<kolizia_sklo> ("sklo", "rozbitie");
		GameObject kusy = sklo.transform.Find ("rozbitie").gameObject;
		Collider kinematicky = Body ("plosina");
		kinematicky.GetComponent<Rigidbody> ().isKinematic = true;
		Engine.Frame (0.1f);
		// Glass ignores the kinematic platform and breaks on the moving wheel.
		Hit (sklo, kinematicky);
		Assert.True (sklo);
		Hit (sklo, Body ("kolo"));
		Broken (sklo, kusy);
	}

	[Fact]
	public void Drop_off_makes_the_rider_fall_off_once () {
		GameObject ragdoll = Ragdoll ();
		GameObject noha = Limb (ragdoll, "foot");
		GameObject hazard = new GameObject ("odpadni");
		// A non-limb contact does nothing. The hand releases the foot's FixedJoint and unseats the
		// rider. With iba_raz set, a second touch leaves a new joint in place.
		hazard.AddComponent<kolizia_odpadni> ().iba_raz = true;
		Engine.Frame (0.1f);
		Hit (hazard, Body ("kamen"));
		Assert.NotNull (noha.GetComponent<FixedJoint> ());

		Hit (hazard, Limb (ragdoll, "hand"));
		Assert.True (flip_controller_skript.odpadnuty);
		Assert.Null (noha.GetComponent<FixedJoint> ());
		noha.AddComponent<FixedJoint> ();
		Hit (hazard, Limb (ragdoll, "hand"));
		Assert.NotNull (noha.GetComponent<FixedJoint> ());
	}

	[Fact]
	public void Pipe_lets_the_rider_through_two_seconds_after_a_limb_touches () {
		Collider flip = Body ("flip_kolo");
		flip.tag = "flip";
		GameObject ragdoll = Ragdoll ();
		Collider potrubie = new GameObject ("potrubie").AddComponent<Collider> ();
		// A limb touch is expected to clear zostan_stat at once. Only after about two seconds does
		// the pipe ignore collisions with the ragdoll and with the "flip" body.
		potrubie.gameObject.AddComponent<kolizia_potrubie> ().zostan_stat = false;
		move_controller_script.zostan_stat = true;
		Engine.Frame (0.1f);
		Hit (potrubie.gameObject, Limb (ragdoll, "hand"));
		Assert.False (move_controller_script.zostan_stat);

		Frames (1.8f);
		Assert.False (Physics.GetIgnoreCollision (ragdoll.GetComponent<Collider> (), potrubie));
		Frames (0.4f);
		Assert.True (Physics.GetIgnoreCollision (ragdoll.GetComponent<Collider> (), potrubie));
		Assert.True (Physics.GetIgnoreCollision (flip, potrubie));
	}

	[Fact]
	public void Death_zone_kills_the_rider_and_takes_the_hand_off () {
		GameObject ragdoll = Ragdoll ();
		GameObject ruka = Limb (ragdoll, "hand");
		GameObject smrt = new GameObject ("smrt");
		smrt.AddComponent<kolizia_smrt> ();
		Engine.Frame (0.1f);
		// The foot is expected not to kill. The hand kills, shows blood on torso and head, and
		// throws the hand down at 120.
		smrt.SendMessage ("OnTriggerEnter", Limb (ragdoll, "foot").GetComponent<Collider> ());
		Assert.False (ragdoll.GetComponent<move_controller_script> ().mrtvy);

		smrt.SendMessage ("OnTriggerEnter", ruka.GetComponent<Collider> ());
		Assert.True (ragdoll.GetComponent<move_controller_script> ().mrtvy);
		Assert.True (ragdoll.transform.Find ("torso/krv01").gameObject.activeSelf);
		Assert.True (ragdoll.transform.Find ("head/krv").gameObject.activeSelf);
		Near (new Vector3 (0, -120, 0), ruka.GetComponent<Rigidbody> ().velocity);
		Engine.Frame (0.1f);
		Assert.True (flip_controller_skript.odpadnuty);
		// The hand keeps 100 life for a frame, then after 0.2 s has 0 life and no joint.
		Assert.Equal (100, ruka.GetComponent<napatie_skript> ().zivot);
		Frames (0.2f);
		Assert.Equal (0, ruka.GetComponent<napatie_skript> ().zivot);
		Assert.Null (ruka.GetComponent<CharacterJoint> ());
	}

	[Fact]
	public void Spikes_pin_the_limb_to_the_spikes_body () {
		GameObject ragdoll = Ragdoll ();
		GameObject ruka = Limb (ragdoll, "hand");
		GameObject bodce = new GameObject ("bodce");
		Rigidbody telo = bodce.AddComponent<Rigidbody> ();
		GameObject hrot = Child (bodce, "hrot");
		hrot.AddComponent<kolizia_spikes> ();
		Engine.Frame (0.1f);
		// While the level is finished, the spikes ignore the limb. Afterwards they pin it with a
		// ConfigurableJoint to the Rigidbody on their parent, with break force 2500 and limited
		// angular Z.
		_game.well_done_vybehlo = true;
		hrot.SendMessage ("OnTriggerEnter", ruka.GetComponent<Collider> ());
		Assert.Null (ruka.GetComponent<ConfigurableJoint> ());

		_game.well_done_vybehlo = false;
		hrot.SendMessage ("OnTriggerEnter", ruka.GetComponent<Collider> ());
		ConfigurableJoint klb = ruka.GetComponent<ConfigurableJoint> ();
		Assert.Same (telo, klb.connectedBody);
		Assert.Equal (2500, klb.breakForce);
		Assert.Equal (ConfigurableJointMotion.Limited, klb.angularZMotion);
		Assert.True (ragdoll.transform.Find ("torso/krv01").gameObject.activeSelf);
		Assert.True (flip_controller_skript.odpadnuty);
		Assert.Null (Limb (ragdoll, "foot").GetComponent<FixedJoint> ());
		Frames (0.3f);
		Assert.Null (ruka.GetComponent<CharacterJoint> ());
	}

	[Fact]
	public void Damage_takes_life_from_limbs_and_torso_and_knocks_them_back () {
		GameObject ragdoll = Ragdoll ();
		GameObject ruka = Limb (ragdoll, "hand");
		// The hand is 1 unit along +x from the saw at the origin, so it is expected to be knocked
		// away along +x.
		ruka.transform.position = new Vector3 (1, 0, 0);
		GameObject hazard = new GameObject ("pila");
		kolizia_ubytok_zivota ubytok = hazard.AddComponent<kolizia_ubytok_zivota> ();
		ubytok.ubytok_zivota = 60;
		ubytok.odhod_pri_dotyku = true;
		ubytok.odpadni_pri_dotyku = true;
		GameObject stojaci = new GameObject ("stojaci");
		stojaci.AddComponent<Rigidbody> ();
		stojaci.AddComponent<kolizia_ubytok_zivota> ();
		move_controller_script mcs = ragdoll.GetComponent<move_controller_script> ();
		Engine.Frame (0.1f);
		// A hazard left at its defaults is expected to leave the hand's life at 100.
		Hit (stojaci, ruka);
		Assert.Equal (100, ruka.GetComponent<napatie_skript> ().zivot);

		Hit (hazard, ruka);
		// 100 − 60 = 40 on the hand. The torso too goes to 40 and survives; a second hit takes it
		// below zero, and the rider is dead on the next frame.
		Assert.Equal (40, ruka.GetComponent<napatie_skript> ().zivot);
		Near (new Vector3 (60, 0, 0), ruka.GetComponent<Rigidbody> ().velocity);
		Assert.True (mcs.odpadni);
		Hit (hazard, Limb (ragdoll, "torso"));
		Assert.Equal (40, mcs.torso_zivot);
		Engine.Frame (0.1f);
		Assert.False (mcs.mrtvy);
		Hit (hazard, Limb (ragdoll, "torso"));
		Engine.Frame (0.1f);
		Assert.True (mcs.mrtvy);
	}
}
