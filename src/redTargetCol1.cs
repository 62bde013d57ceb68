using UnityEngine;

/// <summary>
/// Only the very first collision counts; a non-red hit first still uses up the trigger.
/// </summary>
public class redTargetCol1 : MonoBehaviour
{

    public bool isFirst = true;                                                 //the hit must happen the first time

    [SerializeField]
    private GameObject Create1;                                                 //objects instantiated when hit
    [SerializeField]
    private GameObject Create2;
    [SerializeField]
    private Transform spawnCreate1;                                             //where the new objects are placed
    [SerializeField]
    private Transform spawnCreate2;

    public AudioSource groundSound;

    private void OnCollisionEnter(Collision collision)                          //hit with tag
    {
        if (isFirst == true)
        {
            if (collision.gameObject.tag == "Red")
            {
                groundSound.Play();
                // The spawn is skipped while a clone of that name exists anywhere in the scene, so
                // a second red target cannot add a duplicate pair.
                if (GameObject.Find("Small Pop Up Block Coloured(Clone)") == null)
                {
                    Instantiate(Create1, spawnCreate1.position, spawnCreate1.rotation);     //instantiates the new object
                    Instantiate(Create2, spawnCreate2.position, spawnCreate2.rotation);
                }
            }
            // Set outside the tag check, so any first collision disables the target for good.
            isFirst = false;
        }
    }
}
