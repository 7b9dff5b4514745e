/*
 * Breaks glass on contact with a non-trigger, non-kinematic rigidbody whose name lacks
 * "nedotyk_mina" and does not begin with "star", or with anything named "neignoruj_minu". Breaking
 * moves the child "rozbitie" under "bordel", activates it, and destroys the glass; no break
 * counter is kept.
 */
using UnityEngine;

public class kolizia_sklo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}	
	// Update is called once per frame
	void Update () {
	}

	void OnCollisionEnter(Collision collision) {
		foreach (ContactPoint contact in collision.contacts) {
			if (contact.otherCollider.isTrigger == false) {
				if (contact.otherCollider.GetComponent<Rigidbody> () != null) {
					if (contact.otherCollider.GetComponent<Rigidbody> ().isKinematic == false){
						if (contact.otherCollider.name.IndexOf ("nedotyk_mina") == -1) {
							if (contact.otherCollider.name.IndexOf ("star") != 0) {
								rozbitie ();
							}
						}
					}
				}
			}
		}
		if (collision.gameObject.name.IndexOf ("neignoruj_minu")!=-1) {
			rozbitie ();
		}
	}

	public void rozbitie(){
		// Returns on repeat calls once "rozbitie" has been moved out.
		if(transform.Find ("rozbitie")==null){
			return;
		}
		GameObject rozbitie_go = transform.Find ("rozbitie").gameObject;
		rozbitie_go.transform.parent = GameObject.Find ("bordel").transform;
		rozbitie_go.SetActive (true);
		Destroy (gameObject);
	}
}
