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
}
