/*
 * Pause freezes time with timeScale 0 and shows the cursor. Resume, Restart and MainMenu set
 * timeScale back to 1 and clear gameIsPaused, because timeScale is global and would stay at 0
 * after a scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public bool gameIsPaused = false;

    public GameObject settingsMenuUI;

    void Update()
    {
        // Update runs only while this menu object is active, so Escape resumes only from this
        // menu.
        if(Input.GetKeyDown(KeyCode.Escape) && gameIsPaused)
        {
            settingsMenuUI.SetActive(false);
            Resume();
        }
    }

    public void Resume()
    {
        Cursor.visible = false;
        gameObject.SetActive(false);
        Time.timeScale = 1f;
        gameIsPaused = false;
    }

    public void Pause()
    {
        Cursor.visible = true;
        Debug.Log("Paused");
        gameObject.SetActive(true);

        Time.timeScale = 0f;
        gameIsPaused = true;
    }

    public void Restart()
    {
        Time.timeScale = 1f;
        gameIsPaused = false;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void MainMenu()
    {
        Time.timeScale = 1f;
        gameIsPaused = false;
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Hides the menu without resuming, so gameIsPaused stays true and time stays frozen while the
    /// settings panel is shown.
    /// </summary>
    public void Settings()
    {
        settingsMenuUI.SetActive(true);
        gameObject.SetActive(false);
    }

}
