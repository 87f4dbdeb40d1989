/*
 * Gates a WireNode. Every entry in Conditions must be set, by ConditionActivator strikes passing
 * their number as the index, before CheckConditions turns WillRelay on.
 */
using UnityEngine;

public class WireNodeConditions : MonoBehaviour {
    public bool[] Conditions;
    int t;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        
        t += 1;
        // t counts frames since the last SetCondition, and on the second frame every entry clears.
        // Conditions therefore last only about two frames, which fits one bolt's chain since that
        // runs in a single Start.
        if (t == 2)
        {
            ResetConditions();
        }
    }

    public void SetCondition(int index)
    {
        Conditions[index] = true;
        t = 0;
    }
    public void CheckConditions()
    {
        // An empty array never satisfies the check.
        bool satisfy = Conditions.Length > 0;
        for (int i = 0; i < Conditions.Length; i++)
        {
            if (!Conditions[i])
            {
                satisfy = false;
            }
        }
        if (satisfy)
        {
            gameObject.GetComponent<WireNode>().WillRelay = true;
        }
    }
    public void ResetConditions()
    {
        for (int i = 0; i < Conditions.Length; i++)
        {
            Conditions[i] = false;
        }
    }
}
