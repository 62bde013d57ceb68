/*
 * A colour panel with two child faces. The first time it is hit by the bullet tag matching its own
 * tag, it plays a sound, swaps which face is shown and reports correct. Start maps Blue, Red,
 * Yellow or Orange to the matching bullet tag. Any other tag leaves checkTag null, so no hit ever
 * matches.
 */
using UnityEngine;

public class SwapPanel : MonoBehaviour
{
    Transform panel1;
    Transform panel2;

    string objTag;
    string checkTag;
    
    public bool correct;

    bool first = true;

    AudioSource SPaudio;

    private void Start() {
        panel1 = transform.GetChild(0);
        panel2 = transform.GetChild(1);

        SPaudio = GetComponentInChildren<AudioSource>();

        objTag = transform.tag;

        if(objTag == "Blue")
            checkTag = "BlueBullet";
        
        if(objTag == "Red")
            checkTag = "RedBullet";

        if(objTag == "Yellow")
            checkTag = "YellowBullet";
            
        if(objTag == "Orange")
            checkTag = "OrangeBullet";
    }

    private void OnCollisionEnter(Collision collision) {
        string bullettag = collision.transform.tag;
        // Every colliding object but the player is disabled, wrong-coloured bullets included.
        if(bullettag != "Player")
            collision.gameObject.SetActive(false);
        // first limits the swap to one time. Later matching hits are only disabled.
        if(bullettag == checkTag && first){
            SPaudio.Play();
            first = false;
            correct = true;
            // Toggling instead of setting keeps the scene's starting states, so front on and back
            // off become front off and back on.
            panel1.gameObject.SetActive(!panel1.gameObject.activeSelf);
            panel2.gameObject.SetActive(!panel2.gameObject.activeSelf);
        }
    }
}
