/*
 * Moves the player with a CharacterController, using the arrow or A/D keys and Space. Each frame,
 * doMovement updates velocity in a fixed order (gravity, walking, jump, collision), moves the
 * controller and pins z to 0. doAnimations then passes the jump and walking flags to the Animator.
 * Start places the player at the saved checkpoint through ResetPos.
 */
using UnityEngine;

public class PlayerMovementScript : MonoBehaviour
{
    public float gravity = 20.0f;
    float speed;
    public float maxSpeed;
    public float acceleration;
    public float deceleration;
    public float JumpForce;
    public float midairAccelerationMultipier;
    bool isJump;
    bool isWalking;

    CharacterController controller;
    Animator Anim;
    Vector3 velocity;
    bool touchedCeiling;
    bool Direction; //true for right, false for left

    // Use this for initialization
    void Start()
    {
        Anim = gameObject.GetComponent<Animator>();
        controller = gameObject.GetComponent<CharacterController>();
        velocity = new Vector3();
        ResetPos();
    }

    // Update is called once per frame
    void Update()
    {
        doMovement();
        doAnimations();
    }
    void doMovement()
    {
        doGravity();
        doWalking();
        // Jump runs after gravity, so the grounded reset in the same frame does not zero its
        // upward velocity.
        doJump();
        doCollisionStuff();
        controller.Move(new Vector3(velocity.x * Time.deltaTime, velocity.y * Time.deltaTime, velocity.z * Time.deltaTime));

        // Disabling the controller lets the direct position write take effect, and pinning z to 0
        // keeps the player in one plane.
        controller.enabled = false; // workaround for weirdness with z-axis
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        controller.enabled = true;
    }

    void doGravity()
    {
        if (controller.isGrounded)
        {
            velocity.y = 0;
            isJump = false;
        }
        else
        {
            velocity.y -= gravity * Time.deltaTime;
        }
    }

    void doWalking()
    {
        float incr = acceleration;
        if (!controller.isGrounded)
        {
            incr *= (midairAccelerationMultipier);
        }
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            // Turning on the ground drops speed to 0 first, while in the air the momentum carries
            // through the turn.
            if (speed > 0 && controller.isGrounded)
            {
                speed = 0;
            }
            speed -= incr * Time.deltaTime;
            isWalking = true;
            Direction = false;
            if (speed < -maxSpeed)
            {
                speed = -maxSpeed;
            }
        }
        else if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            if (speed < 0 && controller.isGrounded)
            {
                speed = 0;
            }
            speed += incr * Time.deltaTime;
            isWalking = true;
            Direction = true;
            if (speed > maxSpeed)
            {
                speed = maxSpeed;
            }
        }
        else
        {
            if (controller.isGrounded)
            {
                // Ground friction is a decay applied each frame: deceleration 5 at 0.02 s per
                // frame keeps 90% of the speed each frame. In the air, speed and isWalking are
                // left as they were.
                speed *= (1 - deceleration * Time.deltaTime);
                isWalking = false;
            }
        }
        if (Direction)
        {
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        else
        {
            transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        velocity.x = speed;
    }

    void doJump()
    {
        if (controller.isGrounded && Input.GetKey(KeyCode.Space))
        {
            velocity.y = JumpForce;
            isJump = true;
        }
    }

    void doCollisionStuff()
    {
        if (controller.isGrounded)
        {
            touchedCeiling = false;
        }
        // The flags come from the previous Move, and velocity.x is already set for this frame, so
        // the zeroed speed takes effect on the next frame.
        if ((controller.collisionFlags & CollisionFlags.Sides) != 0)
        {
            speed = 0;
        }
        // touchedCeiling limits the head-bump stop to once per airborne stretch.
        if ((controller.collisionFlags & CollisionFlags.Above) != 0 && !touchedCeiling)
        {
            velocity.y = 0;
            touchedCeiling = true;
        }
    }

    void doAnimations()
    {
        Anim.SetBool("Jump", isJump);
        Anim.SetBool("Walking", isWalking);

    }

    public void ResetPos(){
        controller.enabled = false; // workaround for weirdness with z-axis 
        // Reads the checkpoint identifier saved in PlayerPrefs; the matching Checkpoint must
        // already be in AllCheckpoints.
        transform.position = Checkpoint.getCheckpoint(PlayerPrefs.GetInt("Checkpoint")).transform.position;
        controller.enabled = true;
    }
}
