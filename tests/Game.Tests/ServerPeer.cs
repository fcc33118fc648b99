// The tests' peer: plays the game server on 127.0.0.1 for GsServer (or, a second one, the room server for
// RoomServer). The client logs in through its own code (GsServer sends CsAuanyLogin, the peer answers ScLoginRet 0);
// a test then reads what the client sends (Next) and pushes what the server answers (Push), stepping the player loop
// so that the scene's ThreadSyncher runs each received message on the main thread, as the program does.
using System;
using System.Net;
using System.Net.Sockets;
using CodecManager = com.syvanex.gclient.CodecManager;
using com.syvanex.io;
using com.syvanex.login;
using UnityEngine;
using Xunit;

// The engine stand-in's scene, player loop and ThreadSyncher queue are process-wide: tests must not step them at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

sealed class ServerPeer : IDisposable
{
    readonly TcpListener listener;
    readonly Socket server;
    readonly ConnectionServer client;
    readonly byte[] buf = new byte[1 << 16];
    int filled;
    public readonly GameObject Scene;
    public int LoginCode = -1;

    /// <summary>Connects GsServer and reads its CsAuanyLogin; answers it with <paramref name="retcode"/> unless it is null.</summary>
    public ServerPeer(int? retcode = 0) : this(GsServer.Instance, port =>
        {
            GsServer.Instance.SetHost("127.0.0.1", port);
            GsServer.Instance.userName = "ann$cyyd";
            GsServer.Instance.password = "secret";
            GsServer.Instance.CreateConnection(0);
        })
    {
        Login = Next<CsAuanyLogin>();
        if (retcode != null)
        {
            Push(new ScLoginRet(retcode.Value, 1001, new Octets()));
            Assert.Equal(retcode.Value, LoginCode);
        }
    }

    /// <summary>Listens on 127.0.0.1, lets <paramref name="connect"/> point <paramref name="client"/> at the port and
    /// connect it, and takes the link. The game server's peer builds the scene that runs ThreadSyncher.</summary>
    public ServerPeer(ConnectionServer client, Action<short> connect)
    {
        this.client = client;
        if (client is GsServer)
        {
            CodecManager.Init();
            ThreadSyncher.Clear();
            // A test that loaded a level may have left the queue paused; the setter would resume SdkHandler's
            // keep-alive check, and there is no SdkHandler here.
            typeof(ThreadSyncher).GetField("pause", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
            Scene = new GameObject("Initialize");
            Scene.SetActive(false);
            Scene.AddComponent<DefaultDelegate>();
            Scene.AddComponent<ThreadSyncher>();
            Scene.SetActive(true);
        }
        short port = 0;
        for (int p = 20000 + new System.Random().Next(10000); listener == null; p++)   // Connect takes the port as a short
        {
            try { listener = new TcpListener(IPAddress.Loopback, p); listener.Start(); port = (short)p; }
            catch (SocketException) { listener = null; }
        }
        client.LoginSuccess += OnLogin;
        connect(port);
        var accept = listener.AcceptSocketAsync();
        Assert.True(accept.Wait(5000), "the client did not connect");
        server = accept.Result;
    }

    public readonly CsAuanyLogin Login;

    void OnLogin(int code) { LoginCode = code; }

    /// <summary>Steps the player loop until the client has sent a T (messages of other types are passed over),
    /// decoded with the project's codec.</summary>
    public T Next<T>() where T : xio.Protocol
    {
        for (DateTime end = DateTime.UtcNow.AddSeconds(5); DateTime.UtcNow < end; )
        {
            xio.Protocol msg = TakeFrame();
            if (msg == null) { PlayerLoop.Step(0.02f); continue; }
            if (msg is T) return (T)msg;
        }
        throw new TimeoutException("the client sent no " + typeof(T).Name);
    }

    xio.Protocol TakeFrame()
    {
        if (server.Available > 0) filled += server.Receive(buf, filled, buf.Length - filled, SocketFlags.None);
        try
        {
            OctetsStream os = OctetsStream.wrap(Octets.wrap(buf, filled));
            int type = os.uncompact_uint32();
            int size = os.uncompact_uint32();
            if (os.remain() < size) return null;
            int start = os.position();
            xio.Protocol msg = CodecManager.getCodec(type);
            msg.unmarshal(os);
            int used = start + size;
            Array.Copy(buf, used, buf, 0, filled - used);
            filled -= used;
            return msg;
        }
        catch (Exception)
        {
            return null;   // header not complete yet
        }
    }

    /// <summary>Sends a server message as a frame (type, then the body with its length) and steps the player loop
    /// until the client has run it.</summary>
    public void Push(xio.Protocol msg)
    {
        Settle();
        Send(new OctetsStream(0).compact_uint32(msg.getType()).marshal(new OctetsStream(0).marshal(msg).getBytes()).getBytes(), 5);
    }

    /// <summary>Sends bytes and steps the player loop until the client has run the message they complete, waiting
    /// at most <paramref name="seconds"/> for it.</summary>
    public void Send(byte[] bytes, double seconds)
    {
        server.Send(bytes);
        // The receive thread queues msg.run on ThreadSyncher; the loop's Update then runs it.
        for (DateTime end = DateTime.UtcNow.AddSeconds(seconds); ThreadSyncher.queueTasksCount == 0 && DateTime.UtcNow < end; )
            System.Threading.Thread.Sleep(5);
        Settle();
    }

    /// <summary>Steps the player loop until ThreadSyncher has nothing queued.</summary>
    public void Settle()
    {
        for (DateTime end = DateTime.UtcNow.AddSeconds(5); ThreadSyncher.queueTasksCount > 0 && DateTime.UtcNow < end; )
            PlayerLoop.Step(0.02f);
        PlayerLoop.Step(0.02f);
    }

    public void Dispose()
    {
        client.LoginSuccess -= OnLogin;
        client.Close();
        UnityEngine.Object.DestroyImmediate(Scene);
        server.Close();
        listener.Stop();
        ThreadSyncher.Clear();
    }
}
