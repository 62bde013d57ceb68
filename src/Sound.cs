/*
 * Serializable data for one named sound: its clip, a volume limited to 0 to 1, and an AudioSource
 * hidden from the inspector.
 */
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class Sound
{
    public string name;

    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume;

    [HideInInspector]
    public AudioSource source;
}
