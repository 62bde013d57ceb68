/*
 * Walk state: it sets the Walking animator flag on entry and moves to running while Shift is held,
 * or to idle when input stops. Otherwise it keeps currSpeed at walkSpeed.
 */
using UnityEngine;

public class WalkingState : BaseState
{
    public override void EnterState(MoveStateManager move)
    {
        move.anim.SetBool("Walking", true);
    }

    public override void UpdateState(MoveStateManager move)
    {
        if (Input.GetKey(KeyCode.LeftShift))
        {
            ExitState(move, move.running);
        }

        else if (move.direction.magnitude < 0.1f)
        {
            ExitState(move, move.idle);
        }

        // Still runs in the frame of a switch above; the next state then sets its own speed on the
        // following update.
        if (move.verticalInput != 0 || move.horizontalInput != 0)
        {
            move.currSpeed = move.walkSpeed;
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            move.previousState = this;
            move.JumpForce();
        }
    }

    private void ExitState(MoveStateManager move, BaseState state)
    {
        move.anim.SetBool("Walking", false);
        move.SwitchState(state);
    }
}
