using UnityEngine;

/// <summary>
/// On a "gramec" object: plays and stops the AudioSource of the child with the given name.
/// </summary>
public class PlaySound : MonoBehaviour {
	public void zahraj (string meno) {
		zvuk (meno).Play ();
	}

	public void zastav (string meno) {
		zvuk (meno).Stop ();
	}

	public void zahraj_shot (string meno) {
		AudioSource zdroj = zvuk (meno);
		zdroj.PlayOneShot (zdroj.clip);
	}

	AudioSource zvuk (string meno) {
		return transform.Find (meno).GetComponent<AudioSource> ();
	}
}
