/*
 * Passes hits tagged White Bullet to CollisionThree, hiding the bullet first so it cannot hit
 * again.
 */
using UnityEngine;

public class WT1_Tutorial : MonoBehaviour
{
    [SerializeField]
    private TutorialCollicionScript collisionScript;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "White Bullet")
        {
            collision.gameObject.SetActive(false);
            collisionScript.CollisionThree();
        }
    }
}
