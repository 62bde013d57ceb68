/*
 * A non-player hit deactivates the projectile and then calls TargetEighteenFive on the level
 * script.
 */
using UnityEngine;

public class L2Target185 : MonoBehaviour
{
    public Level2CollisionScript Level2CollisionScript;

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.transform.tag != "Player")
        {
            collision.gameObject.SetActive(false);
            Level2CollisionScript.TargetEighteenFive();
        }
    }
}
