using UnityEngine;

/// <summary>
/// Any of Left Shift, Q or E spawns a bolt at the player, which arcs through nodes on its own.
/// </summary>
public class ShootLightningScript : MonoBehaviour
{
    public Transform LightningRight;
    public Transform LightningLeft;
    public Transform LightningPrefab;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.LeftShift)||Input.GetKeyDown(KeyCode.Q)||Input.GetKeyDown(KeyCode.E))
        {
            Instantiate(LightningPrefab, transform.position, transform.rotation);
        }
    }

}
