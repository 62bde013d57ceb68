/*
 * Any collider not tagged Player that hits this target is deactivated, then the collision script's
 * Target3Collision is called.
 */
using UnityEngine;

public class L1Target3 : MonoBehaviour
{
    public CollisionScript collisionScript;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag != "Player")
        {

            collision.gameObject.SetActive(false);
            collisionScript.Target3Collision();
        }
    }
}
