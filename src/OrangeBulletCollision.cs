/*
 * Makes the bullet's Rigidbody kinematic on impact, so physics stops moving it.
 */
using UnityEngine;

public class OrangeBulletCollision : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        gameObject.GetComponent<Rigidbody>().isKinematic = true;
    }
}
