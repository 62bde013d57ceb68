/*
 * A non-player entering the trigger calls CollisionFour with 4, and the player entering calls
 * CollisionFourStay. Any object leaving, player or not, calls CollisionFourExit.
 */
using UnityEngine;
using UnityEngine.UI;

public class OT1_Lvl1 : MonoBehaviour
{
    [SerializeField]
    private CollisionScript collisionScript;

    private void OnTriggerEnter(Collider other) {
        
        if(other.gameObject.tag != "Player"){
            collisionScript.CollisionFour(4f);
        }

        if(other.gameObject.tag == "Player"){
            collisionScript.CollisionFourStay();
        }
    }   

    private void OnTriggerExit(Collider other) {
        collisionScript.CollisionFourExit();
    }
}
