/*
 * Holds per-button feedback settings that moj_btn_skript reads once in Start; on hover,
 * zmenena_scale multiplies the recorded base scale.
 */
using UnityEngine;

public class moj_btn_vlastnosti : MonoBehaviour
{
    [Header("")]
    public bool zmen_farbu;
    public Color zmenena_farba;

    [Header("")]
    public bool zmen_scale;

    public bool zvuk_over = true;
    public bool zvuk_click = true;

    public float zmenena_scale = 1.2f;
}
