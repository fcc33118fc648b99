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
// Typed lines on standard input stand for touches, run on the main loop:
//   click NAME [N]   the NGUI click on the active object named NAME under the UI root (its OnClick message, which
//                    UIEventListener.onClick answers); N picks the N-th of several such objects (1 = the first, in screen order)
//   screen           prints the active objects under the UI root (the top object above each active UIPanel), one a line,
//                    indented by depth, with the text of their labels
// Settings: RESOURCE_SITE and REPORT_SITE, when not set, point at the server stand-in on this machine (http://127.0.0.1:18080),
// so a start never calls the addresses written in the code; UNITY_LEVELS, when not set, is the scene name;
// UNITY_STREAMING_ASSETS, when not set, is the StreamingAssets folder the build writes beside the Player. See README, "Start".
// Each later scene change prints a line: those scenes are engine scenes, not written here, so they load empty.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;

static class Program
{
    static volatile bool s_cancel;
    static readonly ConcurrentQueue<string> s_typed = new ConcurrentQueue<string>();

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
        Default("UNITY_STREAMING_ASSETS", AppContext.BaseDirectory + "StreamingAssets");
        Console.WriteLine($"Player: scene {scene}, RESOURCE_SITE={Environment.GetEnvironmentVariable("RESOURCE_SITE")}, REPORT_SITE={Environment.GetEnvironmentVariable("REPORT_SITE")}");

        try { ObjectDescription.Build(objects, false); }
        catch (ArgumentException e) { Console.Error.WriteLine("Player: " + e.Message); return 2; }

        var host = new GameObject("Player");
        host.AddComponent<CancelToQuit>();
        UnityEngine.Object.DontDestroyOnLoad(host);
        Console.CancelKeyPress += (_, e) => { e.Cancel = !s_cancel; s_cancel = true; };   // a second Ctrl-C ends the process at once
        new Thread(() => { string line; while ((line = Console.ReadLine()) != null) s_typed.Enqueue(line); }) { IsBackground = true }.Start();

        PlayerLoop.Run();
        Console.WriteLine("Player: quit");
        Environment.Exit(0);   // threads the game started (connect timeouts, data loader) do not hold the process
        return 0;
    }

    static void Default(string name, string value)
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable(name))) Environment.SetEnvironmentVariable(name, value);
    }

    /// <summary>Ctrl-C and typed lines arrive on other threads; the quit (OnApplicationQuit, PlayerPrefs save) and the typed
    /// clicks run on the main loop.</summary>
    sealed class CancelToQuit : MonoBehaviour
    {
        void Update()
        {
            if (s_cancel) Application.Quit();
            string line;
            while (s_typed.TryDequeue(out line)) Typed(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }

        void OnLevelWasLoaded(int level) => Console.WriteLine($"Player: scene {Application.loadedLevelName} (an engine scene: not written here)");
    }

    static void Typed(string[] words)
    {
        int n = 1;
        if (words.Length == 1 && words[0] == "screen")
            foreach (var (go, depth) in UiObjects())
                Console.WriteLine(new string(' ', 2 * depth) + go.name + (go.GetComponent<UILabel>() is UILabel label ? " \"" + label.text + "\"" : ""));
        else if (words.Length >= 2 && words[0] == "click" && (words.Length == 2 || words.Length == 3 && int.TryParse(words[2], out n)))
        {
            var target = UiObjects().Select(o => o.go).Where(go => go.name == words[1]).Skip(n - 1).FirstOrDefault();
            if (target == null) Console.WriteLine($"Player: no active object '{words[1]}' under the UI root");
            else target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
        else if (words.Length > 0) Console.WriteLine("Player: type 'click NAME [N]' or 'screen'");
    }

    /// <summary>The active objects under the UI root, depth first, with their depth.</summary>
    static IEnumerable<(GameObject go, int depth)> UiObjects() =>
        UnityEngine.Object.FindObjectsOfType<UIPanel>().Select(p => p.transform.root).Distinct().SelectMany(root => Below(root, 0));

    static IEnumerable<(GameObject go, int depth)> Below(Transform t, int depth) =>
        t.gameObject.activeInHierarchy ? new[] { (t.gameObject, depth) }.Concat(t.Cast<Transform>().SelectMany(c => Below(c, depth + 1))) : Enumerable.Empty<(GameObject, int)>();
}
