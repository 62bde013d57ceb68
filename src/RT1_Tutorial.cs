/*
 * Reacts only to objects tagged "Red Bullet", hiding them and calling CollisionTwo on the tutorial
 * collision script. Other hits are ignored and stay active.
 */
using UnityEngine;
using UnityEngine.UI;

public class RT1_Tutorial : MonoBehaviour
{
    [SerializeField]
    private TutorialCollicionScript collisionScript;

    private void OnCollisionEnter(Collision collision) {
        
        if(collision.transform.tag == "Red Bullet"){
            collision.gameObject.SetActive(false);
            collisionScript.CollisionTwo();
        }
    }
}
