/*
 * Runs four scripted tutorial events, each started by a public Collision method that plays a sound
 * and starts a coroutine that eases an object toward a target over five seconds. WT1_Tutorial
 * calls CollisionThree and YT1_Tutorial calls CollisionFour when the matching bullet hits them.
 * CollisionOne and CollisionFour turn a door toward a fixed rotation and are guarded by flags, so
 * each runs at most once. CollisionTwo and CollisionThree pick a direction from where their
 * objects sit now, so repeated calls swing them back and forth between start and end markers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialCollicionScript : MonoBehaviour
{
    [Header("First Collision")]

    public GameObject instantiateOne;                                   //first thing pushed               
    public GameObject instantiateOneSplat;
    public Transform newRotation;
    public AudioSource openingDoor;                                     //audio to play when opening door

    bool usedOne;                                                       //can only do it once

    [Header("Second Collision")]

    public GameObject instantiateBlock1;                               //pushes both blocks in pairs
    public GameObject block1Start;
    public GameObject block1End;
    public GameObject instantiateBlock2;
    public GameObject block2Start;
    public GameObject block2End;
    public AudioSource movingblocks;
    public CameraShake cameraShake;                                    //camera shake on this to indicate something is happening
    public float shakeMagnitude;
    public float shakeDuration;

    [Header("Third Collision")]
    public GameObject instantiateThree;                              //chest moving and gate
    public GameObject instantiateThreeStart;
    public GameObject instantiateThreeEnd;
    public GameObject instantiateThreeGate;
    public AudioSource chestAudio;

    [Header("Fourth Collision")]
    public GameObject instantiateFour;                               //second movement object  (yellow)
    public GameObject instantiateFourSplat;
    public Transform newRotationYellow;
    public AudioSource openingDoorYellow;                            //opening door sound

    bool usedFour;                                                   //can only be done once


    public void CollisionOne()                                     //method to lerp door
    {
        if (usedOne == false)
        {
            // Set before anything else, so a second hit, even during the 1.15 second wait, is
            // ignored.
            usedOne = true;
            instantiateOneSplat.SetActive(true);
            openingDoor.Play();                                   //once

            StartCoroutine(LerpBlue());
        }

    }

    IEnumerator LerpBlue()
    {
        // The 1.15 second delay holds the rotation back after the sound and splat have started.
        yield return new WaitForSeconds(1.15f);                // method to make the doors open
        var startTime = Time.time;
        while (Time.time < startTime + 5)
        {
            // Lerping with a small t each frame moves a fixed share of the remaining angle, so the
            // door eases out: at 60 frames per second t is about 0.023, and after the five second
            // loop roughly 0.1 percent of the original gap remains.
            instantiateOne.transform.rotation = Quaternion.Lerp(instantiateOne.transform.rotation, newRotation.rotation, 1.4f * Time.deltaTime);
            yield return null;

        }
    }

    public void CollisionTwo()                                    // the moving blocks + room 1
    {
        movingblocks.Play();                                       //audio
        // Sound and shake run on every call, even when the blocks sit between markers and
        // LerpBlocks moves nothing.
        StartCoroutine(cameraShake.Shake(shakeDuration, shakeMagnitude));
        StartCoroutine(LerpBlocks());
    }

    IEnumerator LerpBlocks()                                       //translate blocks open and closed by calculating the distance between them
    {
        // Direction comes from block 1 alone, checked before the wait: within 0.1 of its start,
        // both blocks go to their ends; within 0.1 of its end, both go back; anywhere else, such
        // as mid-move from an earlier call, neither branch runs.
        if (Vector3.Distance(instantiateBlock1.transform.position, block1Start.transform.position) < 0.1f)
        {
            yield return new WaitForSeconds(1.15f);

            var startTime = Time.time;                                  //lerps and translates
            while (Time.time < startTime + 5)
            {
                // Same easing as the doors. At 60 frames per second about 0.1 percent of the gap
                // is left after five seconds, which puts a block inside the 0.1 tolerance for the
                // next call when its start and end are under about 100 units apart.
                instantiateBlock1.transform.position = Vector3.Lerp(instantiateBlock1.transform.position, block1End.transform.position, 1.4f * Time.deltaTime);
                instantiateBlock2.transform.position = Vector3.Lerp(instantiateBlock2.transform.position, block2End.transform.position, 1.4f * Time.deltaTime);
                yield return null;
            }
        }
        else if (Vector3.Distance(instantiateBlock1.transform.position, block1End.transform.position) < 0.1f)
        {
            yield return new WaitForSeconds(1.15f);

            var startTime = Time.time;
            while (Time.time < startTime + 5)                                    //lerps and translates
            {
                instantiateBlock1.transform.position = Vector3.Lerp(instantiateBlock1.transform.position, block1Start.transform.position, 1.4f * Time.deltaTime);
                instantiateBlock2.transform.position = Vector3.Lerp(instantiateBlock2.transform.position, block2Start.transform.position, 1.4f * Time.deltaTime);
                yield return null;
            }
        }

    }

    public void CollisionThree()                                   //chest open and close
    {
        // The gate flips on every call, whether or not the chest moves.
        instantiateThreeGate.SetActive(!instantiateThreeGate.activeSelf);          //toggles the gate
        chestAudio.Play();
        StartCoroutine(LerpChest());
    }

    IEnumerator LerpChest()                                           //translates chest open and close
    {

        // Unlike LerpBlocks there is no opening wait, and the faster rate of 1.7 leaves about 0.02
        // percent of the gap after five seconds at 60 frames per second.
        if (Vector3.Distance(instantiateThree.transform.position, instantiateThreeStart.transform.position) < 0.1f)
        {
            var startTime = Time.time;
            while (Time.time < startTime + 5)
            {
                instantiateThree.transform.position = Vector3.Lerp(instantiateThree.transform.position, instantiateThreeEnd.transform.position, 1.7f * Time.deltaTime);
                yield return null;
            }
        }
        else if (Vector3.Distance(instantiateThree.transform.position, instantiateThreeEnd.transform.position) < 0.1f)
        {
            var startTime = Time.time;
            while (Time.time < startTime + 5)
            {
                instantiateThree.transform.position = Vector3.Lerp(instantiateThree.transform.position, instantiateThreeStart.transform.position, 1.7f * Time.deltaTime);
                yield return null;
            }
        }

    }

    public void CollisionFour()
    {
        // Works like CollisionOne but has its own flag, so the yellow and blue doors open
        // independently.
        if (usedFour == false)
        {
            usedFour = true;
            instantiateFourSplat.SetActive(true);
            openingDoorYellow.Play();

            StartCoroutine(LerpYellow());
        }

    }

    IEnumerator LerpYellow()
    {
        yield return new WaitForSeconds(1.15f);
        var startTime = Time.time;
        while (Time.time < startTime + 5)
        {
            // Same easing as LerpBlue, aimed at newRotationYellow.
            instantiateFour.transform.rotation = Quaternion.Lerp(instantiateFour.transform.rotation, newRotationYellow.rotation, 1.4f * Time.deltaTime);
            yield return null;

        }
    }



}
