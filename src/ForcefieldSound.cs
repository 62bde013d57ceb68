/*
 * Caches this object's AudioSource in Start and plays it on demand through PlaySound.
 */
using UnityEngine;

public class ForcefieldSound : MonoBehaviour
{
    AudioSource FFaudio;

    void Start()
    {
        FFaudio = GetComponent<AudioSource>();
    }

    public void PlaySound()
    {
        FFaudio.Play();
    }
}
