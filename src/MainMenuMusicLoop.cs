/*
 * Restarts its AudioSource whenever it stops, so the music repeats without end.
 */
using UnityEngine;

public class MainMenuMusicLoop : MonoBehaviour
{
    private AudioSource music;

    void Start()
    {
        music = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (music.isPlaying == false)
        {
            music.Play();
        }
    }
}
