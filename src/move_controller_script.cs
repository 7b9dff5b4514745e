using UnityEngine;

/// <summary>
/// On ragdoll_panko: the rider's death, torso life and the request to fall off the bike.
/// </summary>
public class move_controller_script : MonoBehaviour {
	public bool mrtvy;
	public bool odpadni;
	public float torso_zivot = 100;
	public static bool zostan_stat;
	public static GameObject[] pole_flip;

	void Awake () {
		pole_flip = GameObject.FindGameObjectsWithTag ("flip");
	}

	void FixedUpdate () {
		if (torso_zivot <= 0) {
			mrtvy = true;
		}
		if (odpadni) {
			odpadni = false;
			GetComponent<flip_controller_skript> ().odpadni ();
		}
	}
}
