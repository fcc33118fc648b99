// Boot jobs: the start (the Player booting the Initialize scene), the resource update that boot runs
// (Updater.StartUpdate) and the server list a resumed client reads again (ThirdPartyDelegate.DetectServerChange), all
// against the test's own HTTP site on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class BootJobTests
{
    /// <summary>The resource site: serves the given paths, answers 404 to anything else.</summary>
    sealed class Site : IDisposable
    {
        readonly HttpListener http = new HttpListener();
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly string Url;

        public Site()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            http.Prefixes.Add(Url + "/");
            http.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    var ctx = http.GetContext();
                    byte[] body;
                    lock (Files) Files.TryGetValue(ctx.Request.Url.AbsolutePath, out body);
                    ctx.Response.StatusCode = body == null ? 404 : 200;
                    if (body != null) ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            }
            catch (Exception) { }   // listener stopped
        }

        public void Dispose() { http.Stop(); http.Close(); }
    }

    internal static void StepUntil(Func<bool> done)
    {
        for (DateTime end = DateTime.UtcNow.AddSeconds(10); !done() && DateTime.UtcNow < end; Thread.Sleep(5))
            PlayerLoop.Step(0.05f);
    }

    // The start: the Player builds the Initialize scene, which boots on the shipped files (texts, game data, saved
    // components, log-in view, fonts): force update, resources up to date, the server list and the first run's pick, which
    // passes over a server that is down; entering the pick hands the log-in to the PC delegate, which loads Login.
    [Fact]
    public void PlayerBootsTheInitializeSceneOnTheShippedFilesToTheServerPick()
    {
        string dir = Path.Combine(Path.GetTempPath(), "boot-" + Guid.NewGuid().ToString("N"));
        var output = new List<string>();
        using (var site = new Site())
        using (var player = new Process())
        {
            site.Files["/forceup/pc"] = Encoding.UTF8.GetBytes("1;none");
            site.Files["/versionInfo"] = Encoding.UTF8.GetBytes("x:1\n");
            site.Files["/serverlist"] = Encoding.UTF8.GetBytes("17002+127.0.0.1+Old+old1+0+0\n17001+127.0.0.1+Local+local1+1+0");
            player.StartInfo = new ProcessStartInfo("dotnet", "run --no-build --project " + AppContext.BaseDirectory + "../../../../../stubs/Player" +
                " -- Initialize:InitializeSystem.uiAnchor=UIAnchor+AssetLoader DefaultDelegate SdkHandler Updater LevelLoader ThreadSyncher")
                { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            player.StartInfo.Environment["RESOURCE_SITE"] = player.StartInfo.Environment["REPORT_SITE"] = site.Url;
            player.StartInfo.Environment["UNITY_PERSISTENT_DATA_PATH"] = dir;
            player.OutputDataReceived += (_, e) => { lock (output) output.Add(e.Data); };
            player.ErrorDataReceived += (_, e) => { lock (output) output.Add(e.Data); };
            player.Start();
            player.BeginOutputReadLine();
            player.BeginErrorReadLine();
            Func<string, string, bool> typeUntil = (line, shown) =>
            {
                for (DateTime end = DateTime.UtcNow.AddSeconds(30); DateTime.UtcNow < end; Thread.Sleep(200))
                {
                    player.StandardInput.WriteLine(line);
                    lock (output) if (output.Exists(l => l != null && l.Trim().StartsWith(shown))) return true;
                }
                return false;
            };
            try
            {
                Assert.True(typeUntil("screen", "curServer \"Local\""));
                Assert.True(typeUntil("click btnEnterGame", "Player: scene Login"));
                lock (output) Assert.DoesNotContain(output, l => l != null && (l.StartsWith("[Error]") || l.StartsWith("[Exception]")));
            }
            finally
            {
                player.Kill(true);
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }
    }

    // The boot's resource update: versionInfo lists md5:id; each id above localVersion is fetched as
    // <site>/<lan>/<md5>.zip, unpacked into the persistent folder, and localVersion is raised to it.
    [Fact]
    public void ResourceUpdateUnpacksTheNewerPatchAndRaisesLocalVersion()
    {
        var cache = typeof(AssetLoader).GetField("_persistentDataPath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        object savedPath = cache.GetValue(null);
        int savedVersion = AssetLoader.version;
        string dir = Path.Combine(Path.GetTempPath(), "boot-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        cache.SetValue(null, dir);
        var go = new GameObject("Updater");
        try
        {
            File.WriteAllText(dir + "/localVersion", "3");
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            using (var w = new StreamWriter(archive.CreateEntry("data/Text").Open()))
                w.Write("patched");
            using (var site = new Site())
            {
                site.Files["/versionInfo"] = Encoding.UTF8.GetBytes("a1b2:3\nc3d4:5\n");
                site.Files["/" + InitializeSystem.GetSystemLanCode() + "/c3d4.zip"] = zip.ToArray();
                var updater = go.AddComponent<Updater>();
                updater.infoServer = site.Url;
                bool finished = false, failed = false;
                updater.finished = () => finished = true;
                updater.failed = () => failed = true;
                updater.StartCoroutine(updater.StartUpdate(false));
                StepUntil(() => finished || failed);

                Assert.True(finished);
                Assert.Equal(Updater.SUCCESS, updater.updateStatus);
                Assert.Equal("patched", File.ReadAllText(dir + "/data/Text"));
                Assert.Equal("5", File.ReadAllText(dir + "/localVersion"));
                Assert.Equal(5, AssetLoader.version);
                Assert.False(updater.forceRestart);   // odd ids need no restart
            }
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(go);
            cache.SetValue(null, savedPath);
            AssetLoader.version = savedVersion;
            Directory.Delete(dir, true);
        }
    }

    // Rule: on resume the client reads the server list again; column 5 is the group, a port must fit a short,
    // and the saved server (serverGroup + currentServer identifier) becomes GsServer's host. The list is cached.
    [Fact]
    public void ServerListOnResumePointsGsServerAtTheSavedServerOfTheSavedGroup()
    {
        string savedSite = Environment.GetEnvironmentVariable("RESOURCE_SITE");
        string savedHost = GsServer.Instance.Host;
        short savedPort = GsServer.Instance.Port;
        var go = new GameObject("Initialize");
        try
        {
            string list = "10001+west.invalid+West+s-12+1+0\n70000+bad.invalid+Bad+s-12+1+1\n10003+east.invalid+East+s-12+2+1+busy";
            using (var site = new Site())
            {
                site.Files["/serverlist"] = Encoding.UTF8.GetBytes(list);
                Environment.SetEnvironmentVariable("RESOURCE_SITE", site.Url);
                PlayerPrefs.SetString("currentServer", "s-12");
                PlayerPrefs.SetInt("serverGroup", 1);
                var sdk = go.AddComponent<DefaultDelegate>();
                bool done = false;
                sdk.StartCoroutine(Then(sdk.DetectServerChange(), () => done = true));
                StepUntil(() => done);

                Assert.Equal("east.invalid", GsServer.Instance.Host);
                Assert.Equal((short)10003, GsServer.Instance.Port);
                Assert.Equal(list, Encoding.UTF8.GetString(Convert.FromBase64String(PlayerPrefs.GetString("serverList"))));
            }
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(go);
            Environment.SetEnvironmentVariable("RESOURCE_SITE", savedSite);
            GsServer.Instance.SetHost(savedHost, savedPort);
            PlayerPrefs.DeleteKey("currentServer");
            PlayerPrefs.DeleteKey("serverGroup");
            PlayerPrefs.DeleteKey("serverList");
            PlayerPrefs.Save();
        }
    }

    static System.Collections.IEnumerator Then(System.Collections.IEnumerator routine, Action after)
    {
        while (routine.MoveNext()) yield return routine.Current;
        after();
    }
}
