/*
 * Adds an upward acceleration of twice gravity every physics step. With the body's own gravity on,
 * it accelerates upward at gravity's strength.
 */
using UnityEngine;

public class Y : MonoBehaviour
{
    private Rigidbody rb;

    private void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        rb.AddForce(-2f * Physics.gravity, ForceMode.Acceleration);
    }
}
