/*
 * A non-player hit hides the projectile, plays the forcefield sound and flips toRemove between
 * active and inactive, so repeated hits alternate it.
 */
using UnityEngine;

public class L2Target2 : MonoBehaviour
{
    public GameObject toRemove;
    public Level2CollisionScript collisionScript;
    public ForcefieldSound forcefieldSound;

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.transform.tag != "Player")
        {
            collision.gameObject.SetActive(false);
            forcefieldSound.PlaySound();
            toRemove.SetActive(!toRemove.activeSelf);
        }
    }
}
