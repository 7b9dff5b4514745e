/*
 * Scales this object each frame in proportion to the main camera's orthographic size, starting
 * from its start scale divided by koef.
 */
using UnityEngine;

// Makes this gameobject always keep the same scale, regardless of camera zoom.

public class velkost_podla_kamery : MonoBehaviour
{
    private Camera kam;
    private Vector3 original_scale;
    private Transform ikona_move;
    private Transform ikona_rotate;
    public Vector3 offset;
    float size_st;
    public float koef = 1000000;

    void Start()
    {
        kam = Camera.main;
        original_scale = transform.localScale;
        ikona_move = GameObject.Find("ikony/ikona_move").transform;
        ikona_rotate = GameObject.Find("ikona_rotate").transform;
    }

    void Update()
    {
        // Example: original scale 1, koef 5 and size 10 give 2; zooming out to size 20 gives 4, so
        // the on-screen size stays fixed.
        transform.localScale = original_scale / koef * kam.orthographicSize;


        if (!ikona_rotate.GetComponent<rotate_object_skript>().rotacia_stlacena && transform != ikona_move)
        {
        }
        size_st = kam.orthographicSize;
    }
}
