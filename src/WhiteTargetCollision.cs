/*
 * Removes two objects after a White hit, toDestroy1 after half a second and toDestroy2 after seven
 * seconds.
 */
using UnityEngine;

public class WhiteTargetCollision: MonoBehaviour
{
    [SerializeField]
    private GameObject toDestroy1;

    [SerializeField]
    private GameObject toDestroy2;

    public AudioSource boxRemove;

    bool isFirst = true;
    private void OnCollisionEnter(Collision collision)
    {
        if (isFirst == true)                                                      //must be hit the first time
        {
            if (collision.gameObject.tag == "White")
            {
                boxRemove.Play();
                Destroy(toDestroy1, 0.5f);                                          //destroys 
                Destroy(toDestroy2, 7);
            }
            // Cleared on the first collision of any tag, so if a non-White object hits first, this
            // target never fires.
            isFirst = false;
        }
    }
}
