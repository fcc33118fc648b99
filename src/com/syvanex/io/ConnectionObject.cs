/*
 * Client side of a TCP connection that sends and receives framed protocol messages through
 * asynchronous socket calls. Each frame is a compact uint32 type, a compact uint32 length and the
 * marshaled payload. Send(Protocol) builds those two pieces and queues them so that only one
 * BeginSend is in flight, and OnSend drains the queue in order. Connect starts the socket and a
 * 5-second timeout thread, and OnConnect starts the receive loop. OnReceive appends bytes to
 * receiverBuf and hands whole frames to TryProcess, which queues each decoded message through
 * ThreadSyncher.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using com.syvanex.gclient;

namespace com.syvanex.io {
    public class ConnectionObject {
        /// <summary>
        /// Static: the address family chosen here applies to every later Connect on any instance.
        /// </summary>
        volatile private static bool isIpv6 = false;
        public static void SetIsIpv6(bool _isIpv6)
        {
            isIpv6 = _isIpv6;
        }
        public static bool IsIpv6()
        {
            return isIpv6;
        }
        /**
         * 参数true表示连接成功，参数false则为失败。
         */
        public event Action<bool> ConnectedDelegate;
        /**
         * 参数true表示是服务器关闭了链接，false表示主动关闭了链接
         */
        public event Action<bool> ClosedDelegate;

        /// <summary>
        /// Holds bytes across receives until TryProcess has consumed whole frames.
        /// </summary>
        const int ReceiveBufferSize = 640000;

        private readonly byte[] receiverBuf;
        private readonly OctetsStream sendStream = new OctetsStream(0);
        private readonly OctetsStream sizeStream = new OctetsStream(0);

        private int receiverPos;
        private Socket client;

        public Action OnReceiveMessage;

        public ConnectionObject() {
            receiverBuf = new byte[ReceiveBufferSize];
            receiverPos = 0;

            IsConnected = false;
        }

        public bool IsConnected { get; private set; }

        public bool isIpV6 = false;

        /// <summary>
        /// Clears every callback first, so an explicit Close raises no ClosedDelegate or
        /// ConnectedDelegate, including queued actions that read them when they run.
        /// </summary>
        public virtual void Close() {
            lock (this) {
                OnReceiveMessage = null; ConnectedDelegate = null; ClosedDelegate = null;
                IsConnected = false;
                if (this.client != null) {
                    this.client.Close();
                    this.client = null;
                }
                receiverPos = 0;
            }
        }

        public virtual void Connect(string addr, short port) {
            lock (this) {
                if (this.client != null) {
                    // NOTE: force drop the session, because we'll not receive any response for this session
                    OnReceiveMessage = null;
                    // The old socket is closed without OnRemoteClosed, so no ClosedDelegate is
                    // raised for it.
                    this.client.Close();
                }

                string ipAddr = addr;

                if (isIpv6) {
                    this.client = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
                } else {
                    this.client = new Socket (AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }
                // 收发独立存在的延迟问题是由于 write callback 没有及时调用
                try {
                    // NoDelay sends small frames at once; a linger of 1 s bounds how long Close
                    // waits on unsent data. Errors setting either option are ignored.
                    this.client.NoDelay = true;
                } catch (Exception) {
                }
                try {
                    this.client.LingerState = new LingerOption(true, 1);
                } catch (Exception) {
                }

                this.client.BeginConnect(ipAddr, port, this.OnConnect, this.client);
                // If the socket is still not connected 5 s later, it is closed and
                // ConnectedDelegate(false) is queued.
                var thread = new Thread(WaitForConnectionTimeout);
                thread.Start();
            }
        }

        private void WaitForConnectionTimeout() {
            Thread.Sleep(5000);
            lock (this) {
                if (client == null || client.Connected) {
                    return;
                }
                // Captured before Close, because Close clears ConnectedDelegate.
                var localConnected = ConnectedDelegate;
                Close();
                if (localConnected != null) {
                    ThreadSyncher.Enqueue(() => {
                        localConnected(false);
                    });
                }
            }
        }

        /// <summary>
        /// count 0 means the whole buffer. A throwing or failing BeginSend closes the connection.
        /// Send(Protocol) calls this while holding the lock, which Monitor allows on the same
        /// thread.
        /// </summary>
        public void Send(byte[] buffer, int start = 0, int count = 0) {
            if (count == 0) {
                count = buffer.Length;
            }
            var err = SocketError.Success;
            try {
                if (client.Connected) {
                    client.BeginSend(buffer, start, count, SocketFlags.None, out err, OnSend, this.client);
                }
            } catch (Exception e) {
                OnRemoteClosed(e);
				return;
            }
            if (err != SocketError.Success) {
                OnRemoteClosed(err);
            }
        }

        /// <summary>
        /// Example from idle: the header is sent at once with isSending set, so the payload goes
        /// into senderQueue and OnSend sends it when the header completes. While a send is in
        /// flight, both buffers are queued, which keeps frames in order.
        /// </summary>
        public virtual void Send(xio.Protocol marshalObject) {
            lock (this) {
                sendStream.clear();
                sizeStream.clear();

                byte[] datas = sendStream.marshal(marshalObject).getBytes();

                OctetsStream sizeChunk = sizeStream.compact_uint32(marshalObject.getType()).
                    compact_uint32(datas.Length);
                byte[] sizeDatas = sizeChunk.getBytes();
                if (this.client == null) {
                    return;
                }

                if (this.client == null) {
                    return;
                }

                if (!IsConnected) {
                    return;
                }

                if (!this.client.Connected) {
                    OnRemoteClosed(false);
                    return;
                }

                bool senderQueueEmpty = senderQueue.Count == 0;
                if (senderQueueEmpty && !isSending) {
                    isSending = true;
                    Send(sizeDatas);
                } else {
                    senderQueue.Enqueue(sizeDatas);
                }

                if (isSending) {
                    senderQueue.Enqueue(datas);
                } else {
                    Send(datas);
                }
            }
        }

        Queue<byte[]> senderQueue = new Queue<byte[]>();
        bool isSending;

        /// <summary>
        /// Ends the finished send and closes the connection on any error. Otherwise it starts the
        /// next queued buffer, or clears isSending when the queue is empty.
        /// </summary>
        void OnSend(IAsyncResult result) {
            lock (this) {
                bool completedSync = result.IsCompleted;
                result.AsyncWaitHandle.Close();
                SocketError err;
                try {
                    if (this.client == null || !this.client.Connected) {
                        return;
                    }
                    this.client.EndSend(result, out err);
                } catch (Exception e) {
                    OnRemoteClosed(e);
                    return;
                }
                if (!completedSync || err != SocketError.Success) {
                    OnRemoteClosed(err);
                    return;
                }
                isSending = (senderQueue.Count != 0);
                if (isSending) {
                    byte[] datagram = senderQueue.Dequeue();
                    Send(datagram);
                }
            }
        }

        /// <summary>
        /// Queues ConnectedDelegate with the result; on success it sets IsConnected and starts
        /// receiving into the whole buffer.
        /// </summary>
        private void OnConnect(IAsyncResult result) {
            lock (this) {
                result.AsyncWaitHandle.Close();
                var closed = false;

                if (this.client == null) {
                    return;
                }

                bool isConnected;
                try {
                    this.client.EndConnect(result);
                    isConnected = this.client.Connected;
                    closed = !isConnected;
                } catch (Exception e) {
                    OnRemoteClosed(e);
                    isConnected = false;
                    closed = true;
                }

                if (ConnectedDelegate != null) {
                    ThreadSyncher.Enqueue(() => {
                        if (ConnectedDelegate != null) ConnectedDelegate(isConnected);
                    });
                }
        
                if (closed) {
                    OnRemoteClosed();
                    return;
                }
                IsConnected = true;

				SocketError err;
                try {
                    this.client.BeginReceive(receiverBuf, 0, ReceiveBufferSize, SocketFlags.None,
                        out err, this.OnReceive, this.client);
                } catch (SocketException e) {
                    OnRemoteClosed(e); return;
                }
                if (err != SocketError.Success) {
                    OnRemoteClosed(err);
                }
            }
        }

        /// <summary>
        /// Under the lock it ends the receive and adds its length to receiverPos; zero bytes means
        /// the server closed. Frames are then parsed outside the lock.
        /// </summary>
        private void OnReceive(IAsyncResult result) {
            lock (this) {
                if (result == null)
                    return;
                if (result.AsyncWaitHandle == null)
                    return;
                result.AsyncWaitHandle.Close();

                if (!IsConnected) {
                    return;
                }

                SocketError err;
                int recvLen;

                try {
                    if (this.client == null) {
                        return;
                    }
                    recvLen = this.client.EndReceive(result, out err);
                } catch (Exception e) {
                    OnRemoteClosed(e); return;
                }

                if (err != SocketError.Success) {
                    OnRemoteClosed(err);
                    return;
                }

                if (recvLen == 0) {
                    OnRemoteClosed(true);
                    return;
                }

                this.receiverPos += recvLen;
            }
            // Example: receiverPos 100 with 80 consumed moves 20 leftover bytes to offset 0, and
            // the next receive writes from offset 20 into 639980 free bytes.
            var processedLen = TryProcess(receiverBuf, 0, receiverPos);
            this.receiverPos = this.receiverPos - processedLen;
            Array.Copy(receiverBuf, processedLen, receiverBuf, 0, receiverPos);

            lock (this) {
                try {
                    if (IsConnected && this.client != null) {
                        this.client.BeginReceive(receiverBuf, this.receiverPos,
                            ReceiveBufferSize - this.receiverPos, SocketFlags.None,
                            this.OnReceive, this.client);
                    }
                } catch (Exception e) {
                    OnRemoteClosed(e);
                }
            }
        }

        /// <summary>
        /// Returns the offset just past the last whole frame. An incomplete payload or a
        /// MarshalException stops at the current start, so those bytes wait for the next receive. A
        /// negative length closes the connection and returns 0.
        /// </summary>
        private int TryProcess(byte[] receveiBuf, int start, int maxSize) {
            while (true) {
            var os = OctetsStream.wrap(Octets.wrap(receveiBuf, maxSize));
            os.position(start);

            try {
                int type = os.uncompact_uint32();
                int size = os.uncompact_uint32();                
                if (os.remain() < size) {
                    return start;
                }
                if (size < 0) {
					Close();
					return 0;
				}
				xio.Protocol msg = CodecManager.getCodec(type);
                // start moves past the payload before decoding, so an unknown type or a payload
                // that throws is skipped and parsing goes on.
                start = os.position() + size;
                if (msg != null) {
                    try {
                        msg.unmarshal(os);
                        msg.connectionObject = this;

                        ThreadSyncher.Enqueue(msg.run);
                    } catch (Exception) {
                    }
                }
            } catch (MarshalException) {
                return start;
            }
            }
        }

        /// <summary>
        /// Exception and error details are discarded; both count as a client-side close.
        /// </summary>
        private void OnRemoteClosed(Exception e) {
            OnRemoteClosed(false);
        }

        private void OnRemoteClosed(SocketError errCode) {
            OnRemoteClosed(false);
        }

        /// <summary>
        /// Acts only while IsConnected, so several failure paths for one socket give a single
        /// ClosedDelegate call, read when the queued action runs.
        /// </summary>
        private void OnRemoteClosed(bool serverClose = false) {
            lock (this) {
                if (!IsConnected) {
                    return;
                }
                IsConnected = false;
                this.client.Close();
                this.client = null;
                isSending = false;
                senderQueue.Clear();
            }
            ThreadSyncher.Enqueue(() => {
                if (ClosedDelegate != null) {
                    ClosedDelegate(serverClose);
                }
            });
        }
    }
}
