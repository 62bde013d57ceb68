using UnityEngine;

/// <summary>
/// Grants the white colour the first time the player's CharacterController walks into the power-up.
/// </summary>
public class whitePowerupCol1 : MonoBehaviour
{
    Switch_Colour switch_colour;

    [SerializeField]
    private GameObject gun;

    bool powerUpOneCollected;

    public AudioSource audioSource;

    private void Start()
    {
        switch_colour = gun.GetComponent<Switch_Colour>();
    }

    /// <summary>
    /// A CharacterController does not raise OnCollisionEnter, so the pickup is detected through
    /// this callback.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)            //using a control collission allows for better use witht this player controller
    {

        if (hit.collider.gameObject.tag == "WhitePowerUp" && powerUpOneCollected == false)
        {
            // The flag is set before anything else because the hit can repeat on later frames
            // before the delayed Destroy runs.
            powerUpOneCollected = true;
            audioSource.Play();
            switch_colour.whiteEnabled = true;                //turns on for the gun to shoot and the player to know they have it
            Destroy(hit.gameObject, 0.01f);                          //destroys the power up after a short delay
        }
    }
}
