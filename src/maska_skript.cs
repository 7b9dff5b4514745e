/*
 * Sets up sprite masking at start: this sprite gets a masked material, and the referenced mask
 * renderer moves to the back of the pozadie layer with one of two mask materials, chosen by
 * mask_visible.
 */
using UnityEngine;

public class maska_skript : MonoBehaviour
{
    public SpriteRenderer maska;
    public bool mask_visible;
	
    void Start ()
    {
		Material mat = Resources.Load("maska/sprite_masked", typeof(Material)) as Material;
		mat.renderQueue += 1;
        GetComponent<SpriteRenderer>().material = mat;
        maska.sortingLayerName = "pozadie";
        // The lowest sorting order puts the mask before other sprites of that layer.
        maska.sortingOrder = -9999;
        if (mask_visible)
        {
	        Material mat2 = Resources.Load("maska/sprite_mask", typeof(Material)) as Material;
			mat2.renderQueue += 1;
            maska.material = mat2;
        }
        else
        {
	        Material mat3 = Resources.Load("maska/sprite_mask_collor_off", typeof(Material)) as Material;
			mat3.renderQueue += 1;
            maska.material = mat3;
        }
    }
}
