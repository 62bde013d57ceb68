/*
 * Sends hits tagged Yellow Bullet to CollisionFour after deactivating the bullet; later hits do
 * nothing there because CollisionFour runs once.
 */
using UnityEngine;

public class YT1_Tutorial : MonoBehaviour
{
    [SerializeField]
    private TutorialCollicionScript collisionScript;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "Yellow Bullet")
        {

            collision.gameObject.SetActive(false);                    //runs the yellow tutorial
            collisionScript.CollisionFour();
        }
    }


}
