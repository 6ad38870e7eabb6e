// The host's part of a built game: the DataHolder asset, the scenes, the frames and the typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static DataHolder Data { get; private set; }
    public static AudioMixer Mixer { get; private set; }
    /// <summary>The current scene's objects by name, inactive ones too.</summary>
    public static readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();
    /// <summary>What a click on an object calls besides its own components: the targets wired to its button.</summary>
    public static readonly Dictionary<GameObject, Component[]> Wires = new Dictionary<GameObject, Component[]>();
    public static TextWriter Output = Console.Out;
    public static bool Quit { get; private set; }

    static Host()
    {
        SceneManager.sceneLoaded += scene => Output.WriteLine("scene: " + scene.name);
        Application.quitting += () => Quit = true;
    }

    /// <summary>Reads the asset, registers the scenes and loads scene 0, as the player does.</summary>
    public static void Start()
    {
        Engine.Reset();
        Quit = false;
        Data = LoadDataHolder(Path.Combine(AppContext.BaseDirectory, "DataHolder.tsv"));
        Mixer = new AudioMixer { name = "AudioMixer" };
        Scenes.Register();
        SceneManager.LoadScene(0);
        Wait(3 / 60f);
    }

    /// <summary>One node a row: name, id, type, price, parent, state, description; a header row first.</summary>
    private static DataHolder LoadDataHolder(string path)
    {
        DataHolder holder = ScriptableObject.CreateInstance<DataHolder>();
        holder.name = "DataHolder";
        holder.nodes = new List<Node>();
        foreach (string[] row in File.ReadAllLines(path).Skip(1).Select(l => l.Split('\t')))
        {
            Node node = ScriptableObject.CreateInstance<Node>();
            node.name = row[0];
            node.id = float.Parse(row[1], CultureInfo.InvariantCulture);
            node.type = Enum.Parse<Node.Type>(row[2]);
            node.price = int.Parse(row[3]);
            node.parent = holder.nodes.FirstOrDefault(n => n.name == row[4]);
            node.parent?.children.Add(node);
            node.state = Enum.Parse<Node.State>(row[5]);
            node.description = row[6];
            node.children = new List<Node>();
            holder.nodes.Add(node);
        }
        return holder;
    }

    /// <summary>Runs frames of 1/60 s for this many seconds, and at least one.</summary>
    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds * 60)); i++)
            Engine.Step(1 / 60f);
    }

    /// <summary>Carries out one typed command; false once the game should end.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
        try
        {
            switch (words.FirstOrDefault())
            {
                case null: break;
                case "quit": return false;
                case "wait": Wait(numbers[0]); break;
                case "press": Input.SetMouse(true, new Vector2(numbers[0], numbers[1])); break;
                case "release": Input.SetMouse(false, Input.mousePosition); break;
                case "touch":
                    Input.SetTouches(Enumerable.Range(0, numbers.Length / 2).Select(i => new Vector2(numbers[2 * i], numbers[2 * i + 1])).ToArray());
                    break;
                case "untouch": Input.SetTouches(); break;
                case "scroll": Input.Scroll(numbers[0]); break;
                case "click": Click(words[1], words[2], words.Length > 3 ? numbers[2] : (float?)null); break;
                case "show": Show(); break;
                default: Output.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            Output.WriteLine("error: " + e.Message);
        }
        return !Quit;
    }

    /// <summary>What a Button, Slider or EventTrigger wired to that method does; refused as Unity's event system would.</summary>
    public static void Click(string objectName, string method, float? number = null)
    {
        if (!Objects.TryGetValue(objectName, out GameObject target) || !target.activeInHierarchy)
        {
            Output.WriteLine("refused: no active object " + objectName);
            return;
        }
        if (target.GetComponent<Image>() is Image image && !image.raycastTarget)
        {
            Output.WriteLine("refused: " + objectName + " takes no clicks now");
            return;
        }
        if (number is float value && target.GetComponent<Slider>() is Slider slider)
            slider.value = value;
        Component[] wired = Wires.TryGetValue(target, out Component[] w) ? w : new Component[0];
        foreach (Component component in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(c => c.gameObject == target).Concat(wired))
        {
            MethodInfo info = component.GetType().GetMethod(method);
            if (info == null)
                continue;
            info.Invoke(component, info.GetParameters().Length == 0 ? null : new object[] { Convert.ChangeType(number ?? 0, info.GetParameters()[0].ParameterType) });
            return;
        }
        Output.WriteLine("refused: " + objectName + " has no " + method);
    }

    /// <summary>The scene's name, each active object with its position and what it shows, the mixer and timeScale.</summary>
    public static void Show()
    {
        Output.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            string line = "  " + t.name + " " + t.position;
            if (t.GetComponent<Camera>() is Camera camera)
                line += " size=" + camera.orthographicSize;
            if (t.GetComponent<TMP_Text>() is TMP_Text text)
                line += " text=\"" + text.text?.Replace("\n", "\\n") + "\"";
            if (t.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
                line += " sprite=" + sprite.sprite?.name + " color=" + sprite.color;
            if (t.GetComponent<Image>() is Image image)
                line += " color=" + image.color + " fill=" + image.fillAmount.ToString("F2");
            if (t.GetComponent<Slider>() is Slider slider)
                line += " value=" + slider.value;
            if (t.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying)
                line += " playing=" + audio.clip?.name;
            if (t.GetComponent<Animator>() is Animator animator && animator.lastTrigger != null)
                line += " trigger=" + animator.lastTrigger;
            Output.WriteLine(line);
        }
        Output.WriteLine("mixer: bgm=" + (Mixer.GetFloat("bgm", out float bgm) ? bgm.ToString() : "-")
            + " sfx=" + (Mixer.GetFloat("sfx", out float sfx) ? sfx.ToString() : "-") + "; timeScale=" + Time.timeScale);
    }
}
