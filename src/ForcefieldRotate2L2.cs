/*
 * Spins this object about its local x axis at 30 degrees per second while canRotate is set.
 */
using UnityEngine;

public class ForcefieldRotate2L2 : MonoBehaviour
{
    public bool canRotate;
    
    void Update()
    {
        if(canRotate)
        {
            transform.Rotate(30f * Time.deltaTime, 0, 0);
        }
        
    }
}
