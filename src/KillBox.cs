using UnityEngine;

public class KillBox : MonoBehaviour
{
    public Transform Player;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Matches the Player tag but takes no action.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Player"))
        {
        }
    }

}
