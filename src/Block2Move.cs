using UnityEngine;

/// <summary>
/// Shuttles the block back and forth between its starting x and 13 units below it.
/// </summary>
public class Block2Move : MonoBehaviour
{
    Vector3 Back = new Vector3(0, 0, -3);                   //fowards and backwards movement
    Vector3 Forward = new Vector3(0, 0, 3);

    bool hitmax = true;                                     //bool so it knows it has reached the top of the range it allows movement

    [SerializeField]                                        //max and min to dictate the range the blocks travel
    private float max;
    [SerializeField]
    private float min;

    bool hitmin;
    void Start()
    {
        // Start overwrites any max and min set in the Inspector, so the serialized values have no
        // effect.
        max = transform.position.x;
        min = transform.position.x - 13;                    //the -13 allows for only 13 metres
    }

    // Update is called once per frame
    void Update()
    {
        // Checking the limits before moving means the block overshoots by at most one frame's
        // travel before turning.
        if (transform.position.x <= min)                    //if x position has reached the minimum chosen range then -
        {                                                   //it doesn't hit its max and it does hit its min then move to its max
            hitmax = false;
            hitmin = true;
        }

        else if (transform.position.x >= max)               //if x position has reached the maximum chosen range then -
        {
            hitmax = true;
            hitmin = false;                                 //it hits its max and doesn't hit its min then move to its min
        }

        // hitmax starts true and hitmin false, so on the first frame the block heads toward min.
        if (hitmin)
        {
            moveToMax();
        }
        else if (hitmax)
        {
            moveToMin();
        }
    }

    void moveToMax()                                        //method to move the block to its max x position
    {
        // Translate works in local space along z while the limits are checked on world x, so the
        // block only turns if its rotation maps local z onto world x.
        transform.Translate(Forward * Time.deltaTime);      //moves forwards
     }

    void moveToMin()                                        //method to move the block to its min x position
    {
        transform.Translate(Back * Time.deltaTime);      
    }
}
