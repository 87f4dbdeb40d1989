/*
 * Chains a lightning bolt from node to node when it spawns, all within the single Start call.
 * Start calls ArcLightning until no usable node remains. Each call picks the nearest unused node
 * within ConductRange, draws a line to it, calls its Electrocute and moves the bolt there. When no
 * node is left, the object destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class LightningScript : MonoBehaviour
{
    public List<Node> UsedNodes = new List<Node>();
    bool canArc = true;
    public float ConductRange;
    public float flashTime = .05f;
    public GameObject LightningLine;
    public bool overrideArc;
    // Use this for initialization
    void Start()
    {
        canArc = true;
        // Each successful pass adds a node to UsedNodes, so one bolt never strikes the same node
        // twice.
        while (canArc)
        {
            ArcLightning();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void ArcLightning()
    {
        Node closestNode = new Node();
        bool nodeInrange = false;
        Node.AllNodes.ForEach(thisNode =>
        {
            if (!nodeInrange && thisNode.GetProximity(transform.position) <= ConductRange && !UsedNodes.Contains(thisNode))
            {
                nodeInrange = true;
                closestNode = thisNode;
                print("electrocutae");
            }
            // The first unused node in range is taken, and any strictly closer one replaces it.
            // With range 5 and nodes at distances 3 and then 2 in list order, the node at 2 wins.
            if (nodeInrange && thisNode.GetProximity(transform.position) < closestNode.GetProximity(transform.position) && thisNode.GetProximity(transform.position) < ConductRange && !UsedNodes.Contains(thisNode))
            {
                print("electrocute");
                closestNode = thisNode;
            }

        });
        if (!nodeInrange)
        {
            canArc = false;
            Destroy(gameObject);
            return;
        }
        UsedNodes.Add(closestNode);
        GameObject lightning = Instantiate(LightningLine);
        LineRenderer liner = lightning.GetComponent<LineRenderer>();
        liner.transform.position = Vector3.zero;
        liner.SetPosition(0, gameObject.transform.position);
        liner.SetPosition(1, closestNode.transform.position);
        closestNode.Electrocute(this);
        // A relaying WireNode sets overrideArc and positions the bolt itself; the flag is cleared
        // after one use.
        if (overrideArc)
        {
            overrideArc = false;
        }
        else
        {
            transform.position = closestNode.gameObject.transform.position;
        }
    }

    bool isBlocked(Vector3 pointA, Vector3 pointB)
    {
        int layerMask = 1 << 6;
        MonoBehaviour.print(Vector2.Angle(pointA, pointB));
        RaycastHit hit;
        if (Physics.Raycast(transform.position, new Vector3(0, 0, Vector2.Angle(pointA, pointB)), out hit, Mathf.Infinity, layerMask))
        {
            return false;
        }
        return true;
    }
}
