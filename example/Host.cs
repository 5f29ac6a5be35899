// The host's commands: what the engine and a player's fingers would do to the loaded scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    static IEnumerable<GameObject> ActiveFirst() => Engine.Objects.OrderBy(g => g.activeInHierarchy ? 0 : 1);

    /// <summary>A scene object by name, active ones first.</summary>
    public static GameObject Get(string name) => ActiveFirst().FirstOrDefault(g => g.name == name);

    /// <summary>The scene's script of that type, active ones first.</summary>
    public static T Script<T>() => (T)Script(typeof(T));

    static object Script(Type type) => ActiveFirst().Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);

    /// <summary>Carries out one command line; false once the program should end.</summary>
    public static bool Execute(string line)
    {
        var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        try
        {
            switch (words[0])
            {
                case "run": Engine.Run(float.Parse(words[1], Invariant)); break;
                case "click": Click(words[1], words.Skip(2).ToArray()); break;
                case "touch" when words[1] == "up": Input.Lift(); break;
                case "touch":
                    Input.SetTouch(words[1] == "down" ? TouchPhase.Began : TouchPhase.Moved,
                        new Vector2(float.Parse(words[2], Invariant), float.Parse(words[3], Invariant)));
                    break;
                case "tilt": Input.acceleration = new Vector3(float.Parse(words[1], Invariant), 0, 0); break;
                case "trigger": Engine.Trigger(Get(words[1]), Other(words)); break;
                case "leave": Engine.Leave(Get(words[1]), Other(words)); break;
                case "collide": Engine.Collide(Get(words[1]), Other(words)); break;
                case "show": Show(); break;
                case "quit": Application.Quit(); break;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine($"{e.GetType().Name}: {e.Message}");
        }
        return !Engine.QuitRequested;
    }

    static void Click(string target, string[] args)
    {
        var parts = target.Split('.');
        var type = typeof(Player).Assembly.GetType(parts[0]);
        var method = type?.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == args.Length);
        if (method == null)
        {
            Console.WriteLine("no such button: " + target);
            return;
        }
        var values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, Invariant)).ToArray();
        try { method.Invoke(method.IsStatic ? null : Script(type), values); }
        catch (TargetInvocationException e) { Console.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message}"); }
    }

    // The other side of a contact: an active object with that tag, or a new blank one, always
    // new when a value is given.
    static GameObject Other(string[] words)
    {
        var found = words.Length > 3 ? null : GameObject.FindGameObjectWithTag(words[2]);
        if (found != null) return found;
        var made = new GameObject("contact " + words[2]) { tag = words[2] };
        made.SetActive(false);
        int value = words.Length > 3 ? int.Parse(words[3], Invariant) : 0;
        if (words[2] == "Money")
        {
            new GameObject("Glow").AddComponent<Light>().transform.parent = made.transform;
            made.AddComponent<Money>().MoneyVal = value;
        }
        if (words[2] == "Rope") made.AddComponent<Oxygen>().O2Val = value;
        made.AddComponent<BoxCollider2D>().isTrigger = true;
        made.SetActive(true);
        return made;
    }

    public static void Show()
    {
        var player = Script<Player>();
        var gm = GameManager.GM;
        Console.WriteLine(string.Format(Invariant,
            "player y={0:F1} level={1} distance={2} running={3} lives={4} breath={5:F1} speed={6:F1} skin={7} anim={8}",
            player.transform.position.y, player.Level, player.DistanceCount, player.GameRunning, player.AdditionalChance,
            player.BreathTimer, player.CurrentSpeed, player.skeleton.Skeleton.SkinName, player.skeleton.state.GetCurrent(0)?.AnimationName));
        Console.WriteLine(string.Format(Invariant, "money bank={0} run={1} best={2} time={3}",
            gm.MoneyInSafehouse, player.MoneyCollected, gm.BestDistance, Time.timeScale));
        Console.WriteLine("panels: " + string.Join(" ", MapScene.Panels.Where(p => Get(p)?.activeInHierarchy == true)));
        foreach (var text in Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>()).Where(t => t != null))
            Console.WriteLine($"text {text.gameObject.name}: {text.text}");
    }
}
