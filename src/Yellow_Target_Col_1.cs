/*
 * Plays the door sound and removes toDestroy half a second after a Yellow hit.
 */
using UnityEngine;

public class Yellow_Target_Col_1 : MonoBehaviour
{
    [SerializeField]
    private GameObject toDestroy;

    public AudioSource doorSound;

    bool isFirst = true;
    private void OnCollisionEnter(Collision collision)
    {
        if (isFirst == true)                                                            //also runs once
        {
            if (collision.gameObject.tag == "Yellow")
            {
                doorSound.Play();
                Destroy(toDestroy, 0.5f);                                               //destroys these blocks
            }
            // Cleared on the first collision whatever its tag, so only a Yellow first hit opens
            // the way.
            isFirst = false;
        }
    }
}
