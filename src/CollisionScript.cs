/*
 * Public methods, called by other components when targets are hit, toggle forcefields with their
 * sounds, show splats, shake the camera, slide objects and set flags on plate and block scripts.
 * Private bools make the yellow and blue hits act only once. The forcefield toggles and the red
 * hit repeat on every call. The orange door keeps a handle to its re-show coroutine so a later hit
 * can restart the timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollisionScript : MonoBehaviour
{
    [Header("Target 1")]
    public GameObject    Target2FF;
    public GameObject    Target3FF;
    public ForcefieldSound Target2FFSound;
    public ForcefieldSound Target3FFSound;

    [Header("Target 2")]
    public GameObject Target3Surround;
    public GameObject Target1FF;
    public ForcefieldSound Target3SurroundSound;
    public ForcefieldSound Target1FFSound;

    [Header("Target 3")]
    public GameObject Target4FF;
    public ForcefieldSound Target4FFSound;

    [Header("First Collision Yellow Target")]
    public GameObject instantiateOne;
    public GameObject instantiateOneSplat;
    public GameObject instantiateOneLocation;
    public CameraShake cameraShake;
    public float shakeMagnitude;
    public float shakeDuration;
    public AudioSource stairs;
    private bool usedOne = false;

    [Header("Second Collision Blue Target")]
    public MoveBouncePlateL1 instantiateTwo;
    public GameObject instantiateTwoSplat;
    public Animator bouncePlate;
    private bool used = false;
    public AudioSource audio2;

    [Header("Third Collision Red Target")]
    public GameObject instantiateThree;
    public GameObject instantiateThreeSplat;
    public GameObject nextTargetForcefield;
    public ForcefieldSound nextTargetForcefieldSound;
    public L1MoveBlocks blocks;

    [Header("Fourth Collision Orange")]
    [SerializeField]
    private GameObject instantiateFour;
    public AudioSource glassDoorAudio;
    private Coroutine orangeDelay;

    public void Target1Collision()
    {
        // Each call flips the current active state instead of setting it, so a second hit restores
        // both forcefields.
        Target2FF.SetActive(!Target2FF.activeSelf);
        Target2FFSound.PlaySound();
        Target3FF.SetActive(!Target3FF.activeSelf);
        Target3FFSound.PlaySound();
    }

    public void Target2Collision()
    {
        Target3Surround.SetActive(!Target3Surround.activeSelf);
        Target3SurroundSound.PlaySound();
        Target1FF.SetActive(!Target1FF.activeSelf);
        Target1FFSound.PlaySound();
    }

    public void Target3Collision()
    {
        Target4FF.SetActive(!Target4FF.activeSelf);
        Target4FFSound.PlaySound();
    }

    public void CollisionOne()
    {
        // The flag is set before anything else, so the splat, audio, shake and slide start only on
        // the first hit.
        if (usedOne == false)
        {
            usedOne = true;
            instantiateOneSplat.SetActive(true);
            stairs.Play();

            StartCoroutine(cameraShake.Shake(shakeDuration, shakeMagnitude));
            StartCoroutine(LerpYellow());            
        }
    }

    private IEnumerator LerpYellow()
    {
        float startTime = Time.time;

        while (Time.time < startTime + 5f)
        {
            // Each frame covers 1.4*deltaTime of the remaining gap, about 2.3% at 60 fps. After
            // the 5-second loop roughly 0.1% of the distance is left, and the object stays there.
            instantiateOne.transform.position = Vector3.Lerp(instantiateOne.transform.position, instantiateOneLocation.transform.position, 1.4f*Time.deltaTime);
            yield return null;
        }
    }

    public void CollisionTwo()
    {
        if (used == false)
        {
            audio2.Play();
            used = true;
            instantiateTwoSplat.SetActive(true);
            // Only raises the flag; the plate script does the movement.
            instantiateTwo.movePlate = true;
        }
    }

    public void CollisionThree()
    {
        // There is no guard, so every call shows the splat again and replays the sound. The
        // forcefield is switched off, not toggled.
        instantiateThreeSplat.SetActive(true);
        blocks.move = true;
        nextTargetForcefield.SetActive(false);
        nextTargetForcefieldSound.PlaySound();
    }

    /// <summary>
    /// Hides the glass door and shows it again after the given number of seconds; a new hit starts
    /// the wait again.
    /// </summary>
    public void CollisionFour(float time)
    {
        instantiateFour.SetActive(false);
        glassDoorAudio.Play();
        // Stopping the pending coroutine keeps the previous timer from showing the door before the
        // newest delay has run out.
        if (orangeDelay != null)
        {
            StopCoroutine(orangeDelay);
        }
        orangeDelay = StartCoroutine(OrangeTarget(time));
    }

    public void CollisionFourStay()
    {
        glassDoorAudio.Play();
        // Keeps the door hidden while contact lasts; Play restarts the clip on each call.
        instantiateFour.SetActive(false);
    }

    public void CollisionFourExit()
    {
        glassDoorAudio.Play();
        // Shows the door at once. A pending OrangeTarget coroutine is not stopped here and will
        // later set the door active again.
        instantiateFour.SetActive(true);
    }

    private IEnumerator OrangeTarget(float delay)
    {
        yield return new WaitForSeconds(delay);

        instantiateFour.SetActive(true);
    }
}
