/*
 * Movement state with no animation of its own: it leaves for the walking or running state once
 * movement input appears, and Space asks the manager for a jump.
 */
using UnityEngine;

public class IdleState : BaseState
{
    public override void EnterState(MoveStateManager move) { }

    public override void UpdateState(MoveStateManager move)
    {
        if (move.direction.magnitude > 0.1f)
        {
            if (Input.GetKey(KeyCode.LeftShift))
            {
                move.SwitchState(move.running);
            }
                
            move.SwitchState(move.walk);
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            move.previousState = this;
            move.JumpForce();
        }
    }
}
