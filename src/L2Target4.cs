/*
 * Acts only on the first non-player hit: it drops the forcefield wall, plays its audio, hides the
 * projectile and reports TargetFour. The first flag then blocks later hits, which leave their
 * projectiles active.
 */
using UnityEngine;

public class L2Target4 : MonoBehaviour
{
    public GameObject forcefieldWall;
    public Level2CollisionScript collisionScript;
    public AudioSource T2T4audio;

    private bool first = true;

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.transform.tag != "Player" && first)
        {
            forcefieldWall.SetActive(false);
            T2T4audio.Play();
            collision.gameObject.SetActive(false);
            collisionScript.TargetFour();
            first = false;
        }
    }
}
