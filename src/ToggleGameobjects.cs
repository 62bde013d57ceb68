using UnityEngine;

/// <summary>
/// Swaps the active state of two objects whenever anything not tagged Player collides, so a pair
/// that starts with one on and one off always stays that way.
/// </summary>
public class ToggleGameobjects : MonoBehaviour
{
    public GameObject obj1;
    public GameObject obj2;
    public AudioSource audioSource1;


    private void OnCollisionEnter(Collision collision)             //this is for the toggle switch at the YELLOW level.
    {
        if (collision.transform.tag != "Player")
        {

            if (audioSource1 != null)
            {
                audioSource1.Play();
            }
            obj1.SetActive(!obj1.activeSelf);                       //makes a scriptable toggle
            obj2.SetActive(!obj2.activeSelf);

        }

    }
}
