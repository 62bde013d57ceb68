using UnityEngine;

/// <summary>
/// Moves the plate once toward endPoint while movePlate is set.
/// </summary>
public class MoveBouncePlateL1 : MonoBehaviour
{
    public float speed = 3f;
    public bool movePlate;
    public Transform endPoint;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(movePlate)
        {
            transform.position = Vector3.MoveTowards(transform.position, endPoint.position, speed * Time.deltaTime);
        }

        // Within 0.1 units it stops, so setting movePlate again has no effect until endPoint
        // moves.
        if(Vector3.Distance(transform.position, endPoint.position) < 0.1f)
        {
            movePlate = false;
        }

    }
}
