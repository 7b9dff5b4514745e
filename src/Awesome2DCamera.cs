using UnityEngine;

/// <summary>
/// On the main camera: shakes it for shakeDuration seconds, by up to shakeAmount, around where it rests.
/// </summary>
public class Awesome2DCamera : MonoBehaviour {
	public float shakeDuration;
	public float shakeAmount;
	private Vector3 restPosition;

	void Start () {
		restPosition = transform.localPosition;
	}

	void Update () {
		if (shakeDuration > 0) {
			transform.localPosition = restPosition + (Vector3)(Random.insideUnitCircle * shakeAmount);
			shakeDuration -= Time.deltaTime;
		} else {
			transform.localPosition = restPosition;
		}
	}
}
