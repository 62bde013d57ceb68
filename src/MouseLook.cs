using UnityEngine;

/// <summary>
/// Same look logic as PlayerLook but with raw axis input and a full ±90 degree pitch.
/// </summary>
public class MouseLook : MonoBehaviour
{
    public float mouseSensi = 100f;

    float xRotation;

    public Transform playerBody;

    void Start()
    {
        
    }

    void Update()
    {
        float mouseX = Input.GetAxisRaw("Mouse X") * mouseSensi * Time.deltaTime;
        float mouseY = Input.GetAxisRaw("Mouse Y") * mouseSensi * Time.deltaTime;

        xRotation -= mouseY;                                                    //reed down when looking downwards
        // ±90 stops the camera flipping over past straight up or down.
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);                          //max looking up and down

        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);          //make the camera lokoing up and down
        playerBody.Rotate(Vector3.up * mouseX);                                 //make camera rotat left and right

    }
}
