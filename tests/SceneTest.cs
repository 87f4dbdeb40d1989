/*
 * Base class for tests that build a level's objects by hand and run them frame by frame. Each
 * test's constructor resets the engine loop, the saved prefs and the static node and checkpoint
 * lists, then sends Console output into a writer the test can read. The helpers create objects at
 * an x position and attach components with preset fields, and Frames steps the loop at a fixed
 * rate with the given keys held. Test parallelization is disabled for the whole assembly, so only
 * one test at a time resets this shared static state.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Lays objects as a level's scene would and runs frames through the engine stand-in's player loop.
public abstract class SceneTest
{
    /// <summary>
    /// One frame is 1/60 s, so Frames(60) advances one second.
    /// </summary>
    protected const float Dt = 1 / 60f;
    protected readonly StringWriter printed = new StringWriter();

    protected SceneTest()
    {
        // The lists are static, so without clearing them nodes and checkpoints from an earlier
        // test would stay in the next one.
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
        Node.AllNodes.Clear();
        Checkpoint.AllCheckpoints.Clear();
        Console.SetOut(printed);
    }

    protected static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++) EngineLoop.RunFrame(Dt, keys);
    }

    protected static GameObject Obj(string name, float x = 0)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, 0, 0);
        return go;
    }

    // A collider that is not the player's.
    protected static Collider Other() => Obj("Rock").AddComponent<Collider>();

    // The level's first objects: GeneralScript with the node icon prefab. Returns the prefab.
    protected static GameObject Level()
    {
        var icon = Obj("NodeIcon");
        // The icon is kept inactive, as a prefab is, and GeneralScript only holds a reference to
        // it.
        icon.SetActive(false);
        Obj("General").AddComponent<GeneralScript>().NodeIcon = icon;
        return icon;
    }

    protected static Checkpoint CheckpointAt(int identifier, float x = 0)
    {
        var checkpoint = Obj("Checkpoint", x).AddComponent<Checkpoint>();
        checkpoint.identifier = identifier;
        return checkpoint;
    }

    protected static GameObject Player()
    {
        var player = Obj("Player");
        player.tag = "Player";
        player.AddComponent<CharacterController>();
        player.AddComponent<Animator>();
        var movement = player.AddComponent<PlayerMovementScript>();
        (movement.maxSpeed, movement.acceleration, movement.deceleration, movement.JumpForce, movement.midairAccelerationMultipier) = (8, 20, 5, 8, 0.5f);
        var health = player.AddComponent<PlayerHealth>();
        (health.MaxHP, health.invulnerabilityTime, health.healTime) = (100, 1, 3);
        health.HealthBar = Obj("HealthBar");
        health.HealthBar.AddComponent<Image>();
        return player;
    }

    protected static T NodeAt<T>(float x, int number) where T : Node, new()
    {
        // The object is named after the node type, so NodeAt<T> gives each node kind its own name.
        var node = Obj(typeof(T).Name, x).AddComponent<T>();
        node.number = number;
        return node;
    }

    // What shoots on LeftShift, Q or E: the bolt prefab (ConductRange 5) with its line prefab.
    protected static void Shooter(float x = 0)
    {
        var line = Obj("LightningLine");
        line.AddComponent<LineRenderer>();
        line.AddComponent<LightningLineSegmentScript>();
        line.SetActive(false);
        var bolt = Obj("Lightning");
        var lightning = bolt.AddComponent<LightningScript>();
        (lightning.ConductRange, lightning.LightningLine) = (5, line);
        // The bolt and its line are inactive prefabs, and the shooter holds the bolt's transform,
        // not the object.
        bolt.SetActive(false);
        Obj("Shooter", x).AddComponent<ShootLightningScript>().LightningPrefab = bolt.transform;
    }
}
