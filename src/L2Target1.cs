/*
 * A non-player hit toggles the platform's move flag, hides the projectile and reports TargetOne to
 * the level script.
 */
using UnityEngine;

public class L2Target1 : MonoBehaviour
{
    public MovePlatform platform;
    public Level2CollisionScript collisionScript;

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.transform.tag != "Player")
        {
            platform.move = !platform.move;
            collision.gameObject.SetActive(false);
            collisionScript.TargetOne();
        }
    }
}
