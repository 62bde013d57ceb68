/*
 * Gives the player the white weapon on touch, plays the pickup sound, then destroys this pickup.
 */
using UnityEngine;

public class WhitePowerup : MonoBehaviour
{
    [SerializeField]
    private WeaponAndBullet playerWeaponScripts;

    public AudioSource pickup;
    private void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag =="Player")
        {
            pickup.Play();
            playerWeaponScripts.AddWeapon("W");               //adds the white weapon
            Destroy(gameObject);
        }
    }
}
