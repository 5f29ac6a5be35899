// Each test starts the program afresh on the Map scene, as example/ builds it, with its own
// data folder, and drives it with the example's commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter Output = new StringWriter();
    readonly string dataPath = Directory.CreateTempSubdirectory().FullName;

    protected SceneTest()
    {
        Console.SetOut(Output);
        Application.persistentDataPath = dataPath;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(dataPath, true);
    }

    protected static Player Player => Host.Script<Player>();
    protected static GameManager GM => GameManager.GM;
    protected static MainMenuController Menu => MainMenuController.MC;

    /// <summary>A new start of the program on the Map scene.</summary>
    protected static void Start() => MapScene.Load();

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Host.Execute(command);
    }

    /// <summary>Starts, dives and swims until the run is on.</summary>
    protected static void Dive()
    {
        Start();
        Do("click MainMenuController.StartGame", "run 1.1");
    }

    protected static void Depth(float depth)
    {
        var p = Player.transform.position;
        Player.transform.position = new Vector3(p.x, -depth, p.z);
    }

    protected static bool Shown(string name) => Host.Get(name).activeInHierarchy;

    protected static string Label(string name) => Host.Get(name).GetComponent<UnityEngine.UI.Text>().text;

    protected string Printed() => Output.ToString();

    /// <summary>A blank enemy added to the scene beside the Player, 20 below the surface.</summary>
    protected static MonoBehaviour Enemy(Type type, float speed = 1)
    {
        var enemy = new GameObject(type.Name) { tag = "Enemy" };
        enemy.transform.position = new Vector3(0, -20, 0);
        enemy.AddComponent<Rigidbody2D>();
        var script = (MonoBehaviour)enemy.AddComponent(type);
        foreach (var name in new[] { "RotatingSpeed", "Distance", "Limit", "LeftDistance", "RightDistance", "UpDownDistance" })
            type.GetField(name)?.SetValue(script, 5f);
        type.GetField("MovingSpeed").SetValue(script, speed);
        return script;
    }

    protected static T Enemy<T>(float speed = 1) where T : MonoBehaviour => (T)Enemy(typeof(T), speed);
}
