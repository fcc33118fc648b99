// Stand-in for the Unity player executable: builds the first scene from the command line, then runs the player loop
// (UnityEngine.PlayerLoop.Run) until Application.Quit or Ctrl-C.
//
// Usage: Player <scene>:<object> [<object> ...]
//   <object>    Component+Component...   one GameObject holding these components, found by type name in the game assembly
//                                        (Assembly-CSharp) or one it references; the object is named after its first component
//   a component may carry links:  Component.field=Name  sets that field to the scene object called Name
//                                        (made as an empty GameObject when no object has that name)
//   e.g. Initialize:InitializeSystem.uiAnchor=UIAnchor+AssetLoader DefaultDelegate SdkHandler Updater LevelLoader ThreadSyncher
// Each argument is a line of UnityEngine.ObjectDescription (the engine stand-in's builder, which also builds the views in
// bundle files; see there for the rest of the syntax). All objects are built inactive and then activated together, so every
// Awake sees the whole scene, as when Unity loads one.
// Settings: RESOURCE_SITE and REPORT_SITE, when not set, point at the server stand-in on this machine (http://127.0.0.1:18080),
// so a start never calls the addresses written in the code; UNITY_LEVELS, when not set, is the scene name. See README, "Start".
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Program
{
    static volatile bool s_cancel;

    static int Main(string[] args)
    {
        if (args.Length == 0 || !args[0].Contains(':'))
        {
            Console.Error.WriteLine("usage: Player <scene>:<object> [<object> ...]   (object = Component+Component..., link = Component.field=ObjectName)");
            return 2;
        }
        string scene = args[0].Substring(0, args[0].IndexOf(':'));
        var objects = new List<string> { args[0].Substring(scene.Length + 1) };
        objects.AddRange(args.Skip(1));

        Default("RESOURCE_SITE", "http://127.0.0.1:18080");
        Default("REPORT_SITE", "http://127.0.0.1:18080");
        Default("UNITY_LEVELS", scene);
        Console.WriteLine($"Player: scene {scene}, RESOURCE_SITE={Environment.GetEnvironmentVariable("RESOURCE_SITE")}, REPORT_SITE={Environment.GetEnvironmentVariable("REPORT_SITE")}");

        try { ObjectDescription.Build(objects, false); }
        catch (ArgumentException e) { Console.Error.WriteLine("Player: " + e.Message); return 2; }

        var host = new GameObject("Player");
        host.AddComponent<CancelToQuit>();
        UnityEngine.Object.DontDestroyOnLoad(host);
        Console.CancelKeyPress += (_, e) => { e.Cancel = !s_cancel; s_cancel = true; };   // a second Ctrl-C ends the process at once

        PlayerLoop.Run();
        Console.WriteLine("Player: quit");
        Environment.Exit(0);   // threads the game started (connect timeouts, data loader) do not hold the process
        return 0;
    }

    static void Default(string name, string value)
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable(name))) Environment.SetEnvironmentVariable(name, value);
    }

    /// <summary>Ctrl-C arrives on another thread; the quit (OnApplicationQuit, PlayerPrefs save) runs on the main loop.</summary>
    sealed class CancelToQuit : MonoBehaviour
    {
        void Update()
        {
            if (s_cancel) Application.Quit();
        }
    }
}
