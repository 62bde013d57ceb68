/*
 * Sprint state: it sets the Running animator flag on entry and drops back to walking when Shift is
 * released, or to idle when input stops. Otherwise it keeps currSpeed at sprintSpeed.
 */
using UnityEngine;

public class RunningState : BaseState
{
    public override void EnterState(MoveStateManager move)
    {
        move.anim.SetBool("Running", true);
    }

    public override void UpdateState(MoveStateManager move)
    {
        if (!Input.GetKey(KeyCode.LeftShift))
        {
            ExitState(move, move.walk);
        }

        else if (move.direction.magnitude < 0.1f)
        {
            ExitState(move, move.idle);
        }

        // ExitState does not return from UpdateState, so this speed check and the jump check still
        // run in the frame of a switch.
        if (move.verticalInput != 0 || move.horizontalInput != 0)
        {
            move.currSpeed = move.sprintSpeed;
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            move.previousState = this;
            move.JumpForce();
        }
    }

    private void ExitState(MoveStateManager move, BaseState state)
    {
        move.anim.SetBool("Running", false);
        move.SwitchState(state);
    }
}
