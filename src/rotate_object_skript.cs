/*
 * A component with one public bool field and no methods.
 */
using UnityEngine;

public class rotate_object_skript : MonoBehaviour {
	public bool rotacia_stlacena;
}
