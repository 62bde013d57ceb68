/*
 * Checks every frame whether all three number targets report correct. If so, it calls Correct on
 * each and then TargetSeventeen5 on the level script. It does this again on any later frame where
 * all three flags are still set.
 */
using UnityEngine;

public class L2NumberTarget : MonoBehaviour
{
    public Level2CollisionScript Level2CollisionScript;
    public NumberTargetController numberOne;
    public NumberTargetController numberTwo;
    public NumberTargetController numberThree;
    
    void Update()
    {
        CorrectSequence();
    }

    public void CorrectSequence()
    {
        if(numberOne.correct && numberTwo.correct && numberThree.correct)
        {
            numberOne.Correct();
            numberTwo.Correct();
            numberThree.Correct();
            Level2CollisionScript.TargetSeventeen5();
        }
    }
}
