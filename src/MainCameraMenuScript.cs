using UnityEngine;

public class MainCameraMenuScript : MonoBehaviour 
{
    float totalTime;
    /// <summary>
    /// Half-extents of the orthographic view, e.g. size 5 at aspect 1.6 gives top 5 and right 8.
    /// </summary>
    public static float top, bottom, right, left;
	// Use this for initialization
	void Start () 
    {
        totalTime = 0;
        top = Camera.main.orthographicSize;
        bottom = -top;
        right = (top * Camera.main.aspect);
        left = -right;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
