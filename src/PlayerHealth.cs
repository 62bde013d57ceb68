/*
 * Tracks three hit points shown as three HUD objects. Each EnemyBullet collision plays a hit
 * sound, disables the bullet and costs one point. Reaching zero marks the player controller dead,
 * fades the panel in and, one second later, respawns the player at respawnPoint with full health
 * while fading back out. Start begins with the panel fully opaque and fades it out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerHealth : MonoBehaviour
{
    public GameObject health1;
    public GameObject health2;
    public GameObject health3;

    int health = 3;

    [SerializeField]
    private Transform player;

    [SerializeField]
    private Transform respawnPoint;

    public AudioSource audioSource; 
    public AudioSource hit;

    public CanvasGroup fadePanel;
    public bool fadeIn;
    bool fadeOut;

    public PlayerMoveFPS playerController;

    void OnCollisionEnter(Collision collision) 
    {
        if(collision.transform.tag == "EnemyBullet")
        {
            hit.Play();
            collision.gameObject.SetActive(false);
            health -= 1;
            // Icons go from health3 down. 3 to 2 hides health3, 2 to 1 hides health2, and 1 to 0
            // hides health1 and kills.
            switch (health)
            {
                case 0:
                    health1.SetActive(false);
                    Killed();
                    break;
                case 1:
                    health2.SetActive(false);
                    break;
                case 2:
                    health3.SetActive(false);
                    break;
                default:
                    break;
            }
        }
    }

    void Killed()
    {
        playerController.isDead = true;

        audioSource.Play();
        
        fadeIn = true;
        
        // respawn is invoked by name, so renaming that method breaks the respawn.
        Invoke("respawn", 1f);
    }

    void Start()
    {
        fadePanel.alpha = 1;
        fadeOut = true;
    }

    void Update()
    {
        if(fadeIn == true)
        {
            // Alpha changes by 1 per second, so a full fade takes about one second, the same as
            // the respawn delay.
            fadePanel.alpha += 1 * Time.deltaTime;
            
            if(fadePanel.alpha >= 1)
            {
                fadeIn = false;
            }
        }

        if(fadeOut == true)
        {
            fadePanel.alpha -= 1 * Time.deltaTime;
            
            if(fadePanel.alpha <= 0)
            {
                fadeOut = false;
            }
        }
    }

    void respawn()
    {
        fadeOut = true;
        player.transform.position = respawnPoint.transform.position;
        // Pushes the teleported transform to physics at once, so collision and CharacterController
        // queries see the new position immediately.
        Physics.SyncTransforms();

        playerController.isDead = false;
        // PlayerMoveFPS disables the animator while isDead is true, so it is re-enabled here.
        playerController.animator.enabled = true;

        health = 3;

        health1.SetActive(true);
        health2.SetActive(true);
        health3.SetActive(true);
    }
}
