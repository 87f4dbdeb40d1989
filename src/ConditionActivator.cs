using UnityEngine;

public class ConditionActivator : Node
{
    public WireNodeConditions targetNode;
    
    // Use this for initialization
    void Start()
    {
        doStart();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Marks condition slot "number" on the target, so number must be a valid index into its
    /// Conditions array.
    /// </summary>
    public override void Electrocute(LightningScript thisLightning)
    {
        targetNode.SetCondition(number);
    }
}
