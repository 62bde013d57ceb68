/*
 * Hides any colliding object not tagged Player and reports each such hit through CollisionOne on
 * the tutorial collision script.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetOne : MonoBehaviour
{
    [SerializeField]
    private TutorialCollicionScript collisionScript;

    private void OnCollisionEnter(Collision collision) {
        if(collision.transform.tag != "Player"){
            collision.gameObject.SetActive(false);
            collisionScript.CollisionOne();
        }
    }
}
