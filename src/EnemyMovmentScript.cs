/*
 * Walks an enemy with a CharacterController, turning it when it hits a wall, and damages the
 * player on contact. Each frame, doCollisionStuff reads the last move's collision flags. While
 * grounded, a flat horizontal velocity is then chosen from moveRight, and gravity and Move apply
 * it. The Cop transform and any Node icon are mirrored to face the walking direction.
 */
using UnityEngine;

public class EnemyMovmentScript : MonoBehaviour
{
    public Animator anim;

    CharacterController controller;
    public Transform Player;
    public Transform Cop;
    bool moveRight;
    float speed;
    public float maxSpeed;
    public float acceleration;
    public float deceleration;
    public float JumpForce;
    float gravity = 400;
    public float midairAccelerationMultipier;
    bool isJump;
    bool isWalking;
    Vector3 velocity = Vector3.zero;
    bool touchedCeiling;
    bool Direction;
    float incrSpeed = 1;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        controller = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        doCollisionStuff();
        if (controller.isGrounded)
        {
            // This branch flips moveRight, but the sign check below sets it back to match the
            // velocity, so the direction persists. For example, moveRight true gives velocity.x =
            // maxSpeed and moveRight false, and then velocity.x > 0 sets it true again.
            if (moveRight)
            {
                Cop.transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, 1);
                velocity = new Vector3(maxSpeed, 0, 0);
                moveRight = false;

                if (gameObject.GetComponent<Node>())
                {
                    gameObject.GetComponent<Node>().icon.transform.localScale = new Vector3(.06f, .06f, .06f);
                }
            }
            else
            {
                Cop.transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, 1);
                velocity = new Vector3(-maxSpeed, 0, 0);
                moveRight = true;
                if (gameObject.GetComponent<Node>())
                {
                    gameObject.GetComponent<Node>().icon.transform.localScale = new Vector3(-.06f, .06f, .06f);
                }
            }
        }
        else
        {
            // In the air, the horizontal velocity keeps its last value.
            velocity = new Vector3(velocity.x, velocity.y, 0);
        }
        if (velocity.x > 0)
        {
            if (moveRight)
            {
                incrSpeed += .02f;
            }
            else
            {
                incrSpeed = 1;
            }
            moveRight = true;
        }
        else if (velocity.x < 0)
        {
            if (moveRight)
            {
                incrSpeed = 1;
            }
            else
            {
                incrSpeed += .02f;
            }
            moveRight = false;
        }
        else
        {
            incrSpeed = 1;
        }
        // Grounded frames start from y 0, so this leaves only a small downward push. In the air,
        // the downward speed builds up frame by frame.
        velocity.y -= gravity * Time.deltaTime;
        controller.Move(velocity * Time.deltaTime);
    }
    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.gameObject.GetComponent<PlayerHealth>())
        {
            // Each contact deals 35 damage; PlayerHealth ignores hits that land inside its
            // invulnerability window.
            hit.gameObject.GetComponent<PlayerHealth>().Damage(35);
        }
    }
    void PlaySound(AudioClip soundName)
    {
        AudioSource source = GetComponent<AudioSource>();
        // Restarts the sound only when it is idle or the clip changes, so repeated calls with the
        // same clip don't cut it off.
        if (!source.isPlaying || source.clip != soundName)
        {
            source.clip = soundName;
            source.Play();
        }

    }

    void doCollisionStuff()
    {
        if (controller.isGrounded)
        {
            touchedCeiling = false;
        }
        // A side hit flips moveRight before the grounded branch runs, so that branch turns the
        // enemy around in the same frame.
        if ((controller.collisionFlags & CollisionFlags.Sides) != 0)
        {
            speed = 0;
            if (!moveRight)
            {
                moveRight = true;
            }
            else if (moveRight)
            {
                moveRight = false;
            }
        }
        // touchedCeiling limits the ceiling stop to once per airborne stretch, and it clears on
        // landing.
        if ((controller.collisionFlags & CollisionFlags.Above) != 0 && !touchedCeiling)
        {
            velocity.y = 0;
            touchedCeiling = true;
        }
    }
}
