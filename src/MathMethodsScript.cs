using UnityEngine;

public class MathMethodsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Returns input squared, e.g. 3 gives 9.
    /// </summary>
    public static float SquareExponent(float input)
    {
        input *= input;
        return input;
    }
}
