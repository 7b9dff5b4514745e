using UnityEngine;

/// <summary>
/// On the main camera: the hand cursor over buttons, the default one elsewhere.
/// </summary>
public class set_cursor : MonoBehaviour {
	public Texture2D kurzor;

	public void OnMouseEnter () {
		Cursor.SetCursor (kurzor, Vector2.zero, CursorMode.Auto);
	}

	public void OnMouseExit () {
		Cursor.SetCursor (null, Vector2.zero, CursorMode.Auto);
	}
}
