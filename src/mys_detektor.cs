using UnityEngine;

/// <summary>
/// On each placeable object of the editor: a click selects it.
/// </summary>
public class mys_detektor : MonoBehaviour {
	public Transform povodny_parent;

	/// <summary>
	/// The rectangles move onto the object, obdlznik takes its rotation and size, and the object
	/// goes under obdlznik2 until it is deselected.
	/// </summary>
	void OnMouseDown () {
		drag_camera_skript kamera = Camera.main.GetComponent<drag_camera_skript> ();
		kamera.odznac_vsetko ();
		Transform obdlznik2 = GameObject.Find ("obdlznik2").transform;
		Transform obdlznik = kamera.obdlznik.transform;
		obdlznik2.position = transform.position;
		obdlznik.position = transform.position;
		obdlznik.rotation = transform.rotation;
		obdlznik.localScale = transform.lossyScale;
		povodny_parent = transform.parent;
		transform.parent = obdlznik2;
		drag_camera_skript.selected = gameObject;
	}
}
