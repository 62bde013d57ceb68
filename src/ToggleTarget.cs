using UnityEngine;

/// <summary>
/// Flips between two child images each time a non-player object hits it, and consumes the object
/// that hit it.
/// </summary>
public class ToggleTarget : MonoBehaviour

{
    GameObject left;
    GameObject right;
    AudioSource TTaudio;



    void Start()
    {
        TTaudio = GetComponent<AudioSource>();
        // Needs at least two children; child 0 is the left image and child 1 the right, and
        // GetChild throws if either is missing.
        left = gameObject.transform.GetChild(0).gameObject;
        left.SetActive(false);                              //makes the left image invisible at the start to allow for the orange arrow toggle to work
        right = gameObject.transform.GetChild(1).gameObject;
    }


    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag != "Player")
        {
            TTaudio.Play();
            left.SetActive(!left.activeSelf);                   //image toggle
            right.SetActive(!right.activeSelf);                 //image toggle
            // The projectile is only deactivated, not destroyed, so it can be reused or
            // reactivated elsewhere.
            collision.gameObject.SetActive(false);              //deactivates the object that hit the toggle
        }
    }
}
