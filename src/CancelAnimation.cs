/*
 * Stops this object's Animator by disabling it, fetching the component afresh on each call.
 */
using UnityEngine;

public class CancelAnimation : MonoBehaviour
{
    public Animator animator;

    public void CancelAnim()
    {
        animator = GetComponent<Animator>();
        animator.enabled = false;
    }
}
