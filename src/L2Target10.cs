/*
 * Calls TargetTen whenever an object tagged OrangeBullet hits; the bullet itself stays active.
 */
using UnityEngine;

public class L2Target10 : MonoBehaviour
{
    public Level2CollisionScript Level2CollisionScript;

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.transform.tag == "OrangeBullet")
        {
            Level2CollisionScript.TargetTen();
        }
    }
}
