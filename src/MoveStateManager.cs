/*
 * Each Update moves the CharacterController from the raw input axes at currSpeed, then applies
 * gravity. Only after that does the current state choose the next state and set currSpeed, so a
 * speed change takes effect on the following frame. FixedUpdate clears canMove and forces the idle
 * state when a short ray hits the weapon layer or when dead is set. The four state objects are
 * created once and reused on every switch.
 */
using UnityEngine;

public class MoveStateManager : MonoBehaviour
{
    [Header("Player Movement")]
    public float walkSpeed = 14f;
    public float sprintSpeed = 22f;

    [Header("Movement")]
    public CharacterController controller;

    [HideInInspector]
    public float currSpeed;
    [HideInInspector]
    public Vector3 direction;
    [HideInInspector]
    public float horizontalInput;
    [HideInInspector]
    public float verticalInput;

    [Header("Ground and Gravity")]
    [SerializeField]
    private LayerMask groundMask;
    [SerializeField]
    private Transform groundCheckPosition;
    [SerializeField]
    private float gravity = -9.81f;
    [SerializeField]
    private float jumpForce = 10f;
    private float groundDistance = .4f;

    private Vector3 velocity;

    [HideInInspector]
    public Animator anim;

    public IdleState idle = new IdleState();
    public WalkingState walk = new WalkingState();
    public RunningState running = new RunningState();
    public JumpState jump = new JumpState();

    public BaseState previousState;
    public BaseState currentState;

    public bool dead = false;

    [Header("Weapon Raycast")]
    public bool canMove = true;
    private Ray ray;
    [SerializeField]
    private LayerMask weaponMask;
    public Transform weaponRayLocation;

    private void Start()
    {
        anim = GetComponent<Animator>();

        controller = GetComponent<CharacterController>();

        SwitchState(idle);
    }

    private void FixedUpdate()
    {
        ray = new Ray(weaponRayLocation.position, transform.forward);

        RaycastHit hit;

        // The ray reaches 2.5 units along the player's forward axis. It is tested before dead, so
        // either one blocks movement.
        if (Physics.Raycast(ray, out hit, 2.5f, weaponMask))
        {
            canMove = false;
            SwitchState(idle);
            Debug.Log("Ray Hit");
        }

        else if (dead == false)
        {
            canMove = true;
        }

        else
        {
            SwitchState(idle);
            canMove = false;
        }
    }

    private void Update()
    {
        GetDirectionAndMove();

        Gravity();

        currentState.UpdateState(this);
    }

    private void GetDirectionAndMove()
    {
        horizontalInput = Input.GetAxisRaw("Horizontal");
        verticalInput = Input.GetAxisRaw("Vertical");

        if (canMove == true)
        {
            direction = transform.forward * verticalInput + transform.right * horizontalInput;

            // Normalizing keeps diagonal input from moving faster than straight input. The raw
            // magnitude, up to about 1.41, is what the states compare with 0.1.
            controller.Move(direction.normalized * currSpeed * Time.deltaTime);
        }

        else if (canMove == false)
        {
            SwitchState(idle);
        }

    }

    private bool IsGrounded()
    {
        if (Physics.CheckSphere(groundCheckPosition.position, groundDistance, groundMask))
        {
            return true;
        }

        return false;
    }

    private void Gravity()
    {
        if (!IsGrounded())
        {
            // Fall speed builds while airborne, for example to about -9.81 after one second with
            // the default gravity.
            velocity.y += gravity * Time.deltaTime;
        }

        else if (velocity.y < 0)
        {
            // A small constant downward pull keeps the controller pressed to the ground instead of
            // letting fall speed build up.
            velocity.y = -2f;
        }

        controller.Move(velocity * Time.deltaTime);
    }

    public void SwitchState(BaseState state)
    {
        // No exit hook runs on the old state; WalkingState and RunningState clear their own
        // animator flags before switching.
        currentState = state;
        currentState.EnterState(this);
    }

    public void JumpForce()
    {
        if(IsGrounded())
        {
            // Adds rather than sets: starting from the grounded -2, the default jumpForce gives 10
            // - 2 = 8 upward.
            velocity.y += jumpForce;
        }
    }

}
