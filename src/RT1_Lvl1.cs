/*
 * Hides any colliding object not tagged Player and reports each such hit to collisionScript
 * through CollisionThree.
 */
using UnityEngine;
using UnityEngine.UI;

public class RT1_Lvl1 : MonoBehaviour
{
    [SerializeField]
    private CollisionScript collisionScript;

    private void OnCollisionEnter(Collision collision) {
        
        if(collision.transform.tag != "Player"){
            collision.gameObject.SetActive(false);
            collisionScript.CollisionThree();
        }
    }
}
