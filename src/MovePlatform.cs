/*
 * Moves the platform in a loop through the points array while move is true, keeps its audio
 * looping, and carries the player while the player is inside its trigger. Clearing move halts the
 * motion and stops the audio each frame. currentPoint is kept while stopped, so motion resumes
 * toward the same target.
 */
using UnityEngine;

public class MovePlatform : MonoBehaviour
{
    [Header("Endpoints")]
    public GameObject player;
    public Transform[] points;                                  
    private int currentPoint;                                  
    public float speed = 2;
    public bool move;
    public AudioSource MPaudio;

# region Basic Functions

    void Update()
    {
        if(move)
        {

            if(MPaudio != null)
            {
                if(!MPaudio.isPlaying)
                {
                    MPaudio.Play();
                }
            }

            // Being within 0.1 units counts as arriving. The index then advances and wraps after
            // the last point, so with 3 points it runs 0, 1, 2, 0.
            if(Vector3.Distance(transform.position, points[currentPoint].position) < 0.1f)
            {
                currentPoint++;                                                                 

                if(currentPoint >= points.Length)
                {
                    currentPoint = 0;
                }  
            }

            transform.position = Vector3.MoveTowards(transform.position, 
                                            points[currentPoint].position,
                                            speed * Time.deltaTime);  
        }else{
            if(MPaudio != null)
            {
                MPaudio.Stop();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            // Parenting makes the player follow the platform's motion. The player field is
            // reparented, not the colliding object.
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
    #endregion
}
