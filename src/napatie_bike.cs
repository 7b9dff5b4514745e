using UnityEngine;

/// <summary>
/// On a bike part: when told to, the wheel's hinge is broken and the wheel comes off.
/// </summary>
public class napatie_bike : MonoBehaviour {
	public bool odtrhni_koleso;

	void FixedUpdate () {
		if (odtrhni_koleso && GetComponent<HingeJoint> () != null) {
			Destroy (GetComponent<HingeJoint> ());
		}
	}
}
