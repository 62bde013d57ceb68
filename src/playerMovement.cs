/*
 * Moves a first-person CharacterController only while canMove is true, with walk or sprint speed
 * from input, a ground sphere check, jumps and gravity. Horizontal and vertical motion are applied
 * as two separate Move calls each frame. While canMove is false nothing runs, so the stored
 * vertical velocity is kept, not reset.
 */
using UnityEngine;

public class playerMovement : MonoBehaviour
{
    public CharacterController controller;
    public Transform groundCheck;                                                   // sphere to check if player is on the ground

    public float walk = 14f;                                                        // speed of walking
    public float sprint = 22f;                                                      // speed of sprint
    public float gravity = -25f;
    public float groundDist = 0.4f;
    public float jumpH = 4.5f;                                                      // jump height

    private float speed;
        
    public LayerMask groundMask;

    Vector3 velocity;

    bool isGrounded;

    public bool canMove = true;

    void Update()
    {

        if(canMove)
        {
            isGrounded = Physics.CheckSphere(groundCheck.position, groundDist, groundMask);

            // Sprint needs the ground. In the air, speed drops back to walk.
            if(Input.GetButton("Sprint") && isGrounded)
            {
                speed = sprint;
            }else{
                speed = walk;
            }

            if(isGrounded && velocity.y < 0)
            {
                // A small negative value instead of 0 keeps the controller pressed onto the
                // ground.
                velocity.y = -2f;
            }

            // Smoothed axes with no normalising. At full diagonal input the move vector has length
            // √2, about 1.41.
            float x = Input.GetAxis("Horizontal");
            float z = Input.GetAxis("Vertical");

            Vector3 move = transform.right * x + transform.forward * z;

            controller.Move(move * speed * Time.deltaTime);

            if(Input.GetButtonDown("Jump") && isGrounded)
            {
                // This is v = sqrt(2gh). With jumpH 4.5 and gravity -25, it gives sqrt(225) = 15
                // upward.
                velocity.y = Mathf.Sqrt(jumpH * -2f * gravity);
            }

            velocity.y += gravity * Time.deltaTime;

            controller.Move(velocity * Time.deltaTime);
        }
    }
}
