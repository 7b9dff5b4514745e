using UnityEngine;

/// <summary>
/// On the main camera of the editor: the selection rectangle and the selected object.
/// </summary>
public class drag_camera_skript : MonoBehaviour {
	public bool zakaz_drag;
	public GameObject obdlznik;
	public static GameObject selected;

	/// <summary>
	/// Every object under obdlznik2 goes back to the parent it had before it was selected.
	/// </summary>
	public void odznac_vsetko () {
		foreach (mys_detektor det in GameObject.Find ("obdlznik2").GetComponentsInChildren<mys_detektor> (true)) {
			det.transform.parent = det.povodny_parent;
		}
		selected = null;
	}
}
