/*
 * Each non-player hit flips the platform's move flag with an explicit if/else and then deactivates
 * the projectile, so hits alternate between moving and stopped.
 */
using UnityEngine;

public class L2Target9 : MonoBehaviour
{
    public MovePlatform platform;

    void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag != "Player")
        {
            if (platform.move == true)
            {
                platform.move = false;
            }
            else if (platform.move == false)
            {
                platform.move = true;
            }

            collision.gameObject.SetActive(false);
        }
    }

}
