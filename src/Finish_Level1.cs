/*
 * When the player enters the trigger, plays the end sound, sets the player's isDead flag, starts
 * the respawn fade and loads the next scene by build index two seconds later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Finish_Level1 : MonoBehaviour
{
    public AudioSource endSound;
    public PlayerMoveFPS player;
    public Respawn respawn;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            endSound.Play();
            StartCoroutine(PlayEnd());
            // The coroutine starts before these flags are set, but it waits two seconds first, so
            // the order does not matter.
            player.isDead = true;
            respawn.fadeIn = true;
        }
    }

    IEnumerator PlayEnd()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
