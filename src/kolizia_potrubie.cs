/*
 * When a body part tagged "koncatina" touches it, copies zostan_stat into the static
 * move_controller_script.zostan_stat and starts a timer. Two seconds later, collisions between
 * this collider and both the ragdoll root and every object in move_controller_script.pole_flip are
 * turned off.
 */
using UnityEngine;

public class kolizia_potrubie : MonoBehaviour {
	private Rigidbody rb;
	private bool ignoruje;
	private Rigidbody panko_rb;
	/// <summary>
	/// -1 means idle; each new contact restarts the count from 0.
	/// </summary>
	private float casovac=-1;
	public bool zostan_stat = true;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
		panko_rb = GameObject.Find ("panko/ragdoll_panko").GetComponent<Rigidbody> ();
	}	

	private void OnCollisionEnter(Collision collision){
		if (collision.collider.gameObject.tag == "koncatina") {
			casovac = 0;
			move_controller_script.zostan_stat = zostan_stat;
		}
	}

	private void FixedUpdate(){
		if (casovac >= 0) {
			casovac += Time.deltaTime;
		}
		if (casovac >= 2) {
			casovac = -1;
			Physics.IgnoreCollision (panko_rb.GetComponent<Collider> (), GetComponent<Collider> (), true);
			foreach (GameObject flip_go in move_controller_script.pole_flip) {
				Physics.IgnoreCollision (flip_go.GetComponent<Collider> (), GetComponent<Collider> (), true);
			}
		}
	}
}
