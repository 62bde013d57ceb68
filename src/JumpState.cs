/*
 * A state whose enter and update do nothing; jumps come from MoveStateManager.JumpForce, called by
 * the other states.
 */
using UnityEngine;

public class JumpState : BaseState
{
    public override void EnterState(MoveStateManager move) { }

    public override void UpdateState(MoveStateManager move) { }
}
