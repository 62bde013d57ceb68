/*
 * Shows a counter digit on a target. Children 2 to 6 are five number panels, and only the one at
 * currentNumber is active; children 0 and 1 are extra panels. Each hit by an object not tagged
 * Player or OrangeBullet plays the sound, advances the count (wrapping after the fifth panel) and
 * sets correct when the count equals correctNumber. Correct() ends the puzzle by showing the
 * second extra panel and hiding every number. After that, hits only disable the object.
 */
using System.Collections.Generic;
using UnityEngine;

public class NumberTargetController : MonoBehaviour
{
    public int startNumber;
    public int correctNumber;

    private int currentNumber;
    private List<GameObject> numbers;
    
    private List<GameObject> extra;

    private bool finished;

    public bool correct;

    AudioSource audioSource;

    private void Start() {
        audioSource = GetComponent<AudioSource>();

        // Children are read by index, so the hierarchy needs at least seven children in this
        // order.
        extra = new List<GameObject> {
            transform.GetChild(0).gameObject,
            transform.GetChild(1).gameObject
        };

        numbers = new List<GameObject>{
            transform.GetChild(2).gameObject,
            transform.GetChild(3).gameObject,
            transform.GetChild(4).gameObject,
            transform.GetChild(5).gameObject,
            transform.GetChild(6).gameObject
        };

        currentNumber = startNumber;

        extra[0].SetActive(true);
        extra[1].SetActive(false);

        Debug.Log("Correct: " + correctNumber);
        Debug.Log("Start: " + startNumber);

        // If startNumber is outside 0 to 4, no number panel is shown at first.
        for(int i = 0; i < numbers.Count; i++){
            numbers[i].SetActive(false);

            if(i == currentNumber){
                numbers[i].SetActive(true);
            }
        }
    }

    private void OnCollisionEnter(Collision collision) {
        if(collision.transform.tag != "Player"){
            collision.gameObject.SetActive(false);
            if(!finished){
                audioSource.Play();
                // An OrangeBullet still plays the sound and is disabled, but it leaves the number
                // unchanged.
                if(collision.transform.tag != "Player" && collision.transform.tag != "OrangeBullet"){
                    currentNumber++;
                    ChangePanel();
                    if(currentNumber == correctNumber){
                        correct = true;
                    }
                    else
                        correct = false;
                }
            }
        }
    }

    private void ChangePanel(){

        // ChangePanel runs before the comparison in OnCollisionEnter. So a count of 4 goes to 5,
        // wraps to 0 here, and then matches a correctNumber of 0.
        if(currentNumber == numbers.Count){
            currentNumber = 0;
        }

        for(int i = 0; i < numbers.Count; i++){
            numbers[i].SetActive(false);

            if(i == currentNumber){
                numbers[i].SetActive(true);
            }
        }
    }

    public void Correct(){
        extra[1].SetActive(true);
        finished = true;
        for(int i = 0; i < numbers.Count; i++){
            numbers[i].SetActive(false);
        }
    }
}
