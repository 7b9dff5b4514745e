/*
 * Only caches its own Rigidbody in Start; FixedUpdate does nothing.
 */
using UnityEngine;

public class kolizia_objekt : MonoBehaviour {
	private Rigidbody rb;
	private bool ignoruje;
	private Rigidbody panko_rb;
	private float casik = 0;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
	}	

	private void FixedUpdate(){
	}
}
