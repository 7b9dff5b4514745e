/*
 * A component holding only the public bool moj_keep_ratio.
 */
using UnityEngine;

public class vlastnosti_obj : MonoBehaviour {
	public bool moj_keep_ratio;
}
