/*
 * Base class for lightning targets. doStart registers the node in the static AllNodes list and
 * puts a copy of the shared Icon prefab under it. GetProximity gives the straight-line distance,
 * and subclasses override Electrocute.
 */
using System.Collections.Generic;
using UnityEngine;

public class Node : MonoBehaviour
{
    public static List<Node> AllNodes = new List<Node>();
    public int number;
    public static GameObject Icon;
    public GameObject icon;
    // Use this for initialization
    void Start()
    {
        doStart();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public float GetProximity(Vector3 Position)
    {
        Vector3 difference = new Vector3();
        difference.x = Mathf.Abs(Position.x - transform.position.x);
        difference.y = Mathf.Abs(Position.y - transform.position.y);
        difference.z = Mathf.Abs(Position.z - transform.position.z);
        // Euclidean distance: offsets of 3, 4 and 0 give sqrt(9+16) = 5.
        return Mathf.Sqrt(MathMethodsScript.SquareExponent(difference.x) + MathMethodsScript.SquareExponent(difference.y) + MathMethodsScript.SquareExponent(difference.z));
    }

    public virtual void Electrocute(LightningScript struckby)
    {
        MonoBehaviour.print("Struck, "+number);
    }

	public void doStart()
    {
        // Icon must be assigned first, as GeneralScript's Start does. This rescales the shared
        // prefab itself, not the copy.
        Icon.transform.localScale = new Vector3(.2f, .2f, 1);
        AllNodes.Add(gameObject.GetComponent<Node>());
        icon = Instantiate(Icon, transform);
    }
}
