/*
 * Weapons, Bullets, weaponBool and HUDcolour are parallel lists indexed by currentWeapon. Left
 * click spawns the matching bullet at bulletSpawnPos, sets its speed from the index and destroys
 * it after four seconds. E hides the current weapon, shrinks its HUD icon and advances to the next
 * index, wrapping to 0. AddWeapon appends a new colour to the lists as pickups are collected.
 * Shooting and switching are skipped while the pause menu reports the game as paused.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WeaponAndBullet : MonoBehaviour
{
    [Header("Weapons and Bullets")]

    [SerializeField]
    private List<GameObject> Weapons;
    [SerializeField]
    private List<GameObject> Bullets;
    /// <summary>
    /// Starts with the first weapon shown and the second hidden. It needs one entry per item in
    /// Weapons, because StartWeponActivate and ActivateWeapon index it by weapon.
    /// </summary>
    [SerializeField]
    private List<bool> weaponBool = new List<bool> { true, false };

    [Header("White and Orange Weapons")]

    [SerializeField]
    private GameObject orangeWeapon;
    [SerializeField]
    private GameObject orangeBullet;
    [SerializeField]
    private GameObject yellowWeapon;
    [SerializeField]
    private GameObject yellowBullet;
    [SerializeField]
    private GameObject whiteWeapon;
    [SerializeField]
    private GameObject whiteBullet;

    [Header("Pause Menu")]
    public PauseMenu pauseMenu;

    [SerializeField]
    private Transform weaponSpawnPos;
    [SerializeField]
    private Transform bulletSpawnPos;

    private int bulletLife = 4;

    private int blueBulletSpeed = 18;
    private int orangeBulletSpeed = 30;
    private int redBulletSpeed = 30;
    private int yellowBulletSpeed = 22;

    private int bulletSpeed;

    private int currentWeapon = 0;

    [Header("HUD")]
    public int hudCount;

    [SerializeField]
    private List<GameObject> HUDcolour = new List<GameObject>();

    /// <summary>
    /// HUD icon scales: 80 for weapons not in use, 100 for the selected one.
    /// </summary>
    private Vector3 standardSize = new Vector3(80f, 80f, 80f);
    private Vector3 newSize = new Vector3(100f, 100f, 100f);

    [SerializeField]
    private GameObject orangeHud;
    [SerializeField]
    private GameObject YellowHud;
    [SerializeField]
    private GameObject whiteHud;

    private void Start()
    {
        StartWeponActivate();
        Enlarge(HUDcolour[0]);
    }

    private void Update()
    {
        if (pauseMenu.gameIsPaused == false)
        {
            if (Input.GetMouseButtonDown(0))
            {
                GameObject bullet = Instantiate(Bullets[currentWeapon], bulletSpawnPos.position, bulletSpawnPos.rotation);

                // Speed follows the list index, not the prefab: 0 gives 18, 1 and 3 give 30, and 2
                // gives 22. An index above 3 matches no case and reuses the last speed set.
                switch (currentWeapon)
                {
                    case 0:
                        bulletSpeed = blueBulletSpeed;
                        break;

                    case 1:
                        bulletSpeed = redBulletSpeed;
                        break;

                    case 2:
                        bulletSpeed = yellowBulletSpeed;
                        break;

                    case 3:
                        bulletSpeed = orangeBulletSpeed;
                        break;
                }

                bullet.GetComponent<Rigidbody>().velocity = bulletSpawnPos.transform.forward * bulletSpeed;
                FindObjectOfType<AudioManager>().playBullet();

                // Every bullet is removed four seconds after it spawns, whether or not it hit
                // anything.
                Destroy(bullet, bulletLife);
            }

            if (Input.GetKeyDown(KeyCode.E))
            {
                ActivateWeapon();
            }
        }


    }

    private void ActivateWeapon()
    {
        weaponBool[currentWeapon] = false;                //Turns off stored bool
        Weapons[currentWeapon].SetActive(weaponBool[currentWeapon]);                //Hides the current weapon
        Reduce(HUDcolour[currentWeapon]);

        // Example with three weapons: index 2 becomes 3, which equals Count, so it wraps to 0.
        currentWeapon++;
        if (currentWeapon == Weapons.Count)         //If the current weapon count is equal to the array then reset to 0
        {
            currentWeapon = 0;
        }

        weaponBool[currentWeapon] = true;           
        Weapons[currentWeapon].SetActive(weaponBool[currentWeapon]);
        Enlarge(HUDcolour[currentWeapon]);

        Debug.Log("Current Weapon: " + currentWeapon);
    }

    private void StartWeponActivate()
    {
        for (int i = 0; i < Weapons.Count; i++)
        {
            Weapons[i].SetActive(weaponBool[i]);
        }

        // Needs at least two HUD entries assigned in the Inspector; icons for later weapons are
        // switched on by AddWeapon.
        HUDcolour[0].SetActive(true);
        HUDcolour[1].SetActive(true);
    }

    public void AddWeapon(string colour)
    {
        //Add weapon, bullet and HUD prefabs to lists
        if (colour == "O")
        {
            Weapons.Add(orangeWeapon);
            Bullets.Add(orangeBullet);
            HUDcolour.Add(orangeHud);
            // IndexOf returns the first matching entry, which is the one just added unless that
            // HUD object was already in the list.
            HUDcolour[HUDcolour.IndexOf(orangeHud)].SetActive(true);
        }

        else if (colour == "Y")
        {
            Weapons.Add(yellowWeapon);
            Bullets.Add(yellowBullet);
            HUDcolour.Add(YellowHud);
            HUDcolour[HUDcolour.IndexOf(YellowHud)].SetActive(true);
        }

        else if (colour == "W")
        {
            Weapons.Add(whiteWeapon);
            Bullets.Add(whiteBullet);
            HUDcolour.Add(whiteHud);
            HUDcolour[HUDcolour.IndexOf(whiteHud)].SetActive(true);
        }

        weaponBool.Add(false);                      //Sets the weapon bool to false
    }

    private void Enlarge(GameObject toEnlarge)
    {
        toEnlarge.transform.localScale = newSize;
    }

    private void Reduce(GameObject toReduce)
    {
        toReduce.transform.localScale = standardSize;
    }
}
