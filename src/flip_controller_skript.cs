using UnityEngine;

/// <summary>
/// On ragdoll_panko: counts broken bottles and lets the rider fall off the bike.
/// </summary>
public class flip_controller_skript : MonoBehaviour {
	public static int pocet_rozbiti;
	public static bool odpadnuty;
	public bool mrtvy;

	/// <summary>
	/// The rider falls off: every FixedJoint under the ragdoll (its grip on the bike) is released.
	/// </summary>
	public void odpadni () {
		odpadnuty = true;
		foreach (FixedJoint uchop in GetComponentsInChildren<FixedJoint> (true)) {
			Destroy (uchop);
		}
	}
}
