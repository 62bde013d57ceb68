/*
 * Abstract movement state: MoveStateManager calls EnterState when it switches to a state and calls
 * UpdateState every frame.
 */
using UnityEngine;

public abstract class BaseState
{
    public abstract void EnterState(MoveStateManager move);
    public abstract void UpdateState(MoveStateManager move);
}
