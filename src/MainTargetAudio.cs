/*
 * Plays its AudioSource once, on the first collision with any object not tagged Player; later
 * collisions stay silent.
 */
using UnityEngine;

public class MainTargetAudio : MonoBehaviour
{
    private AudioSource MTaudio;
    private bool first = true;

    void Start()
    {
        MTaudio = GetComponent<AudioSource>();
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player") == false && first == true)
        {
            MTaudio.Play();
            first = false;
        }
    }
}
