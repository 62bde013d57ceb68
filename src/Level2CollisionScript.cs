/*
 * Each public Target method is called from elsewhere when a target is hit. These methods play
 * audio, show splats, toggle forcefield rotation or beams, hide forcefields briefly, or start
 * coroutines that slide platforms and stairs. Every platform coroutine first checks which end the
 * platform rests at, within 0.1 units. It then lerps the platform toward the other end for two
 * seconds at the shared speed, so repeated hits shuttle it back and forth. Methods guarded by a
 * first-time bool act once; the others act on every call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level2CollisionScript : MonoBehaviour
{
    [Header("Target 1")]
    public AudioSource platformAudio;

    [Header("Target 2")]
    public GameObject splat2;

    [Header("Target 3")]
    public GameObject platform1;
    public GameObject platform2;
    public Transform platform1Start;
    public Transform platform1End;
    public Transform platform2Start;
    public Transform platform2End;

    [Header("Target 4")]
    public GameObject splat4;

    [Header("Target 5")]
    public GameObject T5platform;
    public Transform T5platformStart;
    public Transform T5platformEnd;

    [Header("Target 8")]
    public GameObject T8platform;
    public Transform T8platformStart;
    public Transform T8platformEnd;
    public AudioSource LiftAudio;

    [Header("Target 6")]
    public ForcefieldRotate2L2 forcefield2;

    [Header("Target 7")]
    public ForcefieldRotateL2 mainForcefield;

    [Header("Target 8")]
    public GameObject splat8;
    public Animator animator;

    [Header("Target 9")]
    public GameObject beam1;
    public GameObject beam2;

    [Header("Target 10")]
    public GameObject forcefield10;

    [Header("Target 11")]
    public GameObject forcefield11;

    [Header("Target 12")]
    public GameObject forcefield12;

    [Header("Target 13")]
    public GameObject T13platform;
    public Transform T13platformStart;
    public Transform T13platformEnd;
    public AudioSource T13audio;

    [Header("Target 16")]
    public GameObject splat16;
    public GameObject toRemove16;

    [Header("Target 17")]
    public GameObject splat17;
    public GameObject toRemove17;
    public AudioSource T17Audio;
    /// <summary>
    /// Cleared by the first TargetSeventeen call, so its sound, splat and removal happen once.
    /// </summary>
    private bool T17First = true;

    [Header("Target 17.5")]
    public GameObject stairs;
    public Transform endPoint;
    public AudioSource T175Audio;
    private bool first = true;
    /// <summary>
    /// Lerp rate shared by every platform and the stair slide. Each frame the object covers
    /// speed*deltaTime of its remaining gap, which is 5% at 60 fps.
    /// </summary>
    private float speed = 3f;

    [Header("Target 18")]
    public GameObject T18FF;
    public GameObject splat185;
    public AudioSource T18FFSound;
    private bool T18First = true;

    [Header("EighteenFive")]
    public GameObject splat18;
    public Animator animator18;

    public void TargetOne()
    {
        platformAudio.Play();
    }

    public void TargetTwo()
    {
        splat2.SetActive(true);
    }

    public void TargetThree()
    {
        StartCoroutine(LerpPlatforms());
    }

    private IEnumerator LerpPlatforms()
    {
        float startTime;

        // Only platform1's position decides the direction; platform2 is moved alongside but never
        // checked. If platform1 is between its ends, neither branch matches and the call does
        // nothing, so hits during a slide are ignored.
        if (Vector3.Distance(platform1Start.position, platform1.transform.position) < 0.1f)
        {
            startTime = Time.time;
            
            while (Time.time < startTime + 2f)
            {
                // Over two seconds at speed 3 the gap shrinks to about e^-6, roughly 0.25%. On a
                // 10-unit track about 0.025 units remain, inside the 0.1 tolerance, so the next
                // hit finds the platform at its end and sends it back.
                platform1.transform.position = Vector3.Lerp(platform1.transform.position, platform1End.position, speed * Time.deltaTime);
                platform2.transform.position = Vector3.Lerp(platform2.transform.position, platform2End.position, speed * Time.deltaTime);

                yield return null;
            }
        }

        else if (Vector3.Distance(platform1End.position, platform1.transform.position) < 0.1f)
        {
            startTime = Time.time;

            while (Time.time < startTime + 2f)
            {
                platform1.transform.position = Vector3.Lerp(platform1.transform.position, platform1Start.position, speed * Time.deltaTime);
                platform2.transform.position = Vector3.Lerp(platform2.transform.position, platform2Start.position, speed * Time.deltaTime);

                yield return null;
            }
        }
    }

    public void TargetFour()
    {
        splat4.SetActive(true);
    }

    public void TargetFive()
    {
        StartCoroutine(LerpPlatformT5());
    }

    private IEnumerator LerpPlatformT5()
    {
        float startTime;

        // Uses the same end detection as LerpPlatforms for a single platform; a call made while
        // the platform is between its ends does nothing.
        if (Vector3.Distance(T5platform.transform.position, T5platformStart.transform.position) < 0.1f)
        {
            startTime = Time.time;

            while (Time.time < startTime + 2f)
            {
                T5platform.transform.position = Vector3.Lerp(T5platform.transform.position, T5platformEnd.position, speed * Time.deltaTime);
                
                yield return null;
            }
        }

        else if (Vector3.Distance(T5platform.transform.position, T5platformEnd.transform.position) < 0.1f)
        {
            startTime = Time.time;

            while (Time.time < startTime + 2f)
            {
                T5platform.transform.position = Vector3.Lerp(T5platform.transform.position, T5platformStart.position, speed * Time.deltaTime);

                yield return null;
            }
        }
    }

    public void TargetEight()
    {
        LiftAudio.Play();
        // The lift audio plays even when the coroutine finds the platform between its ends and
        // leaves it where it is.
        StartCoroutine(LerpPlatformT8());
    }

    private IEnumerator LerpPlatformT8()
    {
        float startTime;

        if (Vector3.Distance(T8platform.transform.position, T8platformStart.transform.position) < 0.1f)
        {
            startTime = Time.time;

            while (Time.time < startTime + 2f)
            {
                T8platform.transform.position = Vector3.Lerp(T8platform.transform.position, T8platformEnd.position, speed * Time.deltaTime);

                yield return null;
            }
        }

        else if (Vector3.Distance(T8platform.transform.position, T8platformEnd.transform.position) < 0.1f)
        {
            startTime = Time.time;

            while (Time.time < startTime + 2f)
            {
                T8platform.transform.position = Vector3.Lerp(T8platform.transform.position, T8platformStart.position, speed * Time.deltaTime);

                yield return null;
            }
        }
    }

    public void TargetSix()
    {
        // Flips the flag, so an even number of hits leaves rotation as it was.
        forcefield2.canRotate = !forcefield2.canRotate;
    }

    public void TargetSeven()
    {
        mainForcefield.canRotate = !mainForcefield.canRotate;
        // Flips both flags together, so forcefield2's flag is flipped by either TargetSix or
        // TargetSeven.
        forcefield2.canRotate = !forcefield2.canRotate;
    }

    public void TargetEight4()
    {
        splat8.SetActive(true);
        animator.SetTrigger("Fall");
    }

    public void TargetNine()
    {
        // beam2 is set from beam1's state rather than its own, so after any call the two beams
        // match.
        if (beam1.activeSelf == true)
        {
            beam1.SetActive(false);
            beam2.SetActive(false);
        }

        else
        {
            beam1.SetActive(true);
            beam2.SetActive(true);
        }
    }

    public void TargetTen()
    {
        forcefield10.SetActive(false);

        // Each hit starts its own two-second timer and none is cancelled. After several quick
        // hits, the field comes back two seconds after the first one.
        StartCoroutine(EnableForcefieldOrange(forcefield10));
    }

    public void TargetEleven()
    {
        forcefield11.SetActive(false);

        StartCoroutine(EnableForcefieldOrange(forcefield11));
    }

    public void TargetTwelve()
    {
        forcefield12.SetActive(false);

        StartCoroutine(EnableForcefieldOrange(forcefield12));
    }

    /// <summary>
    /// Turns the forcefield back on after two seconds.
    /// </summary>
    private IEnumerator EnableForcefieldOrange(GameObject toEnable)
    {
        yield return new WaitForSeconds(2f);

        toEnable.SetActive(true);
    }

    public void TargetThirteen()
    {
        T13audio.Play();
        StartCoroutine(LerpPlatform13());
    }

    private IEnumerator LerpPlatform13()
    {
        float startTime;

        if (Vector3.Distance(T13platform.transform.position, T13platformStart.transform.position) < 0.1f)
        {
            startTime = Time.time;

            while (Time.time < startTime + 2f)
            {
                T13platform.transform.position = Vector3.Lerp(T13platform.transform.position, T13platformEnd.position, speed * Time.deltaTime);

                yield return null;
            }
        }

        else if (Vector3.Distance(T13platform.transform.position, T13platformEnd.transform.position) < 0.1f)
        {
            startTime = Time.time;

            while (Time.time < startTime + 2f)
            {
                T13platform.transform.position = Vector3.Lerp(T13platform.transform.position, T13platformStart.position, speed * Time.deltaTime);

                yield return null;
            }
        }
    }

    public void TargetSixteen()
    {
        splat16.SetActive(true);
        // There is no guard; repeated calls set the same states again.
        toRemove16.SetActive(false);    
    }

    public void TargetSeventeen()
    {
        if (T17First == true)
        {
            T17Audio.Play();
            splat17.SetActive(true);
            toRemove17.SetActive(false);
            T17First = false;
        }
    }

    public void TargetSeventeen5()
    {
        if (first == true)
        {
            // Cleared before the coroutine starts, so only the first call slides the stairs.
            first = !first;

            StartCoroutine(StairSlide());
        }
    }

    private IEnumerator StairSlide()
    {
        T175Audio.Play();
        float startTime = Time.time;

        while (Time.time < startTime + 5f)
        {
            // Five seconds at speed 3 leaves about e^-15 of the gap, which is effectively the end
            // point.
            stairs.transform.position = Vector3.Lerp(stairs.transform.position, endPoint.position, speed * Time.deltaTime);

            yield return null;
        }
    }

    public void TargetEighteen()
    {
        if (T18First == true)
        {
            // The flag is cleared first, so the sound, forcefield removal and splat happen once.
            T18First = false;

            T18FFSound.Play();
            T18FF.SetActive(false);
            splat185.SetActive(true);
        }
    }

    public void TargetEighteenFive()
    {
        splat18.SetActive(true);
        // The "Fall" string must match a trigger parameter in animator18's controller.
        animator18.SetTrigger("Fall");
    }
}
