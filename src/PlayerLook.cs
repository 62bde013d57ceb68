using UnityEngine;

/// <summary>
/// Mouse look for the Level 1 camera; this object pitches and playerBody yaws, so the camera must
/// be a child of the body.
/// </summary>
public class PlayerLook : MonoBehaviour
{
    public Transform playerBody;
    public float mouseSensi = 100f;
    float xRotation;


    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        // Scaling by deltaTime keeps turn speed tied to time rather than frame rate.
        float mouseX = Input.GetAxis("Mouse X") * mouseSensi * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensi * Time.deltaTime;
    
        xRotation -= mouseY;                                                    //reed down when looking downwards
        // Pitch is held between -28.9 and 42.8 degrees, tighter than the other look script.
        xRotation = Mathf.Clamp(xRotation, -28.9f, 42.8f);                      //Camera up and down clamp
    
        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);          //make the camera look in place looking up and down
        playerBody.Rotate(Vector3.up * mouseX);                                 //Rotate left and right
    }
}
