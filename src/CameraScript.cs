/*
 * Makes the camera trail the player in x and y while keeping its own z. Start snaps it to the
 * player's height at once, and each frame after that eases both axes toward the player.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

    public GameObject player;
    public float floatySpeed = 1;
    float xvelocity;
    float yvelocity;

	// Use this for initialization
	void Start () {
        transform.position = new Vector3(transform.position.x, player.transform.position.y, transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {

        // floatySpeed is the SmoothDamp smooth time, so larger values lag further behind; each ref
        // velocity carries that axis's speed between frames.
        float newX = Mathf.SmoothDamp(transform.position.x, player.transform.position.x, ref xvelocity, floatySpeed);
        float newY = Mathf.SmoothDamp(transform.position.y, player.transform.position.y, ref yvelocity, floatySpeed);
        transform.position = new Vector3(newX, newY, transform.position.z);
	}
        
}
