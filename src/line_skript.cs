/*
 * Draws a LineRenderer polyline through the listed objects, rewriting every vertex from their
 * current positions each frame once at least two are listed.
 */
using UnityEngine;
using System.Collections.Generic;

public class line_skript : MonoBehaviour
{
    LineRenderer lr;
    public List<GameObject> objekty = new List<GameObject>();
    void Start()
    {
        lr = GetComponent<LineRenderer>();
        lr.enabled = true;
    }

    void Update()
    {
        if (objekty.Count >= 2)
        {
            lr.positionCount = objekty.Count;
            for (int i = 0; i < objekty.Count; i++)
            {
                if (objekty[i] != null)
                {
                    lr.SetPosition(i, objekty[i].transform.position);
                }
                else
                {
                    // Destroyed objects compare equal to null in Unity, so they are dropped from
                    // the list instead of supplying a vertex.
                    objekty.Remove(objekty[i]);
                }
            }
        }
    }
}
