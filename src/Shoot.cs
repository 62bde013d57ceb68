/*
 * On each left mouse press, spawns the bullet prefab matching the gun's current colour index at
 * the spawn point and launches it forward at bulletSpeed. It then plays the shot sound through the
 * first AudioManager found and destroys the bullet after bulletLife seconds. The index is read
 * from the Switch_Colour on gun, which is looked up once in Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class Shoot : MonoBehaviour
{
    private Switch_Colour switch_colour;

    [SerializeField]    // so i can keep my code private and not edit whats not special within te function
    private GameObject gun;

    public Transform bulletSpawnP;

    public List<GameObject> bullets;

    public float bulletSpeed = 10;

    float bulletLife = 4;

    void Start()
    {
        switch_colour = gun.GetComponent<Switch_Colour>();
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Mouse0))
        {
            int currentWeapon = switch_colour.currentWeapon;

            GameObject bullet = null;

            // Indices 0 to 3 map to bullets[0] to bullets[3]. Switch_Colour keeps the index in 0
            // to 2, or in 0 to 3 once white is enabled, so the list needs four prefabs when white
            // is used.
            switch(currentWeapon)
            {
                case 0:
                    bullet = Instantiate(bullets[0], bulletSpawnP.position, bulletSpawnP.rotation);  // red
                    break;
                case 1:
                    bullet = Instantiate(bullets[1], bulletSpawnP.position, bulletSpawnP.rotation);  // blue
                    break;
                case 2:
                    bullet = Instantiate(bullets[2], bulletSpawnP.position, bulletSpawnP.rotation);  // yello
                    break;
                case 3:
                    bullet = Instantiate(bullets[3], bulletSpawnP.position, bulletSpawnP.rotation);  // white
                    break;
            }

            // Uses the spawn point's forward. The bullet spawns with the same rotation, so the two
            // directions agree.
            bullet.GetComponent<Rigidbody>().velocity = bulletSpawnP.transform.forward * bulletSpeed;

            // FindObjectOfType searches the scene on every shot.
            FindObjectOfType<AudioManager>().playBullet();

            // Bullets that targets have disabled on hit are still destroyed by this timer after 4
            // seconds.
            Destroy(bullet, bulletLife);
        }
    }
}
