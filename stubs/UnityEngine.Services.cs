// Stand-in for Unity's services, assets and UI, not a rebuild: PlayerPrefs in memory, Debug and
// Application print a line, audio prints the clip it plays (no sound device), renderers and UI
// hold their values, and Resources reads text files copied beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and vanish when the program ends, whereas Unity's PlayerPrefs
        /// are kept between runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("[log] " + message);
        public static void LogError(object message) => Console.WriteLine("[error] " + message);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>No browser here: prints the address.</summary>
        public static void OpenURL(string url) => Console.WriteLine("[url] " + url);
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute, loop;
        public void Play() => Print(clip);
        public void PlayOneShot(AudioClip oneShot) => Print(oneShot);
        void Print(AudioClip c) => Console.WriteLine($"[sound] {name} plays {(c ? c.name : "nothing")}{(mute || AudioListener.volume == 0 ? " (muted)" : "")}");
    }

    public class Camera : Behaviour { }
    public class TextMesh : Component { public string text = ""; }
    public class MeshRenderer : Component { public bool enabled = true; }
    public class Texture : Object { public Texture(string name) { this.name = name; } }
    public class Material : Object { public Texture mainTexture; }
    public class Sprite : Object { public Sprite(string name) { this.name = name; } }
    public class SpriteRenderer : Component { public Sprite sprite; }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>Reads Resources/PATH.* beside the program as a TextAsset.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            // First throws when no file matches, whereas Unity's Resources.Load returns null for a
            // missing asset.
            string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").First();
            // Every load gives a TextAsset, so asking for any other T fails the cast.
            return (T)(Object)new TextAsset { name = path, text = File.ReadAllText(file) };
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }
    public class Image : Component { public Sprite sprite; }
    public class Button : Component { public bool interactable = true; }

    public class Dropdown : Component
    {
        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }

        public List<OptionData> options = new List<OptionData>();
        public Text captionText;
        /// <summary>What a pick calls, as wired in the editor.</summary>
        public readonly List<Action<int>> onValueChanged = new List<Action<int>>();
        int selected;

        public int value
        {
            get => selected;
            set
            {
                bool changed = selected != value;
                selected = value;
                captionText.text = options[value].text;
                if (changed)
                        foreach (Action<int> listener in onValueChanged.ToList()) listener(value);
            }
        }
    }
}
