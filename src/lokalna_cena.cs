/*
 * Polls each frame until Purchaser reports initialization, then writes the localized price for
 * purchasedProduct_id into this object's TextMeshPro text once.
 */
using UnityEngine;
using TMPro;


public class lokalna_cena : MonoBehaviour
{
    public string purchasedProduct_id = string.Empty;
    bool cena_prepisana;

    void Start()
    {

    }

    void Update()
    {
        if (Purchaser.IsInitialized() && !cena_prepisana)
        {
            cena_prepisana = true;
            GetComponent<TextMeshProUGUI>().text = Purchaser.lok_cena_str(purchasedProduct_id);
        }
    }
}
