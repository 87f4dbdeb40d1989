using UnityEngine;
using UnityEngine.UI;

public class ControlsButtonScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only logs the click.
    /// </summary>
    public void DoStuff()
    {
        print("Button click");
    }
}
