/*
 * Waits one second after start, then loads the _menu scene through a LeanTween delayed call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class load_scene : MonoBehaviour
{
    static System.Action kx;

    void Start()
    {
        LeanTween.delayedCall(1f, () => {
            SceneManager.LoadScene("_menu");
        });
    }
}
