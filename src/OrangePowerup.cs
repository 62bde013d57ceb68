/*
 * When the player enters the trigger, plays the pickup sound, adds weapon "O" to the player's
 * weapons and shows the orange HUD. It also fires the Orange animator trigger and deactivates this
 * pickup object.
 */
using UnityEngine;

public class OrangePowerup : MonoBehaviour
{
    [SerializeField]
    private WeaponAndBullet playerWeaponScripts;

    [SerializeField]
    private GameObject orangeHUD;

    [SerializeField]
    private Animator animator;

    public AudioSource pickup;

    private void OnTriggerEnter(Collider other) {
        if(other.gameObject.tag == "Player")
        {
            pickup.Play();

            playerWeaponScripts.AddWeapon("O");

            orangeHUD.SetActive(true);

            animator.SetTrigger("Orange");

            gameObject.SetActive(false);
        }
    }
}
