/*
 * Caps a Rigidbody's speed each physics step while keeping its direction.
 */
using UnityEngine;

public class max_linear_velocity : MonoBehaviour
{
    public float max;
    Rigidbody rb;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void FixedUpdate ()
    {
        // Example: velocity (6,8,0) has magnitude 10, so with max 5 it becomes (3,4,0).
        if(rb.velocity.magnitude > max) rb.velocity = rb.velocity.normalized * max;
    }
}
