/*
 * When the player enters the trigger, grants the yellow weapon, shows the yellow HUD and fires the
 * animator's Yellow trigger. It then deactivates this pickup so it cannot trigger again.
 */
using UnityEngine;

public class YellowPowerup : MonoBehaviour
{

    [SerializeField]
    private WeaponAndBullet playerWeaponScripts;

    [SerializeField]
    private GameObject yellowHUD;

    [SerializeField]
    private Animator animator;

    public AudioSource pickup;

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            pickup.Play();
            playerWeaponScripts.AddWeapon("Y");                       //runs this method to load in the yellow weapon
            yellowHUD.SetActive(true);                                //turns this on
            animator.SetTrigger("Yellow");
            gameObject.SetActive(false);
        }
    }
}
