/*
 * Turret that, while the player is inside its trigger and stop is false, turns its head toward the
 * player and fires at most fireRate bullets per second. Each bullet gets one push forward from
 * bulletPosition and is destroyed after four seconds.
 */
using UnityEngine;

public class EnemyTurretController : MonoBehaviour
{
    [SerializeField] GameObject player;
    [SerializeField] Transform bulletPosition;
    [SerializeField] GameObject bullet;
    [SerializeField] GameObject turretHead;

    /// <summary>
    /// Shots per second; at 2, shots come 0.5 seconds apart.
    /// </summary>
    public float fireRate;
    /// <summary>
    /// Earliest time for the next shot; starting at 0 lets the first shot fire on entry.
    /// </summary>
    public float nextFire;

    public AudioSource shootSound;

    /// <summary>
    /// Set and cleared by trigger enter and exit of colliders tagged Player.
    /// </summary>
    private bool inArea;
    /// <summary>
    /// Set from outside to silence the turret; nothing here clears it.
    /// </summary>
    public bool stop;


    void Update()
    {
        if (!stop)
        {
            if (inArea)
            {
                turretHead.transform.LookAt(player.transform);

                if (Time.time >= nextFire)
                {
                    // Scheduled from the current time, not from the previous shot time.
                    nextFire = Time.time + 1f / fireRate;
                    Shoot();
                }
            }
        }
       
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            inArea = true;
        }
        
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            inArea = false;
        }
    }


    void Shoot()
    {
        shootSound.Play();
        GameObject newBullet = Instantiate(bullet, bulletPosition.position, bulletPosition.rotation);
        // A single push along the muzzle's forward axis; the bullet prefab must carry a Rigidbody.
        newBullet.GetComponent<Rigidbody>().AddForce(bulletPosition.forward * 1500f);
        Destroy(newBullet, 4f);
    }
}
