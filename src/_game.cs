using UnityEngine;

public class _game : MonoBehaviour {
	public static bool well_done_vybehlo; // level je dokonceny
}
