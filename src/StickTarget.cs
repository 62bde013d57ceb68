/*
 * Plays this object's own AudioSource whenever an object tagged OrangeBullet collides with it.
 * Other hits are ignored.
 */
using UnityEngine;

public class StickTarget : MonoBehaviour
{
    AudioSource STaudio;
    private void Start() {
        STaudio = GetComponent<AudioSource>();
    }

    private void OnCollisionEnter(Collision collision) {
        if(collision.transform.tag == "OrangeBullet")
        {
            STaudio.Play();
        }
    }    
}
