/*
 * Tutorial target that hides an object tagged "Blue Bullet" when hit and notifies the tutorial
 * collision script.
 */
using UnityEngine;

public class BT1_Tutotial : MonoBehaviour
{
    [SerializeField] TutorialCollicionScript collisionScript;

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.transform.tag == "Blue Bullet")
        {
            collision.gameObject.SetActive(false);
            collisionScript.CollisionOne();
        }
    }

}
