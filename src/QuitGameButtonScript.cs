using UnityEngine;
using UnityEngine.UI;

public class QuitGameButtonScript : MonoBehaviour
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
    /// Quit has no effect inside the editor.
    /// </summary>
    public void QuitGame()
    {
        Application.Quit();
    }
}
