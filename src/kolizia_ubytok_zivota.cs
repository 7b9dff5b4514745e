/*
 * Takes health from a body part tagged "koncatina" that hits this object when its own rigidbody
 * moves faster than min_rychlost, linearly or angularly, or when it has no rigidbody. A part with
 * napatie_skript loses ubytok_zivota from zivot; otherwise the loss goes to torso_zivot. Optional
 * flags can detach the ragdoll or knock the part away.
 */
using UnityEngine;

public class kolizia_ubytok_zivota : MonoBehaviour {
	private move_controller_script mcs;

	private Rigidbody rb;
	private GameObject panko;
	/// <summary>
	/// Health removed per qualifying hit.
	/// </summary>
	public float ubytok_zivota = 100f;
	/// <summary>
	/// Speed threshold for this object's own rigidbody; for example, at 0.1, a resting body deals
	/// no damage.
	/// </summary>
	public float min_rychlost = 0.1f;
	public bool odhod_pri_dotyku = false;
	public bool odpadni_pri_dotyku = false;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
		panko = GameObject.Find("panko/ragdoll_panko");
		mcs = panko.GetComponent<move_controller_script> ();
	}	

	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "koncatina") {
			if ((rb != null && (rb.velocity.magnitude > min_rychlost || rb.angularVelocity.magnitude > min_rychlost))
				|| rb == null) {
				if (collision.gameObject.GetComponent<napatie_skript> () != null) {
					collision.gameObject.GetComponent<napatie_skript> ().zivot -= ubytok_zivota;
					if(odpadni_pri_dotyku){
						// Only limbs with napatie_skript trigger the detach; the torso branch
						// below does not.
						panko.GetComponent<move_controller_script> ().odpadni = true;
					}
				} else {
					// A body part without napatie_skript counts as torso, and torso health is
					// reduced by the damage like every limb's.
					mcs.torso_zivot -= ubytok_zivota;
				}
				if (odhod_pri_dotyku) {
					
					Rigidbody bodypart_rb = collision.gameObject.GetComponent<Rigidbody> ();
					// Converting to Vector2 drops z, so the knockback lies in the XY plane and z
					// velocity is set to 0.
					Vector2 smerecko = (bodypart_rb.position - transform.position).normalized;
					bodypart_rb.velocity = smerecko * 20f;
				}
			}
		}

		// Runs whatever the speed, also for parts tagged "ud"; for a fast-hitting "koncatina", the
		// 20 set above is overwritten here with 60 in the same call.
		if (collision.gameObject.tag == "koncatina" || collision.gameObject.tag == "ud") {
			if (odhod_pri_dotyku) {
				Rigidbody bodypart_rb = collision.gameObject.GetComponent<Rigidbody> ();
				Vector2 smerecko = (bodypart_rb.position - transform.position).normalized;
				bodypart_rb.velocity = smerecko * 60f;
			}
		}
	}
}
