/*
 * A waypoint platform that starts paused. While paused is false, it moves at a fixed speed of 2
 * through points, wrapping to the first, and keeps its audio playing. While paused, it stops the
 * audio every frame. paused is public but hidden from the inspector, so it is set from code.
 */
using UnityEngine;

public class PausePlayPlatform : MonoBehaviour
{
    [Header("Values")]
    public GameObject platform;
    private int currPoint;
    private float speed = 2f;

    [Header("Values")]
    public GameObject player;

    public Transform[] points;

    public AudioSource movingAudio;

    [HideInInspector]
    public bool paused;

    void Start()
    {
        paused = true;
    }

    void Update()
    {
        if(paused == false){
            // Arrival means within 0.1 units. With 4 points the index runs 0, 1, 2, 3, 0.
            if(Vector3.Distance(transform.position, points[currPoint].position) < 0.1f){
                currPoint++;

                if(currPoint >= points.Length){
                    currPoint = 0;
                }  
            }

            if(!movingAudio.isPlaying){
                movingAudio.Play();
            }

            transform.position = Vector3.MoveTowards(transform.position, points[currPoint].position, speed * Time.deltaTime);  
        }    

        if(paused == true){
            movingAudio.Stop();
        }   
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            // The player field, not the collider, is reparented, so the player rides the platform
            // until leaving the trigger.
            player.transform.parent = transform;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            player.transform.parent = null;
        }
    }
}
