using UnityEngine;

public class LevelTransitionTrigger : MonoBehaviour
{
    public string TargetLevel="";

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Order matters: ResetSave writes "LevelOne", then SetSaveScene overwrites it with the target
    /// before loading.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        print("OnTriggerEnter");
        if (other.GetComponent<PlayerMovementScript>())
        {
            Checkpoint.ResetSave();
            Checkpoint.SetSaveScene(TargetLevel);
            Checkpoint.loadScene();
        }
    }
}
