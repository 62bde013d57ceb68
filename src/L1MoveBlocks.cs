/*
 * Once move is set, slides this object toward endpoint at speed units per second and stops exactly
 * on it. It plays the audio source once, on the first moving frame.
 */
using UnityEngine;

public class L1MoveBlocks : MonoBehaviour
{
    [Header("Endpoint")]
    public Transform endpoint;
    public float speed = 4.3f;

    public bool move = false;

    /// <summary>
    /// Latch that keeps the sound from restarting every frame.
    /// </summary>
    public bool playing = false;

    public AudioSource audioSource;

    void Update()
    {

       



        if(move == true){

            if(!playing)
            {
                audioSource.Play();
                playing = true;
            }

            transform.position = Vector3.MoveTowards(transform.position, endpoint.position, speed * Time.deltaTime);
        }
    }
}
