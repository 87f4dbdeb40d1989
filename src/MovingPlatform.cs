/*
 * Moves a platform back and forth between its start and start plus moveDistance, at the velocity
 * in movement. On each enabled frame, SwitchDir checks whether it has passed either end before
 * Translate moves it. At an end it snaps into place and negates movement, and moveOnce stops it at
 * the first end it reaches. toggle flips the flag, for example from MovingPlatformActivator.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
    public Vector3 movement;
    Vector3 startPos;
    public Vector3 moveDistance;
    /// <summary>
    /// This field hides the inherited Behaviour.enabled, so it only gates the body of Update, and
    /// Unity still calls Update.
    /// </summary>
    public bool enabled;
    public bool moveOnce;
    // Use this for initialization
    void Start()
    {
        startPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (!enabled)
        {
            return;
        }
        SwitchDir();
        transform.Translate(new Vector3(movement.x * Time.deltaTime, movement.y * Time.deltaTime, movement.z * Time.deltaTime));
    }
    public void toggle()
    {
        if (enabled)
        {
            enabled = false;
        }
        else
        {
            enabled = true;
        }
    }

    public void SwitchDir()
    {
        // A negative distance on an axis means its far end lies below the start, so each axis is
        // tested in the direction of its own distance.
        if (startPos.x > startPos.x + moveDistance.x || startPos.y > startPos.y + moveDistance.y || startPos.z > startPos.z + moveDistance.z)
        {
            // Any axis passing the far end triggers the reversal.
            if ((transform.position.x - startPos.x - moveDistance.x) * moveDistance.x > 0 || (transform.position.y - startPos.y - moveDistance.y) * moveDistance.y > 0 || (transform.position.z - startPos.z - moveDistance.z) * moveDistance.z > 0)
            {
                // Example: with start y 10 and moveDistance y -4, the far end is 6. At y 5.9,
                // (5.9-10+4)*-4 = 0.4 > 0, so the platform snaps to 6.
                ReverseAtEnd();
            }
            else if ((transform.position.x - startPos.x) * moveDistance.x < 0 || (transform.position.y - startPos.y) * moveDistance.y < 0 || (transform.position.z - startPos.z) * moveDistance.z < 0)
            {
                ReverseAtStart();
            }
        }
        else
        {
            // With no negative axis, plain comparisons are enough. With start x 0 and distance x
            // 3, a platform at x 3.1 snaps back to 3.
            if (transform.position.x > startPos.x + moveDistance.x || transform.position.y > startPos.y + moveDistance.y || transform.position.z > startPos.z + moveDistance.z)
            {
                ReverseAtEnd();
            }
            else if (transform.position.x < startPos.x || transform.position.y < startPos.y || transform.position.z < startPos.z)
            {
                ReverseAtStart();
            }
        }
    }
    void ReverseAtEnd()
    {
        // Snapping onto the end point stops the overshoot from tripping the test again on the next
        // frame, once movement has reversed.
        transform.position = new Vector3(startPos.x + moveDistance.x, startPos.y + moveDistance.y, startPos.z + moveDistance.z);
        movement = new Vector3(-movement.x, -movement.y, -movement.z);
        if (moveOnce)
        {
            enabled = false;
        }
    }
    void ReverseAtStart()
    {
        transform.position = startPos;
        movement = new Vector3(-movement.x, -movement.y, -movement.z);
        if (moveOnce)
        {
            enabled = false;
        }
    }
}
