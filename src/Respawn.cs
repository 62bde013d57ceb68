using UnityEngine;

/// <summary>
/// Kill zone that fades the screen to black, then moves the player back to the checkpoint after one
/// second.
/// </summary>
public class Respawn : MonoBehaviour
{
    [SerializeField]
    private Transform player;
    [SerializeField]
    private Transform respawnPoint;

    public AudioSource audioSource;

    public CanvasGroup fadePanel;                   //used for fade screen
    public bool fadeIn;                             //fade screen in non transparent
    bool fadeOut;                                   //bool fade screen to transparent
    public PlayerMoveFPS playerController;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerController.isDead = true;
            audioSource.Play();
            fadeIn = true;
            // The one-second delay matches the fade-in at one alpha per second, so the teleport
            // happens once the screen is fully black.
            Invoke("respawn", 1);
        }
    }

    void Start()
    {
        // The scene opens black and fades to clear over about one second.
        fadePanel.alpha = 1f;
        fadeOut = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (fadeIn)                               //bool and fade screen in non transparent
        {
            // Both fades can be active together; if so they cancel out for that frame.
            fadePanel.alpha += 1f * Time.deltaTime;
            if (fadePanel.alpha >= 1)
            {
                fadeIn = false;
            }
        }

        if (fadeOut)                             //bool and fade screen to transparent
        {
            fadePanel.alpha -= 1f * Time.deltaTime;
            if (fadePanel.alpha <= 0)
            {
                fadeOut = false;
            }
        }
    }

    void respawn()                              //respawn player at respawn point transform
    {
        fadeOut = true;
        // A teleport through the transform alone is not seen by physics until it syncs, so
        // SyncTransforms stops the next physics step from using the old position.
        player.transform.position = respawnPoint.transform.position;
        Physics.SyncTransforms();  
        playerController.isDead = false;
        playerController.animator.enabled = true;


    }
}
