/*
 * Checks the player's spawn, saving, walking, jumping, collisions, health, healing and hazards,
 * along with the following camera. Tests hold keys through Frames and read single-frame
 * displacements with StepX. The expected values use max speed 8, acceleration 20, deceleration 5,
 * jump force 8, gravity 20 and a midair factor of 0.5. Before any frame that must see a wall or
 * ceiling, a test sets collisionFlags, because CharacterController.Move overwrites them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void PlayerSpawnsAtTheSavedCheckpointTheLaterOfTwoWinning()
    {
        PlayerPrefs.SetInt("Checkpoint", 2);
        CheckpointAt(1);
        CheckpointAt(2, 10);
        // Two checkpoints share the saved identifier 2, and the one created later, at (20, 5, 3),
        // wins.
        CheckpointAt(2, 20).transform.position = new Vector3(20, 5, 3);
        var player = Player();
        Frames(1);
        Assert.Equal(20, player.transform.position.x);
        // y matches only to one decimal place, allowing for a frame of movement after spawning,
        // while z is forced to 0.
        Assert.Equal(5, player.transform.position.y, 1);
        Assert.Equal(0, player.transform.position.z);
    }

    [Fact]
    public void TouchCheckpointSavesOnceAndOnlyForThePlayer()
    {
        PlayerPrefs.SetInt("Checkpoint", 1);
        var touch = CheckpointAt(3, 5);
        touch.saveOnTouch = true;
        var plain = CheckpointAt(4, 8);
        var player = Player().GetComponent<CharacterController>();
        touch.gameObject.SendMessage("OnTriggerEnter", Other());
        plain.gameObject.SendMessage("OnTriggerEnter", player);
        // A non-player collider is ignored, and a checkpoint without saveOnTouch saves nothing
        // even for the player.
        Assert.Equal(1, PlayerPrefs.GetInt("Checkpoint"));
        touch.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.Equal(3, PlayerPrefs.GetInt("Checkpoint"));
        PlayerPrefs.SetInt("Checkpoint", 1);
        touch.gameObject.SendMessage("OnTriggerEnter", player);
        // After the first save, touching the same checkpoint again does not save again.
        Assert.Equal(1, PlayerPrefs.GetInt("Checkpoint"));
    }

    /// <summary>
    /// Returns the x distance the player covers in one frame while holding the given keys.
    /// </summary>
    static float StepX(GameObject player, params KeyCode[] keys)
    {
        float x = player.transform.position.x;
        Frames(1, keys);
        return player.transform.position.x - x;
    }

    [Fact]
    public void WalkingAcceleratesToMaxSpeedTurnsSharplyAndDecelerates()
    {
        CheckpointAt(1);
        var player = Player();
        var anim = player.GetComponent<Animator>();
        Frames(30, KeyCode.RightArrow);
        // After 30 frames of acceleration the speed is capped at 8, so a frame moves 8 × Dt.
        Assert.Equal(8 * Dt, StepX(player, KeyCode.D), 4);
        Assert.True(player.transform.localScale.x > 0);
        Assert.True(anim.GetBool("Walking"));
        // Reversing on the ground drops the speed to 0 and then accelerates it by 20 × Dt, so the
        // frame moves -20 × Dt × Dt.
        Assert.Equal(-20 * Dt * Dt, StepX(player, KeyCode.A), 4);
        Assert.True(player.transform.localScale.x < 0);
        Frames(30, KeyCode.LeftArrow);
        // With no key held, speed 8 shrinks by the factor (1 − 5 × Dt) before the move, and the
        // walking flag clears.
        Assert.Equal(-8 * (1 - 5 * Dt) * Dt, StepX(player), 4);
        Assert.False(anim.GetBool("Walking"));
    }

    [Fact]
    public void JumpLeavesTheGroundAndKeepsMomentumInTheAir()
    {
        CheckpointAt(1);
        var player = Player();
        var anim = player.GetComponent<Animator>();
        Frames(30, KeyCode.D);
        Frames(1, KeyCode.D, KeyCode.Space);
        // In the jump frame, y rises by exactly 8 × Dt, so gravity has not yet reduced the jump
        // speed.
        Assert.Equal(8 * Dt, player.transform.position.y, 4);
        Assert.True(anim.GetBool("Jump"));
        // Reversing in midair only slows the player, by 20 × 0.5 × Dt, rather than zeroing the
        // speed.
        Assert.Equal((8 - 20 * 0.5f * Dt) * Dt, StepX(player, KeyCode.A), 4);
        Frames(120);
        Assert.Equal(0, player.transform.position.y);
        Assert.False(anim.GetBool("Jump"));
    }

    [Fact]
    public void WallStopsAndCeilingCancelsTheRiseOnce()
    {
        CheckpointAt(1);
        var player = Player();
        var controller = player.GetComponent<CharacterController>();
        Frames(30, KeyCode.D);
        controller.collisionFlags = CollisionFlags.Sides;
        Frames(1, KeyCode.D);
        // The wall frame zeroes the speed, so the next frame starts again from rest and moves 20 ×
        // Dt × Dt.
        Assert.Equal(20 * Dt * Dt, StepX(player, KeyCode.D), 4);
        Frames(1, KeyCode.Space);
        float y = player.transform.position.y;
        controller.collisionFlags = CollisionFlags.Above;
        Frames(1);
        // The first ceiling contact cancels the rise, leaving y unchanged for that frame.
        Assert.Equal(y, player.transform.position.y);
        controller.collisionFlags = CollisionFlags.Above;
        Frames(1);
        // A second ceiling contact only lets gravity pull the player down from rest, by 20 × Dt ×
        // Dt.
        Assert.Equal(y - 20 * Dt * Dt, player.transform.position.y, 4);
    }

    [Fact]
    public void CameraStartsLevelWithThePlayerAndFollows()
    {
        var player = Obj("Player", 5);
        player.transform.position = new Vector3(5, 2, 0);
        var camera = Obj("Camera");
        camera.transform.position = new Vector3(0, 10, -10);
        camera.AddComponent<CameraScript>().player = player;
        Frames(1);
        // The camera takes the player's height at once and eases x toward the player's 5. After
        // 300 frames it has settled there, and its z stays -10.
        Assert.Equal(2, camera.transform.position.y);
        Assert.InRange(camera.transform.position.x, 0.001f, 1);
        Frames(300);
        Assert.Equal(5, camera.transform.position.x, 1);
        Assert.Equal(-10, camera.transform.position.z);
    }

    [Fact]
    public void DamageLowersHpAndBarAndIsIgnoredWhileInvulnerable()
    {
        CheckpointAt(1);
        var health = Player().GetComponent<PlayerHealth>();
        var bar = health.HealthBar;
        // Waiting 61 frames gets past the spawn invulnerability, so the first damage counts.
        Frames(61);
        Assert.Equal(Color.red, bar.GetComponent<Image>().color);
        health.Damage(30);
        Assert.Equal(70, health.HP);
        // The bar scales to HP / MaxHP, here 70 / 100, and turns white while the player is
        // invulnerable.
        Assert.Equal(0.7f, bar.transform.localScale.x, 4);
        Assert.Equal(Color.white, bar.GetComponent<Image>().color);
        health.Damage(30);
        Assert.Equal(70, health.HP);
        Frames(61);
        health.Damage(10);
        Assert.Equal(60, health.HP);
    }

    [Fact]
    public void HealsAfterHealTimeUpToMaxHp()
    {
        CheckpointAt(1);
        var health = Player().GetComponent<PlayerHealth>();
        Frames(61);
        health.Damage(40);
        Frames(170);
        // 170 frames are still within the heal delay, so HP stays at 60. Over the next 130 frames
        // healing starts but does not finish, and it stops at 100 with a full bar.
        Assert.Equal(60, health.HP);
        Frames(130);
        Assert.InRange(health.HP, 61, 99);
        Frames(60 * 30);
        Assert.Equal(100, health.HP);
        Assert.Equal(1, health.HealthBar.transform.localScale.x);
    }

    [Fact]
    public void HazardsHurtKillOrTakeNoAction()
    {
        PlayerPrefs.SetString("Level", "LevelTwo");
        CheckpointAt(1);
        var player = Player();
        var health = player.GetComponent<PlayerHealth>();
        var collider = player.GetComponent<CharacterController>();
        var spikes = Obj("Spikes").AddComponent<SpikesScipt>();
        spikes.Damage = 25;
        Frames(61);
        spikes.gameObject.SendMessage("OnTriggerEnter", collider);
        Assert.Equal(75, health.HP);
        Frames(61);
        Obj("KillBox").AddComponent<KillBox>().gameObject.SendMessage("OnTriggerEnter", collider);
        Frames(1);
        Assert.Equal(75, health.HP);
        // The kill box changes neither HP nor the scene.
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Obj("KillTrigger").AddComponent<KillTrigger>().gameObject.SendMessage("OnTriggerEnter", collider);
        Assert.True(health.HP <= 0);
        Frames(1);
        // The kill trigger takes HP to 0 or below, and the next frame loads the saved level. That
        // load destroys the player.
        Assert.Equal("LevelTwo", SceneManager.GetActiveScene().name);
        Assert.False(player);
    }
}
