/*
 * One second after the scene starts, sets the animator's "Roll" bool; releasing Escape at any time
 * loads the scene at build index 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditScene : MonoBehaviour
{
    public Animator animator;

    void Start()
    {
        StartCoroutine(PlayCredits());
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            SceneManager.LoadScene(0);
        }
    }

    IEnumerator PlayCredits()
    {
        yield return new WaitForSeconds(1f);
        Play();
    }

    void Play(){
        animator.SetBool("Roll", true);
    }
}
