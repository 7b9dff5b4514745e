/*
 * Makes a mine explode when touched by a non-trigger, non-kinematic rigidbody whose name lacks
 * "nedotyk_mina" and does not start with "star", or by anything named with "neignoruj_minu".
 * Nothing happens once _game.well_done_vybehlo is set.
 */
using UnityEngine;

public class kolizia_mina : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}	

	void OnCollisionEnter(Collision collision) {
		if(_game.well_done_vybehlo){
			return;
		}
		foreach (ContactPoint contact in collision.contacts) {
			if (contact.otherCollider.isTrigger == false) {
				if (contact.otherCollider.GetComponent<Rigidbody> () != null) {
					if (contact.otherCollider.GetComponent<Rigidbody> ().isKinematic == false){
						if (contact.otherCollider.name.IndexOf ("nedotyk_mina") == -1) {
							// Only names beginning with "star" are skipped; "superstar" has
							// IndexOf 5 and still sets the mine off.
							if (contact.otherCollider.name.IndexOf ("star") != 0) {
								mina_vybuch ();
							}
						}
					}
				}
			}
		}
		if (collision.gameObject.name.IndexOf ("neignoruj_minu")!=-1) {
			mina_vybuch ();
		}
	}

	public void mina_vybuch(){
		// After the first explosion moves "vybuch01" out, further calls return here.
		if(transform.Find ("vybuch01")==null){
			return;
		}
		GameObject vybuch = transform.Find ("vybuch01").gameObject;
		vybuch.transform.parent = GameObject.Find ("bordel").transform;
		vybuch.SetActive (true);
		Destroy (gameObject);
	}
}
