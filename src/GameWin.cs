/*
 * Polls four SideCheck flags every frame. On the first frame all report AllCorrect, it knocks the
 * enemy head loose with a physics impulse, plays the win sound, stops the three turrets, shows the
 * end particles and enables the exit door's collider.
 */
using UnityEngine;

public class GameWin : MonoBehaviour
{
    public SideCheck one;
    public SideCheck two;
    public SideCheck three;
    public SideCheck four;

    public EnemyTurretController enemy1;
    public EnemyTurretController enemy2;
    public EnemyTurretController enemy3;

    public GameObject endParticle;
    public GameObject endDoor;
    public AudioSource winAudio;
    
    

    /// <summary>
    /// Keeps the win sequence to one run even though the condition stays true on later frames.
    /// </summary>
    private bool first = true;

    public GameObject EnemyHead;
    private Rigidbody enemyRB; 
    


    void Update()
    {
        if(one.AllCorrect && two.AllCorrect && three.AllCorrect && four.AllCorrect && first)
        {
            // A Rigidbody added at runtime puts the head under physics; the impulse of 15 along
            // world z then throws it.
            EnemyHead.AddComponent<Rigidbody>();
            enemyRB = EnemyHead.GetComponent<Rigidbody>();
            enemyRB.AddForce(0f, 0f, 15f, ForceMode.Impulse);
            winAudio.Play();
            enemy1.stop = true;
            enemy2.stop = true;
            enemy3.stop = true;
            endParticle.SetActive(true);
            endDoor.GetComponent<BoxCollider>().enabled = true;
            first = false;
        }

        

        
    }
}
