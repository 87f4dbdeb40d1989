using UnityEngine;

/// <summary>
/// Debug node that only logs its number when struck.
/// </summary>
public class TestingNode : Node
{
    // Use this for initialization
    void Start()
    {
        doStart();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Electrocute(LightningScript thisLightning)
    {
        MonoBehaviour.print("Struck, subclass, " + number);
    }
}
