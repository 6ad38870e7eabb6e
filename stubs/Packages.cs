// Stand-in for Unity's UI, Audio and SceneManagement modules and for the TextMesh Pro and Volumetric Lines
// packages: state only, nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
        public float fillAmount = 1;
        public bool raycastTarget = true;
    }

    public class Slider : Component
    {
        /// <summary>
        /// A plain field with no range, so the tests store values such as -20; Unity's Slider
        /// clamps value to its minValue..maxValue and raises onValueChanged.
        /// </summary>
        public float value;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> values = new Dictionary<string, float>();

        /// <summary>
        /// Accepts any name and returns true, whereas Unity's AudioMixer returns false for a name
        /// that is not an exposed parameter.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>The host registers each scene's name and layout by build index (not Unity's API).</summary>
    public static class SceneManager
    {
        private static readonly Dictionary<int, (string name, Action layout)> scenes = new Dictionary<int, (string, Action)>();
        private static int? pending;
        private static Scene active;

        public static event Action<Scene> sceneLoaded;

        public static void Register(int buildIndex, string name, Action layout) => scenes[buildIndex] = (name, layout);
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
        public static Scene GetActiveScene() => active;

        /// <summary>At the end of a frame: all but DontDestroyOnLoad objects go, the scene is laid out, then wakes.</summary>
        internal static void LoadPending()
        {
            if (!(pending is int index))
                return;
            pending = null;
            foreach (GameObject gameObject in Engine.objects.ToList())
            {
                Transform root = gameObject.transform;
                while (root.parent != null)
                    root = root.parent;
                if (!root.gameObject.dontDestroyOnLoad)
                    Engine.Destroy(gameObject);
            }
            active = new Scene { name = scenes[index].name };
            Engine.loading = true;
            try
            {
                scenes[index].layout();
            }
            finally
            {
                Engine.loading = false;
            }
            sceneLoaded?.Invoke(active);
            foreach (GameObject gameObject in Engine.objects.ToList())
                Engine.Wake(gameObject);
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text;
    }

    public class TextMeshPro : TMP_Text { }

    public class TextMeshProUGUI : TMP_Text { }
}

namespace VolumetricLines
{
    public class VolumetricLineBehavior : UnityEngine.Component
    {
        public UnityEngine.Vector3 EndPos { get; set; }
    }
}
