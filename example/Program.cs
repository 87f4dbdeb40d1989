// The engine's part, done in code: lays the main menu and a level as their scenes would, clicks a menu
// button, then runs a frame at 1/60 s for each line of standard input, holding the keys named on it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Maps a menu name to its button object and the message that clicks it; LayMenu fills it.
Dictionary<string, (GameObject button, string method)> menu = null;
GameObject player = null, enemy = null;
bool quit = false;
// Ends the input loop once the quit button calls Application.Quit.
Application.quitting += () => quit = true;
// Scenes have no files, so this handler lays their objects. Any scene not named MainMenu gets the
// same level layout.
SceneManager.sceneLoaded += scene =>
{
    if (scene.name == "MainMenu") LayMenu();
    else LayLevel();
};

SceneManager.LoadScene("MainMenu");
// LoadScene only records the name, and the load happens as a frame ends, so this zero-length frame
// lays the menu before it is used.
EngineLoop.RunFrame(0);
EngineLoop.RunFrame(1 / 60f);
// The camera script has now set the view extents: top 5 and right 5 × 16/9 ≈ 8.89.
Console.WriteLine($"menu view: top {MainCameraMenuScript.top}, right {MainCameraMenuScript.right}");
// The first argument picks the button, NewGame by default. A name not in the menu throws.
var (button, method) = menu[args.Length > 0 ? args[0] : "NewGame"];
button.SendMessage(method);
// This frame carries out the load the click requested, and the sceneLoaded handler lays the level.
EngineLoop.RunFrame(1 / 60f);

int frame = 0;
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    // Each line holds space-separated KeyCode names, and every one is held for the frame. A blank
    // line holds nothing, and an unknown name throws.
    EngineLoop.RunFrame(1 / 60f, line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>).ToArray());
    // A destroyed object tests false, so the state is empty without a player and the enemy shows
    // as gone once it has been killed.
    string state = player ? $"player {player.transform.position} HP {player.GetComponent<PlayerHealth>().HP}, enemy {(enemy ? enemy.transform.position.x.ToString("F2") : "gone")}" : "";
    Console.WriteLine($"{++frame} {SceneManager.GetActiveScene().name} {state}");
}

void LayMenu()
{
    var camera = new GameObject("Main Camera") { tag = "MainCamera" };
    Camera view = camera.AddComponent<Camera>();
    view.orthographicSize = 5;
    view.aspect = 16 / 9f;
    camera.AddComponent<MainCameraMenuScript>();
    menu = new()
    {
        ["NewGame"] = (Button<NewGameButton>(), "NewGame"),
        ["Continue"] = (Button<ContinueButton>(), "ContinueGame"),
        ["Start"] = (Button<StartButtonMainMenuController>(), "DoStuff"),
        ["Controls"] = (Button<ControlsButtonScript>(), "DoStuff"),
        ["Quit"] = (Button<QuitGameButtonScript>(), "QuitGame"),
    };
}

GameObject Button<T>() where T : Component, new()
{
    var button = new GameObject(typeof(T).Name);
    button.AddComponent<T>();
    return button;
}

void LayLevel()
{
    var icon = new GameObject("NodeIcon");
    // The icon stays inactive and serves as the template that GeneralScript receives.
    icon.SetActive(false);
    new GameObject("General").AddComponent<GeneralScript>().NodeIcon = icon;
    // A player spawns at the checkpoint whose identifier is saved, and a new game seeds identifier
    // 1.
    new GameObject("Checkpoint").AddComponent<Checkpoint>().identifier = 1;

    player = new GameObject("Player") { tag = "Player" };
    player.AddComponent<CharacterController>();
    player.AddComponent<Animator>();
    PlayerMovementScript movement = player.AddComponent<PlayerMovementScript>();
    (movement.gravity, movement.maxSpeed, movement.acceleration, movement.deceleration, movement.JumpForce, movement.midairAccelerationMultipier) = (20, 8, 20, 5, 8, 0.5f);
    PlayerHealth health = player.AddComponent<PlayerHealth>();
    (health.MaxHP, health.invulnerabilityTime, health.healTime) = (100, 1, 3);
    health.HealthBar = new GameObject("HealthBar");
    health.HealthBar.AddComponent<Image>();
    var segment = new GameObject("LightningLine");
    segment.AddComponent<LineRenderer>();
    segment.AddComponent<LightningLineSegmentScript>();
    // The segment and the bolt stay inactive as templates that the lightning scripts copy.
    segment.SetActive(false);
    var bolt = new GameObject("Lightning");
    LightningScript lightning = bolt.AddComponent<LightningScript>();
    (lightning.ConductRange, lightning.LightningLine) = (5, segment);
    bolt.SetActive(false);
    player.AddComponent<ShootLightningScript>().LightningPrefab = bolt.transform;
    new GameObject("Camera").AddComponent<CameraScript>().player = player;

    enemy = new GameObject("Enemy");
    enemy.transform.position = new Vector3(4, 0, 0);
    enemy.AddComponent<CharacterController>();
    enemy.AddComponent<Animator>();
    EnemyMovmentScript patrol = enemy.AddComponent<EnemyMovmentScript>();
    // Cop is a child of the enemy, and its x scale flips whenever the patrol turns.
    patrol.Cop = new GameObject("Cop").transform;
    patrol.Cop.parent = enemy.transform;
    patrol.maxSpeed = 2;
    enemy.AddComponent<EnemyHealth>().MaxHP = 100;
    enemy.AddComponent<EnemyNode>();
}
