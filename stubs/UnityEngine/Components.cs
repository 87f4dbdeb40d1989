// Stand-in for the game engine, not the engine: its built-in components, input, saved settings and
// physics, as plain as lets the scripts run. There are no colliders but a floor at y = 0.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize, aspect;

        public static Camera main => GameObject.all.Find(g => g.tag == "MainCamera")?.GetComponent<Camera>();
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    [Flags]
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    // Walls and ceilings are the host's to report, by setting isGrounded and collisionFlags before a frame.
    public class CharacterController : Collider
    {
        public bool isGrounded;
        public CollisionFlags collisionFlags;

        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position;
            isGrounded = p.y + motion.y <= 0;
            collisionFlags = isGrounded ? CollisionFlags.Below : CollisionFlags.None;
            transform.position = new Vector3(p.x + motion.x, isGrounded ? 0 : p.y + motion.y, p.z + motion.z);
        }
    }

    public class ControllerColliderHit
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            return false;
        }
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[2];
        public Color startColor, endColor;

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public enum KeyCode { A, D, E, Q, Space, LeftShift, LeftArrow, RightArrow }

    // The host hands in the keys held in each frame through EngineLoop.RunFrame.
    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        internal static void NextFrame(params KeyCode[] keys)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
    }

    // Kept in memory and written through to a file in the working folder, read on first use.
    public static class PlayerPrefs
    {
        const string FilePath = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(FilePath)
            ? File.ReadLines(FilePath).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "=" + pair.Value));
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // No scene files: on sceneLoaded the host lays the scene's objects.
    public static class SceneManager
    {
        static string active = "", pending;

        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = active };
        public static void LoadScene(string sceneName) => pending = sceneName;

        // At the end of the frame: every object is destroyed, then the scene is the active one.
        internal static void LoadPending()
        {
            if (pending == null) return;
            foreach (GameObject go in GameObject.all.ToArray()) Object.Destroy(go);
            active = pending;
            pending = null;
            sceneLoaded?.Invoke(GetActiveScene());
        }
    }
}
