using UnityEngine;

public class MovingPlatformActivator : Node
{
    public GameObject Target;
    private MovingPlatform plat;
    // Use this for initialization
    void Start()
    {
        doStart();
        plat = Target.GetComponent<MovingPlatform>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Each strike flips the platform between running and stopped.
    /// </summary>
    public override void Electrocute(LightningScript thisLightning)
    {
        plat.toggle();
    }
}
