/*
 * Shows a line of text through the Animator's "Close" flag and hides it once duration seconds have
 * passed. SetDialogue closes the box, swaps the text, resets the timer and reopens it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueBox : MonoBehaviour
{
    public string dialogue;
    public Text text;
    private float t;
    public float duration;
    private Animator anim;
    // Use this for initialization
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        t += Time.deltaTime;
        // After the time is up, Close runs on every frame, but it only sets the same flag again.
        if(t>duration){
            Close();
        }
    }
    public void SetDialogue(string txt, float time)
    {
        Close();
        dialogue = txt;
        text.text = txt;
        duration = time;
        t = 0;
        Open();
    }

    public void Open()
    {
        anim.SetBool("Close", false);
    }
    public void Close()
    {anim.SetBool("Close", true);}
}
