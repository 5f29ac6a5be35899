// Stand-in for Unity's UI, audio mixer and scene manager (UnityEngine.UI, UnityEngine.Audio,
// UnityEngine.SceneManagement): components that only hold their values, a mixer of named
// levels, and a build list of scenes whose loading is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> levels = new Dictionary<string, float>();

        public bool GetFloat(string name, out float value)
        {
            value = levels.TryGetValue(name, out var level) ? level : 0;
            return true;
        }

        public bool SetFloat(string name, float value)
        {
            levels[name] = value;
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The host's build list.</summary>
        public static string[] BuildList = { "Map" };
        static int active;

        public static Scene GetActiveScene() => new Scene { buildIndex = active, name = BuildList[active] };

        public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(BuildList, sceneName));

        public static void LoadScene(int sceneBuildIndex)
        {
            active = sceneBuildIndex;
            Console.WriteLine("scene: " + BuildList[active]);
        }
    }
}
