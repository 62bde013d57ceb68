/*
 * While fadeIn is set, raises the panel's alpha by 1.5 per second, about two thirds of a second
 * from 0 to full. At full it clears the flag and shows the loading panel 0.1 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeMainMenu : MonoBehaviour
{
    public bool fadeIn;
    public CanvasGroup fadePanel;
    public GameObject loadingPanel;


    void Update()
    {
        if(fadeIn == true)
        {
            fadePanel.alpha += 1.5f * Time.deltaTime;

            if(fadePanel.alpha >= 1f)
            {
                fadeIn = false;
                    // Invoke finds the method by its name string, so renaming Image would break
                    // this call.
                    Invoke("Image", 0.1f);
            }
        }
    }

    void Image()
    {
        loadingPanel.SetActive(true);
    }
}
