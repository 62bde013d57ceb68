using UnityEngine;

public class L2Target185 : MonoBehaviour
{
    public Level2CollisionScript Level2CollisionScript;

    /// <summary>
    /// There is no tag check here, so a player touching it is also switched off.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        collision.gameObject.SetActive(false);
        Level2CollisionScript.TargetEighteenFive();
    }
}
