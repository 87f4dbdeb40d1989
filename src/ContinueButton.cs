using UnityEngine;
using UnityEngine.UI;

public class ContinueButton : MonoBehaviour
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
    /// Loads the saved level, defaulting to "LevelOne" if none is stored.
    /// </summary>
    public void ContinueGame()
    {
        Checkpoint.loadScene();
    }
}
