/*
 * Toggles two block sets between their start and end points. MoveBlocks starts a coroutine that
 * waits 0.2 seconds, plays a splash, and then for three seconds eases both sets toward their
 * opposite points. Direction is chosen by where the first set is now. If the first set is more
 * than 0.1 units from both of its points, only the sound plays.
 */
using System.Collections;
using UnityEngine;

public class L1SwitchBlocks : MonoBehaviour
{
    [Header("Blocks")]
    public GameObject blockset1;

    [Header("Blocks")]
    public GameObject blockset2;

    public Transform set1start;
    public Transform set1end;
    
    public Transform set2start;
    public Transform set2end;

    /// <summary>
    /// Each frame covers speed*deltaTime of the remaining gap, about 8 percent at 60 fps, so after
    /// three seconds the sets are all but at their targets.
    /// </summary>
    float speed = 5f;

    public AudioSource splashAudio;

    public void MoveBlocks()
    {
        
        StartCoroutine(LerpBlocks());
        

    }

    IEnumerator LerpBlocks()
    {
        yield return new WaitForSeconds(0.2f);
        splashAudio.Play();

        float startTime;

        // Only set 1's position is checked; set 2 moves the same way without a check of its own.
        if (Vector3.Distance(set1start.position, blockset1.transform.position) < 0.1f)
            {
                startTime = Time.time;
                while (Time.time < startTime + 3f)
                {
                    blockset1.transform.position = Vector3.Lerp(blockset1.transform.position, set1end.position, speed * Time.deltaTime);
                    blockset2.transform.position = Vector3.Lerp(blockset2.transform.position, set2end.position, speed * Time.deltaTime);
                    yield return null;
                }
            }

        else if (Vector3.Distance(set1end.position, blockset1.transform.position) < 0.1f)
            {
                // Set 1 is at its end, so both sets ease back to their start points.
                startTime = Time.time;
                while (Time.time < startTime + 3f)
                {
                    blockset1.transform.position = Vector3.Lerp(blockset1.transform.position, set1start.position, speed * Time.deltaTime);
                    blockset2.transform.position = Vector3.Lerp(blockset2.transform.position, set2start.position, speed * Time.deltaTime);
                yield return null;
                }
            }
    }
}
