/*
 * Main menu buttons: Start shows the cursor and runs SettingsMenu.Construct. PlayGame fades out,
 * locks the cursor and after two seconds loads build index 1. Levels and Settings swap the main
 * panel for another panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Main_Menu : MonoBehaviour
{
    public GameObject mainMenuUI;
    public GameObject settingsUI;
    public GameObject levelsUI;
    public SettingsMenu settingsMenu;
    public FadeMainMenu mainMenuFade;

    private void Start()
    {
        Cursor.visible = true;
        settingsMenu.Construct();
    }

    public void PlayGame()
    {
        mainMenuFade.fadeIn = true;

        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;

        StartCoroutine(PlayGameIn());
    }

    private IEnumerator PlayGameIn()
    {
        yield return new WaitForSeconds(2f);

        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(1);

        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }

    public void Levels()
    {
        mainMenuUI.SetActive(false);
        levelsUI.SetActive(true);
    }

    public void Settings()
    {
        mainMenuUI.SetActive(false);
        settingsUI.SetActive(true);
    }

    public void ExitGame()
    {
        Debug.Log("Exit");
        // Application.Quit has no effect in the Unity Editor, so there the log line is the only
        // sign the button fired.
        Application.Quit();
    }

}
