/*
 * Drives first-person movement on a CharacterController, and does nothing once levelEnd is set.
 * While alive, it lifts the weapon animation when a short ray ahead hits weaponMask. It also picks
 * walk or run speed on the ground, handles jumps and feeds the animator. Vertical velocity gets
 * gravity every frame whether alive or dead, so a dead player keeps falling while the animator is
 * off. Each footstep method plays its sound only when grounded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMoveFPS : MonoBehaviour
{
    [Header("Move Speeds")]
    public float speed;
    private float walkSpeed = 9f;
    public float jumpSpeed = 8f ;
    public float runSpeed = 12f;
    public float gravity = -20f;
    public float groundDistance = 0.4f;
    public float jumpHeight = 3;

    [SerializeField]
    private CharacterController controller;
    Vector3 velocity;

    public bool isDead;

    [Header("Ground Options")]
    public Transform groundCheckPosition;
    public LayerMask groundLayerMask;

    public Animator animator;
    
    [Header("Weapon Lift")]
    public Transform weaponRayLocation;
    Ray ray;

    [SerializeField]
    private LayerMask weaponMask;

    [Header("Moving Sounds")]
    public AudioSource footstepSoundLeft;
    public AudioSource footstepSoundRight;

    public AudioSource runFootstepLeft;
    public AudioSource runFootstepRight;

    public bool levelEnd;

    void Start()
    {
        levelEnd = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(levelEnd == false)
        {
            if(isDead == false)
            {
                ray = new Ray(weaponRayLocation.position, transform.forward);
                RaycastHit hit;

                // Any collider on weaponMask within 2.5 units, along the body's forward from
                // weaponRayLocation, lifts the weapon.
                if(Physics.Raycast(ray, out hit, 2.5f, weaponMask))
                {
                    animator.SetBool("LiftWeapon", true);
                }else{
                    animator.SetBool("LiftWeapon", false);
                }

                if(IsGrounded() && velocity.y < 0)
                {
                    // A small negative value instead of 0 keeps the controller pressed onto the
                    // ground, so the ground sphere keeps touching it.
                    velocity.y = -2f;
                }

                float x = Input.GetAxisRaw("Horizontal");
                float z = Input.GetAxisRaw("Vertical");

                Vector3 move = transform.right * x + transform.forward * z;

                // Normalised so diagonal input is no faster than straight input. Any nonzero input
                // moves at full speed.
                move = move.normalized;

                // Speed is chosen only on the ground. Sprint also needs nonzero input, so standing
                // still with Sprint held counts as walking.
                if(Input.GetButton("Sprint") && IsGrounded() && move != Vector3.zero)
                {
                    speed = runSpeed;
                    animator.SetBool("IsRunning", true);
                }else if(IsGrounded())
                {
                    speed = walkSpeed;
                    animator.SetBool("IsRunning", false);
                }

                if(Input.GetButtonDown("Jump") && IsGrounded())
                {
                    // This is v = sqrt(2gh). With jumpHeight 3 and gravity -20, it gives
                    // sqrt(120), about 10.95 upward.
                    velocity.y = Mathf.Sqrt(jumpHeight * -2f * gravity);
                    animator.SetFloat("Speed", 0f);
                }

                if(!IsGrounded())
                {
                    animator.SetBool("IsRunning", false);
                    // In the air, horizontal speed is jumpSpeed (8 by default), whatever speed was
                    // last chosen on the ground.
                    controller.Move(move * jumpSpeed * Time.deltaTime);
                }else
                {
                    controller.Move(move * speed * Time.deltaTime);
                }
                    
                animator.SetFloat("Speed", move.magnitude);
            }   

            if(isDead == true)
            {
                animator.enabled = false;
            }
                

            // deltaTime is applied twice: once to build velocity over time, and once in Move to
            // turn it into a displacement.
            velocity.y += gravity * Time.deltaTime;

            controller.Move(velocity * Time.deltaTime);

        }
        
    }

    /// <summary>
    /// Grounded means some collider on groundLayerMask overlaps a sphere of radius groundDistance
    /// at groundCheckPosition. It is checked again on each call.
    /// </summary>
    bool IsGrounded()
    {
        if(Physics.CheckSphere(groundCheckPosition.position, groundDistance, groundLayerMask))
        {
            return true;
        }else{
            return false;
        }
    }

    public void PlayFootstepLeft()
    {
        if(IsGrounded())
        {
            footstepSoundLeft.Play();
        }
    }

    public void PlayFootstepRight()
    {
        if(IsGrounded())
        {
            footstepSoundRight.Play();
        }
    }

    public void PlayRunLeft()
    {
        if(IsGrounded())
        {
            runFootstepLeft.Play();
        }
    }

    public void PlayRunRight()
    {
        if(IsGrounded())
        {
            runFootstepRight.Play();
        }
    }
}
