using UnityEngine;

/// <summary>
/// On a limb: once its life is gone, the joint that holds it to the body is broken.
/// </summary>
public class napatie_skript : MonoBehaviour {
	public float zivot = 100;

	void FixedUpdate () {
		if (zivot <= 0 && GetComponent<CharacterJoint> () != null) {
			Destroy (GetComponent<CharacterJoint> ());
		}
	}
}
