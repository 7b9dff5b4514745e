/*
 * Exercises the level editor: selecting an object, rescaling it with a corner handle, and keeping
 * an icon the same size on screen while the camera zooms. The constructor lays out the camera at z
 * -10 with drag_camera_skript and the icon objects. The handle tests run a select, press, drag and
 * release sequence through Mouse.
 */
using UnityEngine;
using Xunit;

public class EditorTests : Scena {
	Camera kamera;

	/// <summary>
	/// The editor's camera (orthographic size 5, on an 800x600 screen: a pixel is 1/60 of a unit)
	/// and its icons.
	/// </summary>
	public EditorTests () {
		GameObject go = new GameObject ("Main Camera");
		go.tag = "MainCamera";
		go.transform.position = new Vector3 (0, 0, -10);
		kamera = go.AddComponent<Camera> ();
		go.AddComponent<drag_camera_skript> ();
		GameObject ikona_move = Child (new GameObject ("ikony"), "ikona_move");
		ikona_move.AddComponent<SpriteRenderer> ();
		Child (ikona_move, "ikona_right");
		Child (ikona_move, "ikona_left");
		new GameObject ("ikona_rotate").AddComponent<rotate_object_skript> ();
	}

	/// <summary>
	/// The position is set before the message is sent, so the handler sees the new pointer
	/// position.
	/// </summary>
	static void Mouse (GameObject go, string sprava, float x, float y) {
		Input.mousePosition = new Vector3 (x, y, 0);
		go.SendMessage (sprava);
	}

	[Fact]
	public void Handle_rescales_the_selected_object () {
		// The selection rectangle, with edges and a collider, is given to the camera script as its
		// obdlznik.
		GameObject obdlznik = new GameObject ("obdlznik");
		obdlznik.AddComponent<Collider> ();
		Child (obdlznik, "edge_right");
		Child (obdlznik, "edge_left");
		kamera.GetComponent<drag_camera_skript> ().obdlznik = obdlznik;
		// On selection, the object is expected to be parented under obdlznik2.
		GameObject obdlznik2 = new GameObject ("obdlznik2");
		obdlznik2.transform.localScale = new Vector3 (100, 100, 1);
		foreach (string meno in new[] { "ramik", "roh", "stred" }) {
			Child (obdlznik2, meno);
		}
		GameObject level = new GameObject ("level");
		GameObject kvader = Child (level, "kvader");
		kvader.transform.position = new Vector3 (1, 0, 0);
		kvader.transform.localScale = new Vector3 (2, 1, 1);
		kvader.AddComponent<mys_detektor> ();
		kvader.AddComponent<vlastnosti_obj> ();
		GameObject rukovat = Child (Child (Child (new GameObject ("editor"), "ram"), "roh"), "rukovat");
		rukovat.AddComponent<scale_object_skript> ();
		// The same handle path under "menu" is expected to neither block dragging nor scale
		// anything.
		GameObject kopia = Child (Child (Child (new GameObject ("menu"), "ram"), "roh"), "rukovat");
		kopia.AddComponent<scale_object_skript> ();
		drag_camera_skript drag = kamera.GetComponent<drag_camera_skript> ();
		SpriteRenderer ikona = GameObject.Find ("ikony/ikona_move").GetComponent<SpriteRenderer> ();
		Engine.Frame (0.1f);

		// Selecting copies the object's position (1,0,0) and scale (2,1,1) onto the rectangle.
		kvader.SendMessage ("OnMouseDown");
		Assert.Same (kvader, drag_camera_skript.selected);
		Assert.Same (obdlznik2.transform, kvader.transform.parent);
		Near (new Vector3 (1, 0, 0), obdlznik.transform.position);
		Near (new Vector3 (2, 1, 1), obdlznik.transform.localScale);

		// Pressed 2 units right of the centre and 2.5 up; dragged to 3 right.
		Mouse (rukovat, "OnMouseDown", 580, 450);
		// Pressing the handle is expected to stop camera dragging and turn off the rectangle's
		// collider.
		Assert.False (drag.enabled);
		Assert.True (drag.zakaz_drag);
		Assert.False (obdlznik.GetComponent<Collider> ().enabled);
		// At 1/60 unit a pixel, 640 is 4 units right of the screen centre, so 3 right of the
		// object at x 1, against 2 at the press. The scale 2·3/2 = 3 fits; y stays at 2.5 up, so
		// it stays 1.
		Mouse (rukovat, "OnMouseDrag", 640, 450);
		Near (new Vector3 (3, 1, 1), obdlznik.transform.localScale);
		Near (new Vector3 (3, 1, 1), kvader.transform.lossyScale);
		// Point (340,150) is 2 left and 2.5 below the centre, past it on both axes: the scale is
		// expected at its 0.01 floor, with the move icon hidden until the pointer returns.
		Mouse (rukovat, "OnMouseDrag", 340, 150);
		Near (new Vector3 (0.01f, 0.01f, 1), obdlznik.transform.localScale);
		Assert.False (ikona.enabled);
		Mouse (rukovat, "OnMouseDrag", 640, 450);
		Assert.True (ikona.enabled);
		// Release puts the object back under "level" at its old position with the new scale,
		// re-enables dragging, clears the selection and leaves no "skalar" object.
		Mouse (rukovat, "OnMouseUp", 640, 450);
		Assert.Same (level.transform, kvader.transform.parent);
		Near (new Vector3 (1, 0, 0), kvader.transform.position);
		Near (new Vector3 (3, 1, 1), kvader.transform.lossyScale);
		Assert.True (drag.enabled);
		Assert.False (drag.zakaz_drag);
		Assert.Null (drag_camera_skript.selected);
		Assert.True (GameObject.Find ("skalar") == null);

		// With keep ratio on, the same 3/2 stretch scales both axes: (3,1) becomes (4.5,1.5).
		kvader.GetComponent<vlastnosti_obj> ().moj_keep_ratio = true;
		kvader.SendMessage ("OnMouseDown");
		Mouse (rukovat, "OnMouseDown", 580, 450);
		Mouse (rukovat, "OnMouseDrag", 640, 450);
		Mouse (rukovat, "OnMouseUp", 640, 450);
		Near (new Vector3 (4.5f, 1.5f, 1), kvader.transform.lossyScale);

		Mouse (kopia, "OnMouseDown", 580, 450);
		Assert.False (drag.enabled);
		Assert.False (drag.zakaz_drag);
		Vector3 pred = obdlznik.transform.localScale;
		Mouse (kopia, "OnMouseDrag", 640, 450);
		Near (pred, obdlznik.transform.localScale);
	}

	[Fact]
	public void Icon_keeps_its_size_on_screen_when_the_camera_zooms () {
		Transform ikona = GameObject.Find ("ikony/ikona_move").transform;
		ikona.localScale = new Vector3 (2, 2, 2);
		ikona.gameObject.AddComponent<velkost_podla_kamery> ().koef = 10;
		Engine.Frame (0.1f);
		Near (new Vector3 (1, 1, 1), ikona.localScale);
		kamera.orthographicSize = 10;
		Engine.Frame (0.1f);
		Near (new Vector3 (2, 2, 2), ikona.localScale);
	}
}
