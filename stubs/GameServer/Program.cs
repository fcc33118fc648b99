// Stand-in for the game server and its resource web site: starts both on 127.0.0.1 until Ctrl-C.
// Settings (command line first, then environment, then default):
//   --http-port N   GAMESERVER_HTTP_PORT   resource site port (default 18080): the client's RESOURCE_SITE is http://127.0.0.1:N
//   --tcp-port N    GAMESERVER_TCP_PORT    game-server port named in the server list (default 17001; the client reads it as a short, so <= 32767)
//   --version N     GAMESERVER_RES_VERSION resource version answered by versionInfo (default 1): must equal the client's
//                                          streamingAssets/localVersion so the client finds nothing to download
using System;
using System.Threading;

static class Program
{
    static int Main(string[] args)
    {
        int httpPort = Setting(args, "--http-port", "GAMESERVER_HTTP_PORT", 18080);
        int tcpPort = Setting(args, "--tcp-port", "GAMESERVER_TCP_PORT", 17001);
        int version = Setting(args, "--version", "GAMESERVER_RES_VERSION", 1);
        if (tcpPort > short.MaxValue)
        {
            Console.Error.WriteLine("GameServer: the client reads the port as a short; use a TCP port <= 32767");
            return 2;
        }

        com.syvanex.gclient.CodecManager.Init();
        var game = new GamePort(tcpPort);
        var site = new ResourceSite(httpPort, tcpPort, version);
        Console.WriteLine($"GameServer: resource site http://127.0.0.1:{httpPort}, game server 127.0.0.1:{tcpPort}, resource version {version}; Ctrl-C stops");

        var stop = new ManualResetEventSlim();
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
        stop.Wait();
        site.Stop();
        game.Stop();
        return 0;
    }

    static int Setting(string[] args, string option, string variable, int fallback)
    {
        int i = Array.IndexOf(args, option);
        string value = i >= 0 && i + 1 < args.Length ? args[i + 1] : Environment.GetEnvironmentVariable(variable);
        return int.TryParse(value, out int n) ? n : fallback;
    }
}
