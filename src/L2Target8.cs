/*
 * A non-player hit stops the water audio, hides the projectile and reports TargetEight to the
 * level script.
 */
using UnityEngine;

public class L2Target8 : MonoBehaviour
{
    public Level2CollisionScript collisionScript;
    public AudioSource stopWaterAudio;

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.transform.tag != "Player")
        {
            stopWaterAudio.Stop();
            collision.gameObject.SetActive(false);
            collisionScript.TargetEight();
        }
    }
}
