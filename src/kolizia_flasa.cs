/*
 * Breaks a bottle when it hits a non-trigger collider whose name lacks "flasa" while moving faster
 * than 0.01 and after living more than one second, or when it touches anything named with
 * "neignoruj_minu". Breaking moves the child "rozbitie" under "bordel", activates it, counts the
 * break in flip_controller_skript.pocet_rozbiti, and destroys the bottle.
 */
using UnityEngine;

public class kolizia_flasa : MonoBehaviour {
	private float cas;
	// Use this for initialization
	void Start () {
	}	
	// Update is called once per frame
	void Update () {
		cas += Time.deltaTime;
	}

	void OnCollisionEnter(Collision collision) {
		foreach (ContactPoint contact in collision.contacts) {
			if (contact.otherCollider.isTrigger==false && contact.otherCollider.gameObject.name.IndexOf ("flasa") == -1){
				if (gameObject.GetComponent<Rigidbody> ().velocity.magnitude > 0.01f && cas>1) {
					rozbitie ();
				}
			}
		}
		if (collision.gameObject.name.IndexOf ("neignoruj_minu")!=-1) {
			rozbitie ();
		}
	}

	public void rozbitie(){
		// The first call moves "rozbitie" away, so repeated calls from the same collision return
		// here and the count rises only once.
		if(transform.Find ("rozbitie")==null){
			return;
		}
		flip_controller_skript.pocet_rozbiti ++;
		GameObject rozbitie_go = transform.Find ("rozbitie").gameObject;
		rozbitie_go.transform.parent = GameObject.Find ("bordel").transform;
		rozbitie_go.SetActive (true);
		Destroy (gameObject);
	}
}
