/*
 * When this White-tagged object collides with another White-tagged object, it destroys the
 * assigned toDestroy object half a second later.
 */
using UnityEngine;

public class collisionScript : MonoBehaviour
{
    [SerializeField]
    private GameObject toDestroy;

    private void OnCollisionEnter(Collision collision)
    {
        if (this.gameObject.tag == "White" && collision.gameObject.tag == "White")
        {
            Destroy(toDestroy, 0.5f);
        }
    }
}
