// Stand-in for the game server's TCP port: frames as the client's ConnectionObject does (compact_uint32 type,
// compact_uint32 length, body) with the project's own message classes. Answers the log-in (login.CsAuanyLogin:
// ScLoginRet 5 for an unknown account, 0 once it has a role), role creation (login.CsCreateRole: ScCreateRole 0, the role
// kept in memory), pushes what the lobby needs after either, and sends common.KeepAlive every 20 s. Nothing else.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using com.syvanex.equip;
using com.syvanex.io;
using com.syvanex.item;
using com.syvanex.login;
using com.syvanex.user;

sealed class GamePort
{
    sealed class Role { public int Id, IconId, Police, Terrist, CreateTime; public string Name; }

    readonly TcpListener m_listener;
    readonly Dictionary<string, Role> m_roles = new Dictionary<string, Role>();   // account -> role, in memory only
    int m_nextRoleId = 1001;

    public GamePort(int port)
    {
        m_listener = new TcpListener(IPAddress.Loopback, port);
        m_listener.Start();
        new Thread(Accept) { IsBackground = true, Name = "GamePort" }.Start();
    }

    public void Stop() => m_listener.Stop();

    void Accept()
    {
        while (true)
        {
            TcpClient client;
            try { client = m_listener.AcceptTcpClient(); }
            catch (Exception) { return; }   // stopped
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    void Serve(TcpClient client)
    {
        var peer = client.Client.RemoteEndPoint;
        Console.WriteLine($"tcp {peer} connected");
        var stream = client.GetStream();
        string account = null;
        using var keepAlive = new Timer(_ => Send(stream, new com.syvanex.common.KeepAlive()), null, 20000, 20000);
        var buffer = new MemoryStream();
        byte[] chunk = new byte[65536];
        try
        {
            int n;
            while ((n = stream.Read(chunk, 0, chunk.Length)) > 0)
            {
                buffer.Write(chunk, 0, n);
                byte[] data = buffer.ToArray();
                int used = 0;
                while (TryFrame(data, ref used, out int type, out byte[] body))
                {
                    var msg = com.syvanex.gclient.CodecManager.getCodec(type);
                    if (msg == null) { Console.WriteLine($"tcp {peer} type {type}: unknown, skipped"); continue; }
                    msg.unmarshal(OctetsStream.wrap(Octets.wrap(body, body.Length)));
                    Console.WriteLine($"tcp {peer} <- {msg.GetType().Name} {msg}");
                    Answer(stream, msg, ref account);
                }
                buffer = new MemoryStream();
                buffer.Write(data, used, data.Length - used);
            }
        }
        catch (IOException) { }
        Console.WriteLine($"tcp {peer} closed");
        client.Close();
    }

    /// <summary>One whole frame from data[used..], or false when it has not all arrived yet.</summary>
    static bool TryFrame(byte[] data, ref int used, out int type, out byte[] body)
    {
        type = 0;
        body = null;
        var os = OctetsStream.wrap(Octets.wrap(data, data.Length));
        os.position(used);
        try
        {
            type = os.uncompact_uint32();
            int size = os.uncompact_uint32();
            if (os.remain() < size) return false;
            body = new byte[size];
            Array.Copy(data, os.position(), body, 0, size);
            used = os.position() + size;
            return true;
        }
        catch (Exception) { return false; }   // header not complete yet
    }

    void Answer(NetworkStream stream, xio.Protocol msg, ref string account)
    {
        Role role;
        switch (msg)
        {
            case CsAuanyLogin login:
                account = Encoding.UTF8.GetString(login.username.getBytes());
                lock (m_roles) m_roles.TryGetValue(account, out role);
                Send(stream, new ScLoginRet(role == null ? ScLoginRet.JOIN_NO_ROLE : 0, role == null ? 0 : role.Id, new Octets()));
                if (role != null) SendLobby(stream, role);
                break;
            case CsCreateRole create when account != null:
                lock (m_roles)
                {
                    role = new Role
                    {
                        Id = m_nextRoleId++, Name = create.name, IconId = create.iconid,
                        Police = create.policeactorid != 0 ? create.policeactorid : 101,
                        Terrist = create.terristactorid != 0 ? create.terristactorid : 201,
                        CreateTime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                    };
                    m_roles[account] = role;
                }
                Send(stream, new ScCreateRole(0));
                SendLobby(stream, role);
                break;
        }
    }

    /// <summary>What the lobby reads after a log-in: the role, money, equipment, package, and last the server id.</summary>
    static void SendLobby(NetworkStream stream, Role role)
    {
        var none = new Dictionary<int, int>();
        Send(stream, new ScUserInfo(role.Id, new Property(1, 0, role.CreateTime, role.Name, role.IconId, 0, "", none, none, 0, 0, 0, 0)));
        Send(stream, new ScAcountSync(0, 0, 0));
        Send(stream, new ScEquipGroup(new EquipGroup(0, new List<Equip> { new Equip(new Dictionary<int, int>(), 0) },
            new Dictionary<int, int> { { role.Police, 0 } }, new Dictionary<int, int> { { role.Terrist, 0 } },
            role.Police, role.Terrist, none, 0)));
        Send(stream, new ScSubjoinList(new Dictionary<int, SubjoinMap>()));
        Send(stream, new ScPackageSync(3, new LinkedList<Item>()));   // 3: the whole package at log-in
        Send(stream, new com.syvanex.openau.ServerIDResponse(0, new Octets(Encoding.ASCII.GetBytes("1"))));
    }

    static void Send(NetworkStream stream, xio.Protocol msg)
    {
        byte[] body = new OctetsStream(0).marshal(msg).getBytes();
        byte[] head = new OctetsStream(0).compact_uint32(msg.getType()).compact_uint32(body.Length).getBytes();
        try
        {
            lock (stream)
            {
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
            Console.WriteLine($"tcp -> {msg.GetType().Name} {msg}");
        }
        catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
    }
}
