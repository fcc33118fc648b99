/*
 * Sends protocol objects to one server over UDP and decodes incoming datagrams into protocols.
 * Each datagram is a compact type code and a body length, followed by the marshalled body.
 * SetServerAddr must be called before Send does anything, and OnReceive only accepts packets from
 * that address. If more than a second passes after RefreshTime, the first Send or the last rebind,
 * the next Send closes the socket and binds a new local port.
 */
using UnityEngine;

using System;
using System.Net;
using System.Net.Sockets;
using com.syvanex.gclient;

using com.syvanex.io;
using xio;

public class UdpChannel
{
    private const short startPort = 10000;
    private const short endPort = 15000;
    public static readonly UdpChannel instance = new UdpChannel();

    private UdpClient client;
    private IPEndPoint serverAddr;

    private IPEndPoint remoteAddr;
    private bool started;
    private float lastReceivingTime;
    private readonly byte[] buffer = new byte[10240];
    private int port = startPort;

    /// <summary>
    /// Tries ports upward from localPort until one binds, and construction throws if none below
    /// endPort does.
    /// </summary>
    public UdpChannel(short localPort = startPort)
    {
        port = localPort;
        while (port < endPort)
        {
            try
            {
                client = new UdpClient(port);
                break;
            }
            catch (SocketException)
            {
                ++port;
            }
        }

        if (client == null)
        {
            throw new Exception("Create UpdChannel");
        }
        // Starts the receive loop that OnReceive keeps re-arming.
        client.BeginReceive(new AsyncCallback(OnReceive), client);   
    }

    /// <summary>
    /// Runs on a socket thread. Packets that are not from serverAddr are dropped, and receiving is
    /// re-armed, but for a receive whose socket a rebind in Send closed (Send arms the new one).
    /// </summary>
    void OnReceive(IAsyncResult result)
    {
        result.AsyncWaitHandle.Close();
        
        byte[] buf;
        try
        {
            // EndReceive fills remoteAddr with the sender, and a failure ends this receive chain.
            buf = client.EndReceive(result, ref remoteAddr);
        }
        catch (Exception)
        {
            return;
        }
        if (remoteAddr.Equals(serverAddr))
            TryProcess(buf);

        client.BeginReceive(new AsyncCallback(OnReceive), client);
    }

    public void RefreshTime()
    {
        lastReceivingTime = Time.time;
    }

    private void TryProcess(byte[] receveiBuf)
    {
        var stream = OctetsStream.wrap(Octets.wrap(receveiBuf, receveiBuf.Length));
        try
        {
            // The header holds the type, then the body length, both compact-encoded. A frame whose
            // declared length exceeds the remaining bytes or is negative is dropped silently.
            int type = stream.uncompact_uint32();
            int size = stream.uncompact_uint32();
            if (stream.remain() < size)
            {
                return;
            }
            else if (size < 0)
            {// size error
                return;
            }
            // Unknown type codes yield null and the packet is ignored. A decoded protocol's run is
            // handed to ThreadSyncher.Enqueue instead of being called on the socket thread.
            Protocol p = CodecManager.getCodec(type);
            if (p != null)
            {
                try
                {
                    p.unmarshal(stream);
                    ThreadSyncher.Enqueue(p.run);
                }
                catch (Exception e)
                {
                    Debug.LogError("unable to unmarshal protocol, type= " + type);
                    Debug.LogException(e);
                }
            }
        }
        catch (MarshalException e)
        {
            // 接受了残破数据包
            Debug.LogException(e);
        }
    }

    public void SetServerAddr(string host, int port)
    {
        // Clearing started makes the next Send reset the timer rather than rebind.
        started = false;
        serverAddr = new IPEndPoint(IPAddress.Parse(host), port);
        remoteAddr = new IPEndPoint(IPAddress.Parse(host), port);
    }

    public void Send(Protocol marshalObject)
    {
        if (serverAddr == null)
        {
            return;
        }

        if (!started)
        {
            started = true;
            lastReceivingTime = Time.time;
        }
        else
        {
            // rebind client port
            if (Time.time - lastReceivingTime > 1.0f)
            {
                client.Close();
                // Rebinding wraps from endPort back to startPort and stops after 20 attempts.
                int i = 0;
                while (i++ < 20)
                {
                    try
                    {
                        if (++port > endPort)
                        {
                            port = startPort;
                        }
                        client = new UdpClient(port);
                        break;
                    }
                    catch (SocketException)
                    {
                    }
                }

                client.BeginReceive(new AsyncCallback(OnReceive), client);
                lastReceivingTime = Time.time;
            }
        }

        // The body is marshalled first so its length can go into the header. Both are copied into
        // the shared 10240-byte buffer and sent as one datagram, and send errors are ignored.
        byte[] body = new OctetsStream(0).marshal(marshalObject).getBytes();
        var head = new OctetsStream(0).compact_uint32(marshalObject.getType()).compact_uint32(body.Length);
        byte[] bytes = head.getBytes();
        Array.Copy(bytes, buffer, bytes.Length);
        Array.Copy(body, 0, buffer, bytes.Length, body.Length);
        try
        {
            client.Send(buffer, body.Length + bytes.Length, serverAddr);
        }
        catch (Exception)
        {
        }
    }
}
