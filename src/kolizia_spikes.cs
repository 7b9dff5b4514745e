/*
 * On a trigger entry by a limb tagged "koncatina" that has a Rigidbody and no FixedJoint, impales
 * it. Blood objects are shown, the limb is pinned to the spike's rigidbody with a
 * ConfigurableJoint, and hands, head and feet have their health zeroed after 0.2 seconds. The
 * ragdoll is also detached through flip_controller_skript.odpadni. Nothing happens after
 * _game.well_done_vybehlo is set.
 */
using UnityEngine;

public class kolizia_spikes : MonoBehaviour {
	private Rigidbody rb;
	private GameObject panko;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
		panko = GameObject.Find("panko/ragdoll_panko");
	}	

		void OnTriggerEnter(Collider other)	{
		if(_game.well_done_vybehlo){
			return;
		}
			if (other.tag == "koncatina" && other.GetComponent<Rigidbody> ()!=null && other.GetComponent<FixedJoint>()==null) {

				// Torso blood is shown only if the ragdoll is not already detached.
				if(flip_controller_skript.odpadnuty==false){
					panko.transform.Find ("torso/krv01").gameObject.SetActive (true);
				}
				Transform[] trans = other.gameObject.GetComponentsInChildren<Transform> ();
				foreach (Transform tr in trans) {
					if (tr.name.IndexOf ("krv") > -1) {
						tr.gameObject.SetActive (true);
					}
				}
				Rigidbody koncatina = other.GetComponent<Rigidbody>();

				// Each entry adds a new joint, so a limb that enters twice gets two joints.
				ConfigurableJoint joint = koncatina.gameObject.AddComponent<ConfigurableJoint>();
				// Linear motion and angular Z are limited, while angular X and Y keep
				// ConfigurableJoint's default of free.
				joint.xMotion = ConfigurableJointMotion.Limited;
				joint.yMotion = ConfigurableJointMotion.Limited;
				joint.zMotion = ConfigurableJointMotion.Limited;
				joint.angularZMotion = ConfigurableJointMotion.Limited;
				// A pull above 2500 force or 650 torque breaks the joint and frees the limb.
				joint.breakForce = 2500;
				joint.breakTorque = 650;
				joint.projectionMode = JointProjectionMode.PositionAndRotation;
				joint.projectionDistance = 0;
				joint.projectionAngle = 0;
				// Falls back to the parent's rigidbody, then the grandparent's; a joint whose
				// connectedBody is null is anchored to world space.
				if(rb==null){
					rb = transform.parent.GetComponent<Rigidbody> ();
				}
				if(rb==null){
					rb = transform.parent.parent.GetComponent<Rigidbody> ();
				}
				joint.connectedBody = rb;

				if(other.name.IndexOf("hand")>-1 || other.name.IndexOf("head")>-1 || other.name.IndexOf("foot")>-1){
					LeanTween.delayedCall(0.2f,()=>{
						// The null check covers a limb destroyed during the 0.2 second delay.
						if(koncatina!=null && koncatina.GetComponent<napatie_skript>()!=null){
							koncatina.GetComponent<napatie_skript>().zivot = 0;
						}
					});
				}

				panko.GetComponent<flip_controller_skript>().odpadni();
			}
	}
}
