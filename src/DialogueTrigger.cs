/*
 * Shows Dialogue for duration seconds in the DialogueBox the first time an object with
 * PlayerMovementScript enters while isActive is set. It then disarms itself.
 */
using UnityEngine;

public class DialogueTrigger : MonoBehaviour
{
    public string Dialogue;
    public float duration;
    public bool isActive;
    public DialogueBox dialogueSystem;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        print("OnTriggerEnter");
        if(isActive){
            if (other.GetComponent<PlayerMovementScript>())
            {
                dialogueSystem.SetDialogue(Dialogue, duration);
                isActive = false;
            }
        }
    }
}
