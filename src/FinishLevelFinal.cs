/*
 * When the player enters the trigger, starts the respawn fade, sets the player's levelEnd flag and
 * plays the end sound. Two seconds later it loads the next scene by build index.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FinishLevelFinal : MonoBehaviour
{
    public AudioSource endSound;
    public PlayerMoveFPS player;
    public Respawn respawn;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            respawn.fadeIn = true;
            player.levelEnd = true;
            endSound.Play();
            StartCoroutine(PlayEnd());

        }
    }

    IEnumerator PlayEnd()
    {
        yield return new WaitForSeconds(2f);
        // Relies on build order: the next level must sit at the build index just after this scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
