/*
 * Hides any colliding object not tagged Player and reports each such hit through CollisionThree on
 * the tutorial collision script.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetThree : MonoBehaviour
{
    [SerializeField]
    private TutorialCollicionScript collisionScript;

    private void OnCollisionEnter(Collision collision) {
        if(collision.transform.tag != "Player"){
            collision.gameObject.SetActive(false);
            collisionScript.CollisionThree();
        }
    }
}
