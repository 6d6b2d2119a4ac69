using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the engine's part for the scripts. It builds the scenes, loads Splash, then runs
/// the commands read from standard input (see Commands) until quit or the end of the input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // As on a device, the preferences last between runs.
        PlayerPrefs.UseFile("player.prefs");
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Frame();

        bool piped = Console.IsInputRedirected;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (piped) Console.WriteLine("> " + line);
            try
            {
                if (!Commands.Run(line)) break;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
        }
    }
}
