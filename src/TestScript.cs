using UnityEngine;

/// <summary>
/// Debug helper: Left Shift logs each node's distance and number.
/// </summary>
public class TestScript : MonoBehaviour
{
    public Node testnode;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            Node.AllNodes.ForEach(thisNode =>
            {
              MonoBehaviour.print(thisNode.GetProximity(transform.position) + ", " + thisNode.number);
            });
        }
    }
}
