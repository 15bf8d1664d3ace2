using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as example/ does, on fresh prefs, and acts through the same typed commands that
/// stand for a player's taps. Everything the game prints is kept in Out.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        ServerDataHandler.Instance.CommonData.Discount.isAvailable = true;
        ThirdPersonController.WeekendCount = 3;
    }

    public void Dispose() => Console.SetOut(console);

    protected string Out => output.ToString();

    protected static void Launch(params (string key, int value)[] prefs)
    {
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        Scenes.Start();
    }

    /// <summary>Runs a typed command, which must reach its target.</summary>
    protected static void Tap(string command)
    {
        string said = Commands.Run(command);
        Assert.False(said.StartsWith("unknown") || said.StartsWith("no ") || said.StartsWith("cannot") || said.StartsWith("[exception]"), said);
    }

    protected static void Wait(float seconds) => EngineLoop.Run(seconds);

    protected static GameObject Obj(string name) => EngineLoop.Live().Last(g => g.name == name);
    protected static bool Shown(string name) => EngineLoop.Live().Any(g => g.name == name && g.activeInHierarchy);
    protected static string Text(string name) => Obj(name).GetComponent<UnityEngine.UI.Text>()?.text ?? Obj(name).GetComponent<TextMesh>().text;
    protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    /// <summary>From the menu (bonus already claimed) into the yard.</summary>
    protected static void EnterYard(params (string key, int value)[] prefs)
    {
        Launch(prefs.Append(("FirstBonus", 1)).ToArray());
        Tap("MenuHandler.PlayButtonClick");
        Wait(0.1f);
    }

    /// <summary>From the yard into a world on the WheelChair; seed 3 picks City, 13 Flush.</summary>
    protected static void EnterWorld(int seed)
    {
        EnterYard();
        Tap("goto WheelChair");
        Tap("Random.InitState " + seed);
        Tap("ThirdPersonController.StartDriveClick");
        Wait(0.1f);
    }
}
