using UnityEngine;

// Runs before PauseMenu, so the Escape that resumes is not read here as a new pause.
[DefaultExecutionOrder(-1)]
public class PauseGame : MonoBehaviour
{
    public GameObject pauseMenu;
    // Update is called once per frame
    void Update()
    {
        // Only opens the menu when not already paused; PauseMenu handles Escape to resume.
        if(Input.GetKeyDown(KeyCode.Escape) && !pauseMenu.GetComponent<PauseMenu>().gameIsPaused)
        {
            pauseMenu.SetActive(true);
            pauseMenu.GetComponent<PauseMenu>().Pause();
        }
    }
}
