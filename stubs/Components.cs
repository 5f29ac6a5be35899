// Stand-in for the Unity engine's built-in components and services (UnityEngine): plain 2D
// physics, camera, screen, touch input, lights, renderers, animator, audio, application, logging
// and the Social API's local platform. Nothing is drawn or played: what would be shown or heard
// is printed as one short line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;

        public void MovePosition(Vector2 position) =>
            transform.position = new Vector3(position.x, position.y, transform.position.z);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            var pair = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
            if (ignore) ignored.Add(pair); else ignored.Remove(pair);
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) =>
            ignored.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main =>
            GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        // The orthographic view around the camera: the screen's centre is the camera's position.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float height = orthographicSize * 2, width = height * Screen.width / Screen.height;
            var centre = transform.position;
            return new Vector3(centre.x + (position.x / Screen.width - 0.5f) * width,
                               centre.y + (position.y / Screen.height - 0.5f) * height,
                               centre.z + position.z);
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Touch? finger;

        public static Vector3 acceleration { get; set; }
        public static int touchCount => finger.HasValue ? 1 : 0;
        public static Touch[] touches => finger.HasValue ? new[] { finger.Value } : new Touch[0];

        /// <summary>The host's finger: Began, Moved or Ended for one frame, as the engine reports it.</summary>
        public static void SetTouch(TouchPhase phase, Vector2 position) => finger = new Touch { phase = phase, position = position };

        public static void Lift()
        {
            if (finger.HasValue) SetTouch(TouchPhase.Ended, finger.Value.position);
        }

        internal static void NextFrame()
        {
            if (!finger.HasValue) return;
            var phase = finger.Value.phase;
            if (phase == TouchPhase.Ended) finger = null;
            else if (phase != TouchPhase.Stationary) SetTouch(TouchPhase.Stationary, finger.Value.position);
        }

        internal static void Reset()
        {
            finger = null;
            acceleration = Vector3.zero;
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Sprite : Object
    {
        public Bounds bounds = new Bounds { size = new Vector3(1, 1, 0) };
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TrailRenderer : Component { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => Console.WriteLine(clip == null ? "music: stop" : "music: " + clip.name);
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);
        public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine("sound: " + clip?.name);
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = ".";

        public static void Quit() => Engine.Quit();
        public static void OpenURL(string url) => Console.WriteLine("open: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    /// <summary>The Social API on a local platform: one signed-in user, scores and progress kept here.</summary>
    public static class Social
    {
        /// <summary>The best score reported to each board.</summary>
        public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

        /// <summary>The progress of each achievement.</summary>
        public static readonly Dictionary<string, double> Progress = new Dictionary<string, double>();

        public static SocialPlatforms.ILocalUser localUser { get; } = new SocialPlatforms.LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Scores[board] = Scores.TryGetValue(board, out var best) ? Math.Max(best, score) : score;
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Progress[achievementID] = progress;
            callback(true);
        }

        public static void ShowLeaderboardUI() =>
            Console.WriteLine("leaderboards: " + string.Join(", ", Scores.Select(s => s.Key + "=" + s.Value)));

        public static void ShowAchievementsUI() =>
            Console.WriteLine("achievements: " + string.Join(", ", Progress.Select(p => p.Key + "=" + p.Value)));

        internal static void Reset()
        {
            Scores.Clear();
            Progress.Clear();
            ((SocialPlatforms.LocalUser)localUser).authenticated = false;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    class LocalUser : ILocalUser
    {
        public bool authenticated { get; internal set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Only here so that the namespace exists; the scripts use nothing of it.</summary>
    public static class NamespaceMarker { }
}
