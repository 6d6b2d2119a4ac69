using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh install of the program: no preferences, none of the scripts' static
/// state, a 16:9 screen, the example's scenes; it drives them with the example's commands.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter console = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Screen.SetResolution(1920, 1080, true);
        System.Console.SetOut(console);
        Scenes.Register();
    }

    /// <summary>Starts the program again on the same device: only the preferences stay.</summary>
    protected static void Load(string scene)
    {
        Engine.Reset();
        ScoreManager.numberOfAdsShown = 0;
        foreach (FieldInfo field in new[] { typeof(UnityIAPManager).GetField("m_StoreController", BindingFlags.Static | BindingFlags.NonPublic),
            typeof(UnityIAPManager).GetField("m_StoreExtensionProvider", BindingFlags.Static | BindingFlags.NonPublic),
            typeof(admob.Admob).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic) })
            field.SetValue(null, null);
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Commands.Run(command);
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

    /// <summary>From the menu into a match, until the ball has dropped.</summary>
    protected static void StartMatch(string button)
    {
        Load("MainMenu");
        Do("click " + button, "wait 2.1");
    }

    /// <summary>Puts the ball into a goal and waits out the slow motion, the reload and the next ball.</summary>
    protected static void Score(string goal)
    {
        Do("enter " + goal + " Ball(Clone)", "wait 8");
    }
}
