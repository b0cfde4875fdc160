// Plays the engine's part, which Unity plays in the game: starts the boot scene's InitGame, runs
// frames, puts each scene's script on a new object as that scene would, and turns each input line
// into a key press or a scene load. Arguments: android, offline.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    const float Step = 1f / 30;
    static Scene scene = SceneManager.GetActiveScene();

    public static void Main(string[] args)
    {
        if (args.Contains("android")) Application.platform = RuntimePlatform.Android;
        if (args.Contains("offline")) Application.internetReachability = NetworkReachability.NotReachable;
        Boot();
        Run(1);
        for (string line; (line = Console.ReadLine()) != null;) Enter(line.Trim());
    }

    /// <summary>Starts the boot scene and runs frames until "main" is active; returns how many.</summary>
    public static int Boot()
    {
        new GameObject().AddComponent<InitGame>();
        int frames = 0;
        for (; SceneManager.GetActiveScene() != SceneManager.GetSceneByName("main"); frames++) Frame();
        return frames;
    }

    /// <summary>A key name is pressed for one frame, any other line is loaded as a scene; then a second of frames runs.</summary>
    public static void Enter(string line)
    {
        if (Enum.TryParse(line, out KeyCode key)) Engine.PressKey(key);
        else
        {
            SceneManager.LoadSceneAsync(line);
            SceneChanged();
        }
        Run(1);
    }

    public static void Run(float seconds)
    {
        for (int i = 0; i < seconds / Step; i++) Frame();
    }

    public static void Frame()
    {
        Engine.RunFrame(Step);
        SceneChanged();
    }

    static void SceneChanged()
    {
        if (SceneManager.GetActiveScene() == scene) return;
        scene = SceneManager.GetActiveScene();
        Console.WriteLine(scene.name);
        if (scene.name == "main") new GameObject().AddComponent<StartUIZy>();
        if (scene.name == "map") new GameObject().AddComponent<MapScript>();
    }
}
