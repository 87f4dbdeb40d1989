using UnityEngine;
using UnityEngine.UI;

public class NewGameButton : MonoBehaviour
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
    /// Clears progress so the load starts the first level.
    /// </summary>
    public void NewGame()
    {
        Checkpoint.ResetSave();
        Checkpoint.loadScene();
    }
}
