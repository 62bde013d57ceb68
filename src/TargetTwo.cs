/*
 * Hides any colliding object not tagged Player and reports each such hit to the tutorial collision
 * script by calling its CollisionTwo.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TargetTwo : MonoBehaviour
{
    [SerializeField]
    private TutorialCollicionScript collisionScript;

    private void OnCollisionEnter(Collision collision) {
        if(collision.transform.tag != "Player"){
            collision.gameObject.SetActive(false);
            collisionScript.CollisionTwo();
        }
    }
}
