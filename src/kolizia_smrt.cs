/*
 * Makes a hazard deadly through both trigger and collision contacts, which share vyhodnot. For a
 * limb tagged "koncatina" that has a Rigidbody and no FixedJoint, the ragdoll is marked dead and
 * bloodied the first time. The limb's "krv" objects are shown, and hands, head and feet can be
 * shoved down and then have their health zeroed. Finally the move controller's odpadni flag is
 * set.
 */
using UnityEngine;

public class kolizia_smrt : MonoBehaviour {
	private Rigidbody rb;
	private GameObject panko;
	public bool smrt_pri_pade = true;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
		panko = GameObject.Find("panko/ragdoll_panko");
	}	

	void OnTriggerEnter(Collider other)	{
		vyhodnot (other);
	}
	void OnCollisionEnter(Collision collision) {
		vyhodnot (collision.collider);
	}
	void vyhodnot(Collider other){
		// Parts held by a FixedJoint are passed over entirely.
		if (other.tag == "koncatina" && other.GetComponent<Rigidbody> ()!=null && other.GetComponent<FixedJoint>()==null) {
			if(panko==null){
				return;
			}
			// Torso and head blood are turned on only when the ragdoll first dies.
			if (panko.GetComponent<move_controller_script> ().mrtvy == false) {
				panko.GetComponent<move_controller_script> ().mrtvy = true;
				panko.transform.Find ("torso/krv01").gameObject.SetActive (true);
				panko.transform.Find ("head/krv").gameObject.SetActive (true);
			}
			// The search also includes the hit part itself, so its own name is checked for "krv".
			Transform[] trans = other.gameObject.GetComponentsInChildren<Transform> ();
			foreach (Transform tr in trans) {
				if (tr.name.IndexOf ("krv") > -1) {
					tr.gameObject.SetActive (true);
				}
			}
			Rigidbody koncatina = other.GetComponent<Rigidbody>();

			if(other.name.IndexOf("hand")>-1 || other.name.IndexOf("head")>-1 || other.name.IndexOf("foot")>-1){
				if (smrt_pri_pade) {
					// Adds 120 downward to the current velocity; mass does not affect the change.
					koncatina.velocity += new Vector3 (0f, -120f, 0f);
				}
				// After 0.2 seconds the limb's napatie_skript health is set to 0 if that component
				// is present.
				LeanTween.delayedCall(0.2f,()=>{
					if(koncatina.GetComponent<napatie_skript>()!=null){
						koncatina.GetComponent<napatie_skript>().zivot = 0;
					}
				});
			}

			panko.GetComponent<move_controller_script>().odpadni = true;
		}
	}
}
