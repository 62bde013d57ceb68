/*
 * Level-select buttons: each one starts the menu fade, hides and locks the cursor, waits two
 * seconds and then loads a scene by build index. The indices run from 1 for the tutorial to 5 for
 * the end scene. LevelBack returns to the main menu by swapping which UI object is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelMenu : MonoBehaviour
{
    public GameObject mainMenuUI;
    public FadeMainMenu mainMenuFade;

    private void Start()
    {
        Cursor.visible = true;
    }

    public void TutorialLevel()
    {
        mainMenuFade.fadeIn = true;
        StartCoroutine(LoadLevels(1));
    }

    public void Level1()
    {
        mainMenuFade.fadeIn = true;
        StartCoroutine(LoadLevels(2));
    }

    public void Level2()
    {
        mainMenuFade.fadeIn = true;
        StartCoroutine(LoadLevels(3));

    }

    public void Level3()
    {
        mainMenuFade.fadeIn = true;
        StartCoroutine(LoadLevels(4));
    }

    public void GameEnd()
    {
        mainMenuFade.fadeIn = true;
        StartCoroutine(LoadLevels(5));
    }

    public void LevelBack()
    {
        mainMenuUI.SetActive(true);
        gameObject.SetActive(false);
    }

    private IEnumerator LoadLevels(int level)
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;

        // Gives the fade two seconds before the load starts.
        yield return new WaitForSeconds(2f);

        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(level);

        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }
}
