using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class StartButtonMainMenuController : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Loads "LevelScene" by name without reading the saved level.
    /// </summary>
    public void DoStuff()
    {
        SceneManager.LoadScene("LevelScene");
    }
}
