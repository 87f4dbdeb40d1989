/*
 * Checks level scripts driven by trigger messages: dialogue boxes that open and close, an exit
 * that saves progress and loads the next level, and a fade-in overlay. Helpers build a dialogue
 * box from an Animator and a Text, plus triggers that point at it. Triggers receive colliders
 * through SendMessage, and Other() supplies a collider that is not the player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    static DialogueBox Box()
    {
        var box = Obj("DialogueBox");
        box.AddComponent<Animator>();
        var dialogue = box.AddComponent<DialogueBox>();
        dialogue.text = Obj("Text").AddComponent<Text>();
        return dialogue;
    }

    static DialogueTrigger Trigger(DialogueBox box, string text, float duration)
    {
        var trigger = Obj("DialogueTrigger").AddComponent<DialogueTrigger>();
        (trigger.Dialogue, trigger.duration, trigger.isActive, trigger.dialogueSystem) = (text, duration, true, box);
        return trigger;
    }

    [Fact]
    public void DialogueTriggerShowsItsTextOnceAndTheBoxClosesAfterDuration()
    {
        CheckpointAt(1);
        var player = Player().GetComponent<CharacterController>();
        var box = Box();
        var anim = box.GetComponent<Animator>();
        var trigger = Trigger(box, "Hello", 2).gameObject;
        Frames(1);
        trigger.SendMessage("OnTriggerEnter", Other());
        // A collider other than the player's is ignored, so the box text is still unset.
        Assert.Null(box.text.text);
        trigger.SendMessage("OnTriggerEnter", player);
        Assert.Equal("Hello", box.text.text);
        Assert.False(anim.GetBool("Close"));
        Frames(60);
        // Entering a second time does not restart the countdown. The box still closes 121 frames
        // after the first entry, not 120 frames after this one.
        trigger.SendMessage("OnTriggerEnter", player);
        Frames(60);
        Assert.False(anim.GetBool("Close"));
        Frames(1);
        Assert.True(anim.GetBool("Close"));
    }

    [Fact]
    public void CloseDialogueClosesTheBoxEarlyForThePlayer()
    {
        CheckpointAt(1);
        var player = Player().GetComponent<CharacterController>();
        var box = Box();
        var anim = box.GetComponent<Animator>();
        var closer = Obj("CloseDialogue").AddComponent<CloseDialogue>();
        closer.dialogueSystem = box;
        Frames(1);
        Trigger(box, "Hello", 5).gameObject.SendMessage("OnTriggerEnter", player);
        // The closer ignores other colliders and closes the box only when the player touches it,
        // well before the 5-second duration.
        closer.gameObject.SendMessage("OnTriggerEnter", Other());
        Assert.False(anim.GetBool("Close"));
        closer.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.True(anim.GetBool("Close"));
    }

    [Fact]
    public void LevelTransitionSavesTheTargetWithCheckpointResetAndLoadsIt()
    {
        PlayerPrefs.SetInt("Checkpoint", 4);
        CheckpointAt(4);
        var player = Player().GetComponent<CharacterController>();
        var exit = Obj("Exit").AddComponent<LevelTransitionTrigger>();
        exit.TargetLevel = "LevelTwo";
        Frames(1);
        exit.gameObject.SendMessage("OnTriggerEnter", Other());
        // The frame shows that the non-player entry requested no load, because the active scene
        // name is still empty.
        Frames(1);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        exit.gameObject.SendMessage("OnTriggerEnter", player);
        // The exit saves Checkpoint -1 and the target level before any frame runs, so the next
        // level starts from its first checkpoint.
        Assert.Equal(-1, PlayerPrefs.GetInt("Checkpoint"));
        Assert.Equal("LevelTwo", PlayerPrefs.GetString("Level"));
        Frames(1);
        Assert.Equal("LevelTwo", SceneManager.GetActiveScene().name);
        // The scene load at the end of the frame destroys every object, and that empties the
        // checkpoint list.
        Assert.Empty(Checkpoint.AllCheckpoints);
    }

    [Fact]
    public void LevelFadeInClearsItsOverlayOverASecondThenGoes()
    {
        var overlay = Obj("Fade");
        var image = overlay.AddComponent<Image>();
        overlay.AddComponent<LevelFadeIn>();
        Frames(31);
        // After 31 frames the overlay is black and half transparent. Another 30 frames clear it
        // completely, and the fade object then destroys itself.
        Assert.Equal(new Color(0, 0, 0, 0.5f).a, image.color.a, 3);
        Assert.Equal(0, image.color.r);
        Frames(30);
        Assert.False(overlay);
    }
}
