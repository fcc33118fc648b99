// Stand-in for the Unity player executable: builds the first scene from the command line, then runs the player loop
// (UnityEngine.PlayerLoop.Run) until Application.Quit or Ctrl-C.
//
// Usage: Player <scene>:<object> [<object> ...]
//   <object>    Component+Component...   one GameObject holding these components, found by type name in the game assembly
//                                        (Assembly-CSharp) or UnityEngine; the object is named after its first component
//   a component may carry links:  Component.field=Name  sets that field to the scene object called Name
//                                        (made as an empty GameObject when no object has that name)
//   e.g. Initialize:InitializeSystem.uiAnchor=UIAnchor+AssetLoader DefaultDelegate SdkHandler Updater LevelLoader ThreadSyncher
// All objects are built inactive and then activated together, so every Awake sees the whole scene, as when Unity loads one.
// Settings: RESOURCE_SITE and REPORT_SITE, when not set, point at the server stand-in on this machine (http://127.0.0.1:18080),
// so a start never calls the addresses written in the code; UNITY_LEVELS, when not set, is the scene name. See README, "Start".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
        Default("UNITY_STREAMING_ASSETS", AppContext.BaseDirectory + "StreamingAssets");
        Console.WriteLine($"Player: scene {scene}, RESOURCE_SITE={Environment.GetEnvironmentVariable("RESOURCE_SITE")}, REPORT_SITE={Environment.GetEnvironmentVariable("REPORT_SITE")}");

        var types = new[] { Assembly.Load("Assembly-CSharp"), typeof(GameObject).Assembly }
            .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
            .Where(t => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract).ToList();

        var built = new List<GameObject>();
        var links = new List<(Component owner, string field, string target)>();
        foreach (string spec in objects.Where(s => s.Length > 0))
        {
            GameObject go = null;
            foreach (string part in spec.Split('+'))
            {
                string[] link = part.Split('=', 2);
                string[] typeAndField = link[0].Split('.', 2);
                var type = types.FirstOrDefault(t => t.Name == typeAndField[0] || t.FullName == typeAndField[0]);
                if (type == null) { Console.Error.WriteLine($"Player: no component type '{typeAndField[0]}'"); return 2; }
                if (go == null) { go = new GameObject(type.Name); go.SetActive(false); built.Add(go); }
                var c = go.GetComponent(type) ?? go.AddComponent(type);
                if (link.Length == 2 && typeAndField.Length == 2) links.Add((c, typeAndField[1], link[1]));
            }
        }
        foreach (var (owner, field, target) in links)
        {
            var f = owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f == null) { Console.Error.WriteLine($"Player: {owner.GetType().Name} has no field '{field}'"); return 2; }
            var go = built.FirstOrDefault(o => o.name == target) ?? GameObject.Find(target) ?? new GameObject(target);
            f.SetValue(owner, f.FieldType == typeof(GameObject) ? go : go.GetComponent(f.FieldType));
        }

        var host = new GameObject("Player");
        host.AddComponent<CancelToQuit>();
        UnityEngine.Object.DontDestroyOnLoad(host);
        Console.CancelKeyPress += (_, e) => { e.Cancel = !s_cancel; s_cancel = true; };   // a second Ctrl-C ends the process at once

        foreach (var go in built) go.SetActive(true);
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
