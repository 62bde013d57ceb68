/*
 * Checks in FixedUpdate until all eight SwapPanel fields report correct, then sets AllCorrect and
 * stops checking.
 */
using UnityEngine;

public class SideCheck : MonoBehaviour
{
    public SwapPanel one, two, three, four, 
                    five, six, seven, eight;
    public bool AllCorrect;

    private bool used;

    private void FixedUpdate() {
        if(!used && one.correct && two.correct && three.correct && four.correct &&
                    five.correct && six.correct && seven.correct && eight.correct)
        {
            AllCorrect = true;
            used = true;
        }
    }
}
