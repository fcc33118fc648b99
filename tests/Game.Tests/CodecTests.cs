using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using com.syvanex.gclient;
using com.syvanex.io;
using com.syvanex.login;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The wire codec (OctetsStream/Octets) and the TCP framing of ConnectionObject, over a
    /// loopback listener that plays the server.
    /// </summary>
    public class CodecTests
    {
        static CsAuanyLogin SampleLogin()
        {
            return new CsAuanyLogin(
                new Octets(Encoding.UTF8.GetBytes("secret")),
                new Octets(Encoding.UTF8.GetBytes("player$cyyd")),
                new Octets(new byte[] { 0, 1, 2, 0xFF }),
                0,
                "device-42---00:11:22",
                "1.6");
        }

        [Fact]
        public void MessageSentByConnectionObjectIsReadBackEqual()
        {
            using (var link = new Loopback())
            {
                CsAuanyLogin sent = SampleLogin();
                link.Client.Send(sent);
                byte[] frame = link.ReadFrame();

                link.Server.Send(frame);

                Assert.Equal(sent, link.WaitForQueued<CsAuanyLogin>(5000));
            }
        }

        [Fact]
        public void FrameCutShortWaitsForTheRest()
        {
            using (var link = new Loopback())
            {
                CsAuanyLogin sent = SampleLogin();
                link.Client.Send(sent);
                byte[] frame = link.ReadFrame();

                // The first two bytes are half of the 4-byte compact type: reading it fails with
                // the codec's MarshalException, which the receive path takes as "wait for more".
                Exception cut = Record.Exception(() => OctetsStream.wrap(Octets.wrap(frame, 2)).uncompact_uint32());
                Assert.Equal("MarshalException", cut.GetType().Name);
                link.Server.Send(frame, 0, 2, SocketFlags.None);
                Assert.Null(link.WaitForQueued<CsAuanyLogin>(300));

                link.Server.Send(frame, 2, frame.Length - 2, SocketFlags.None);
                Assert.Equal(sent, link.WaitForQueued<CsAuanyLogin>(5000));
            }
        }

        [Fact]
        public void CompactCountsWidenAtTheirBoundaries()
        {
            int[] values = { 0x7F, 0x80, 0x3FFF, 0x4000, 0x1FFFFFFF, 0x20000000 };
            int[] widths = { 1, 2, 2, 4, 4, 5 };
            for (int i = 0; i < values.Length; i++)
            {
                OctetsStream os = new OctetsStream(0).compact_uint32(values[i]);
                Assert.Equal(widths[i], os.size());
                Assert.Equal(values[i], new OctetsStream(new Octets(os.getBytes())).uncompact_uint32());
            }
        }

        [Fact]
        public void StringsRoundTripInUtf16AndUtf8()
        {
            string text = "战队 Ünïcode";
            OctetsStream os = new OctetsStream(0).marshal(text, "utf-16").marshal(text);

            OctetsStream read = new OctetsStream(new Octets(os.getBytes()));
            Assert.Equal(text.Length * 2, read.uncompact_uint32());
            read.position(0);
            Assert.Equal(text, read.unmarshal_String("utf-16"));
            Assert.Equal(text, read.unmarshal_String(Encoding.UTF8));
            Assert.True(read.eos());
        }

        /// <summary>
        /// A ConnectionObject connected to a listener on 127.0.0.1. Connect takes the port as a
        /// short, so the listener is bound to a port below 32768 rather than an ephemeral one.
        /// </summary>
        sealed class Loopback : IDisposable
        {
            readonly TcpListener listener;
            public readonly ConnectionObject Client = new ConnectionObject();
            public readonly Socket Server;

            public Loopback()
            {
                CodecManager.Init();
                ThreadSyncher.Clear();
                int start = 20000 + new Random().Next(10000);
                for (int port = start; port < start + 200 && listener == null; port++)
                {
                    try
                    {
                        var l = new TcpListener(IPAddress.Loopback, port);
                        l.Start();
                        listener = l;
                        Client.Connect("127.0.0.1", (short)port);
                    }
                    catch (SocketException)
                    {
                    }
                }
                Assert.NotNull(listener);
                Server = listener.AcceptSocket();
                Server.ReceiveTimeout = 5000;
                DateTime deadline = DateTime.UtcNow.AddSeconds(5);
                while (!Client.IsConnected && DateTime.UtcNow < deadline)
                {
                    Thread.Sleep(10);
                }
                Assert.True(Client.IsConnected);
            }

            /// <summary>Reads one whole frame (type, length, body) sent by the client.</summary>
            public byte[] ReadFrame()
            {
                byte[] buf = new byte[4096];
                int n = 0;
                while (true)
                {
                    int got = Server.Receive(buf, n, buf.Length - n, SocketFlags.None);
                    Assert.True(got > 0);
                    n += got;
                    try
                    {
                        OctetsStream os = OctetsStream.wrap(Octets.wrap(buf, n));
                        os.uncompact_uint32();
                        int size = os.uncompact_uint32();
                        if (os.remain() >= size)
                        {
                            byte[] frame = new byte[os.position() + size];
                            Array.Copy(buf, frame, frame.Length);
                            return frame;
                        }
                    }
                    catch (Exception)
                    {
                        // header not complete yet
                    }
                }
            }

            /// <summary>
            /// The receive path hands each decoded message to ThreadSyncher as msg.run; this finds
            /// the message among the queued tasks.
            /// </summary>
            public T WaitForQueued<T>(int milliseconds) where T : class
            {
                var field = typeof(ThreadSyncher).GetField("queueTasks", BindingFlags.NonPublic | BindingFlags.Static);
                var queue = (LinkedList<Action>)field.GetValue(null);
                DateTime deadline = DateTime.UtcNow.AddMilliseconds(milliseconds);
                do
                {
                    lock (queue)
                    {
                        foreach (Action task in queue)
                        {
                            T msg = task.Target as T;
                            if (msg != null)
                            {
                                return msg;
                            }
                        }
                    }
                    Thread.Sleep(10);
                } while (DateTime.UtcNow < deadline);
                return null;
            }

            public void Dispose()
            {
                Client.Close();
                Server.Close();
                listener.Stop();
                ThreadSyncher.Clear();
            }
        }
    }
}
