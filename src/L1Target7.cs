/*
 * On any non-player hit, hides the projectile, switches the block sets, then deactivates both
 * pause-play targets and plays the forcefield sound assigned to each. Every further hit repeats
 * all of these steps.
 */
using UnityEngine;

public class L1Target7 : MonoBehaviour
{
    public L1SwitchBlocks L1SwitchBlocks;
    public GameObject pausePlayTarget1;
    public GameObject pausePlayTarget2;

    public ForcefieldSound pausePlayTarget1Audio;
    public ForcefieldSound pausePlayTarget2Audio;

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.transform.tag != "Player")
        {
            collision.gameObject.SetActive(false);
            L1SwitchBlocks.MoveBlocks();

            pausePlayTarget1.SetActive(false);
            pausePlayTarget1Audio.PlaySound();

            pausePlayTarget2.SetActive(false);
            pausePlayTarget2Audio.PlaySound();
        }
    }

}
