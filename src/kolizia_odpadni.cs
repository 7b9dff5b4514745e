/*
 * On a collision with a collider tagged "koncatina", calls odpadni on the ragdoll's
 * flip_controller_skript; with iba_raz set, this happens only the first time.
 */
using UnityEngine;

public class kolizia_odpadni : MonoBehaviour {
	public bool iba_raz;
	private GameObject panko;
	private bool uz_odpadol = false;

	// Use this for initialization
	void Start () {
		// The ragdoll must exist at this path when Start runs.
		panko = GameObject.Find ("panko/ragdoll_panko").gameObject;
	}	

	void OnCollisionEnter(Collision collision) {
		if (iba_raz && uz_odpadol) {
			return;
		}
		if (collision.collider.gameObject.tag == "koncatina") {
			uz_odpadol = true;
			panko.GetComponent<flip_controller_skript> ().odpadni ();
		}
	}
}
