using UnityEngine;

public class CloseDialogue : MonoBehaviour
{
    public DialogueBox dialogueSystem;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Closes the shared dialogue box early when the player walks into this trigger.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        print("OnTriggerEnter");
        if (other.GetComponent<PlayerMovementScript>())
        {
            dialogueSystem.Close();
        }
    }
}
