/*
 * A non-player hit deactivates the projectile and then calls TargetSeventeen on the level script.
 */
using UnityEngine;

public class L2Target17 : MonoBehaviour
{
    public Level2CollisionScript collisionScript;

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.transform.tag != "Player")
        {
            collision.gameObject.SetActive(false);
            collisionScript.TargetSeventeen();
        }
    }
}
