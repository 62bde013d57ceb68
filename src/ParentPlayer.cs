/*
 * Parents the player to this object while the player is inside its trigger, so the player moves
 * with it, and unparents the player on exit.
 */
using UnityEngine;

public class ParentPlayer : MonoBehaviour
{
    public GameObject player;

    private void OnTriggerEnter(Collider other) {
        if(other.gameObject.tag == "Player")
        {
            player.transform.parent = transform;
        }
    }

    private void OnTriggerExit(Collider other) {
        if(other.gameObject.tag == "Player")
        {
            player.transform.parent = null;
        }
    }
}
