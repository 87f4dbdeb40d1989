using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene setup: sets the shared node icon and empties the static node list left from a previous
/// scene.
/// </summary>
public class GeneralScript : MonoBehaviour
{
    public GameObject NodeIcon;
    // Use this for initialization
    void Start()
    {
        Node.Icon = NodeIcon;
        if (Node.AllNodes != null)
        {
            Node.AllNodes.Clear();
            Node.AllNodes = new List<Node>();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
