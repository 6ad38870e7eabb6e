// Stand-in for Unity's components, input, time, screen, PlayerPrefs, Application and inspector attributes.
// Picture and sound only hold state: nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public static Camera main => Object.FindObjectOfType<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 center = transform.position;
            float halfHeight = orthographicSize, halfWidth = orthographicSize * Screen.width / Screen.height;
            return new Vector3(center.x + (position.x / Screen.width * 2 - 1) * halfWidth,
                               center.y + (position.y / Screen.height * 2 - 1) * halfHeight, center.z + position.z);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public void AddForce(Vector2 force) => velocity += force;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public Transform transform => collider.transform;
    }

    public class PlatformEffector2D : Component
    {
        public float rotationalOffset;
        public float surfaceArc;
    }

    public class Sprite : Object
    {
        public Vector2 size = Vector2.one;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Bounds bounds => new Bounds { extents = Vector3.Scale(sprite.size, transform.lossyScale) / 2 };
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class Animator : Component
    {
        /// <summary>Not Unity's: the last trigger set, for the host to show.</summary>
        public string lastTrigger;
        public void SetTrigger(string name) => lastTrigger = name;
    }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    /// <summary>Set by the host; a press and a scroll last one frame.</summary>
    public static class Input
    {
        private static bool mouseHeld, mouseDown;
        private static float scroll;
        private static Touch[] touches = new Touch[0];

        public static Vector3 mousePosition { get; private set; }
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButton(int button) => mouseHeld;
        public static bool GetMouseButtonDown(int button) => mouseDown;
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scroll : 0;

        public static void SetMouse(bool held, Vector2 position)
        {
            mouseDown = held && !mouseHeld;
            mouseHeld = held;
            mousePosition = position;
        }

        public static void SetTouches(params Vector2[] positions) =>
            touches = positions.Select((p, i) => new Touch { position = p, deltaPosition = i < touches.Length ? p - touches[i].position : Vector2.zero }).ToArray();

        public static void Scroll(float delta) => scroll = delta;

        internal static void EndFrame()
        {
            mouseDown = false;
            scroll = 0;
            touches = touches.Select(t => new Touch { position = t.position }).ToArray();
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }

        internal static void Advance(float step)
        {
            deltaTime = step * timeScale;
            time += deltaTime;
            realtimeSinceStartup += step;
        }

        internal static void Reset()
        {
            timeScale = 1;
            deltaTime = time = realtimeSinceStartup = 0;
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 2220;
    }

    public static class Application
    {
        /// <summary>The folder named by the PONG_DATA environment variable, else Pong in the user's local data folder.</summary>
        public static string persistentDataPath =>
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("PONG_DATA") is string path && path != ""
                ? path : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Pong")).FullName;

        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    /// <summary>Kept in PlayerPrefs.txt in Application.persistentDataPath, written at each change.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, float> values;
        private static string loadedFrom;

        private static Dictionary<string, float> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                if (loadedFrom != file)
                {
                    loadedFrom = file;
                    values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('='))
                        .ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture)) : new Dictionary<string, float>();
                }
                return values;
            }
        }

        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out float value) ? value : defaultValue;

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        private static void Save() =>
            File.WriteAllLines(loadedFrom, values.Select(p => p.Key + "=" + p.Value.ToString("R", CultureInfo.InvariantCulture)));
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
    }
}
