using UnityEngine;

/// <summary>
/// Cycles the visible gun model and the index that Shoot uses to pick a bullet.
/// </summary>
public class Switch_Colour : MonoBehaviour
{
    [SerializeField]    // so i can keep my code private and not edit whats not special within te function
    private GameObject blue;

    [SerializeField]    // so i can keep my code private and not edit whats not special within te function
    private GameObject red;

    [SerializeField]    // so i can keep my code private and not edit whats not special within te function
    private GameObject yellow;

    [SerializeField]
    private GameObject white;

    public int currentWeapon;

    public bool whiteEnabled;

    void Start()
    {
        // Red is left as set in the scene; only the other three are hidden at start.
        blue.SetActive(false);
        yellow.SetActive(false);
        white.SetActive(false);

        currentWeapon = 0;

        // White is locked at start, so cycling covers only red, blue and yellow until something
        // sets whiteEnabled.
        whiteEnabled = false;
    }

    void Update()
    {
        if(Input.GetButtonDown("Switch"))
        {
            currentWeapon++;                    //check pos of current weapon

            // With white unlocked the index runs 0-3, otherwise 0-2; e.g. from 2 it goes to 3 or
            // wraps to 0.
            if(whiteEnabled)
            {
                if(currentWeapon > 3)
                {
                    currentWeapon = 0;
                }
            }else{
                if(currentWeapon > 2)
                {
                    currentWeapon = 0;
                }
            }

            // Exactly one of the four models is active after each switch.
            switch(currentWeapon)
            {
                case 0:     // red
                    blue.SetActive(false);
                    red.SetActive(true);
                    yellow.SetActive(false);
                    white.SetActive(false);
                    break;
                case 1:     // blue
                    blue.SetActive(true);
                    red.SetActive(false);
                    yellow.SetActive(false);
                    white.SetActive(false);
                    break;
                case 2:     // yellow
                    blue.SetActive(false);
                    red.SetActive(false);
                    yellow.SetActive(true);
                    white.SetActive(false);
                    break;
                case 3:     // white
                    blue.SetActive(false);
                    red.SetActive(false);
                    yellow.SetActive(false);
                    white.SetActive(true);
                    break;
            }
        }
    }
}
