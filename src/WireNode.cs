/*
 * A node that can pass lightning on to TargetPos, and its icon shows only while it relays. On a
 * strike it first checks any WireNodeConditions, which may turn WillRelay on. If it relays, it
 * moves the bolt to TargetPos and sets overrideArc so the bolt stays there; otherwise it clears
 * the conditions.
 */
using UnityEngine;

public class WireNode : Node
{
    public bool WillRelay;
    public Transform TargetPos;
    // Use this for initialization
    void Start()
    {
        doStart();
        if (!WillRelay)
        {
            icon.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (WillRelay)
        {
            icon.SetActive(true);
        }
    }

    public override void Electrocute(LightningScript thisLightning)
    {
        // Checking the conditions before the WillRelay test lets the strike that completes them
        // relay at once.
        if (gameObject.GetComponent<WireNodeConditions>())
        {
            gameObject.GetComponent<WireNodeConditions>().CheckConditions();
        }
        MonoBehaviour.print("Wirenode");
        if (WillRelay)
        {
            thisLightning.overrideArc = true;
            thisLightning.transform.position = TargetPos.position;
        }
        else
        {
            if (gameObject.GetComponent<WireNodeConditions>())
            {
                gameObject.GetComponent<WireNodeConditions>().ResetConditions();
            }
        }
    }
}
