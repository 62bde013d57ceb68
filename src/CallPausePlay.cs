/*
 * Any collider not tagged Player is deactivated and flips the platform's paused flag, so each hit
 * toggles it.
 */
using UnityEngine;

public class CallPausePlay : MonoBehaviour
{
    public PausePlayPlatform platform;

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.transform.tag != "Player")
        {
            collision.gameObject.SetActive(false);
            platform.paused = !platform.paused;
        }
    }
}
