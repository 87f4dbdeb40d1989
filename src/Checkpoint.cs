/*
 * Tracks checkpoints in a static registry and stores progress in PlayerPrefs under "Level" (a
 * scene name) and "Checkpoint" (an identifier). Each checkpoint adds itself in Start and removes
 * itself in OnDestroy. A player entering a saveOnTouch trigger records its identifier,
 * getCheckpoint finds a checkpoint by identifier, and loadScene loads the stored scene. ResetSave
 * writes -1, and the next checkpoint Start turns that into 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class Checkpoint : MonoBehaviour
{
    public static List<Checkpoint> AllCheckpoints = new List<Checkpoint>();
    public bool saveOnTouch;
    public int identifier;
    private static bool onStartDone;

    // Use this for initialization
    void Start()
    {
        AllCheckpoints.Add(gameObject.GetComponent<Checkpoint>());
        onStart();
    }

    void OnDestroy()
    {
        // The list is static and outlives scene loads, so a destroyed checkpoint has to leave it.
        AllCheckpoints.Remove(this);
    }

    public static void saveScene(){
        PlayerPrefs.SetString("Level", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
    public static void SetSaveScene(string scene){
        PlayerPrefs.SetString("Level", scene);
    }
    public static void loadScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(PlayerPrefs.GetString("Level", "LevelOne"));
    }

    static void onStart(){
        if(!onStartDone && PlayerPrefs.GetInt("Checkpoint", -1)==-1){
            PlayerPrefs.SetInt("Checkpoint", 1);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static Checkpoint getCheckpoint(int id){
        Checkpoint ret = new Checkpoint();
        AllCheckpoints.ForEach(thisCheckpoint => {
            MonoBehaviour.print(thisCheckpoint.identifier);
            // A match does not end the loop, so with duplicate identifiers the last registered
            // checkpoint wins.
            if(thisCheckpoint.identifier == id ){
                ret = thisCheckpoint;
            }
        });
        return ret;
    }

    public static void ResetSave(){
        PlayerPrefs.SetInt("Checkpoint", -1);
        PlayerPrefs.SetString("Level", "LevelOne");
    }

    private void OnTriggerEnter(Collider other)
    {
        if(saveOnTouch){
            if (other.GetComponent<PlayerMovementScript>())
            {
                PlayerPrefs.SetInt("Checkpoint", identifier);
                saveOnTouch = false;
                print("checkpoint");
            }
        }
    }
}
