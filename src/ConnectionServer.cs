/*
 * Keeps one client connection to a configured host alive through connect, login, rejoin and retry
 * stages, tracked by the state field. SetHost must come before CreateConnection, which builds a
 * new ConnectionObject, subscribes OnConnected and starts connecting. OnConnected moves a fresh
 * link to Logining and calls DoLogin, or a retried link to Rejoin and calls DoRejoin; subclasses
 * fill these in and report back through OnLoginSuccess or OnLoginFailed. Drops reported by
 * OnClosed or found by CheckAlive retry through DoRetryConnecting until the retry budget runs out,
 * then raise ConnectionLost.
 */
using System;
using UnityEngine;
using com.syvanex.io;
using xio;

public abstract class ConnectionServer
{
    public enum State
    {
        Initial,
        Connecting, // 连接中
        Logining,   // 登录中
        Connected,  // 已连接
        ReConnecting, // 重连中
        Rejoin,
    }

    public enum FailedType
    {
        ConnectionFailed,
        TokenFailed,
    }

    public enum FailedCode
    {
        ServerFailed = 3,
        AccountHalt = 4,
        AccountInUse = 7,
    }

    /// <summary>
    /// Seconds allowed for a whole retry sequence; OnConnected retries a failed reconnect only
    /// while the time since lastRetryStartTime is below this.
    /// </summary>
    private const float maxRetryConnectTime = 10f;

    protected State state = State.Initial;
    protected ConnectionObject connection = null; // 底层网络

    protected string ip;
    protected short port;

    private int retryCount = 0;
    /// <summary>
    /// Zero means unlimited: every retry check is retryCount &lt; maxRetryCount || maxRetryCount ==
    /// 0. With 3, the check after the third attempt fails and the connection is reported lost.
    /// </summary>
    private int maxRetryCount = 0;
    /// <summary>
    /// Set when a retry sequence starts (OnClosed, CheckAlive) but not by the chained retries in
    /// OnConnected, so the time window spans the whole sequence.
    /// </summary>
    private float lastRetryStartTime = 0f;
    /// <summary>
    /// Refreshed on connect and on every received message; CheckAlive measures silence from it.
    /// </summary>
    internal float lastReceivedTime = 0f;

    public event Action<FailedType,int> LoginFailed;
    public event Action<bool, State> ConnectionLost;

    public event Action<int> LoginSuccess;
    public event Action RetryConnecting;
    public event Action RetrySuccess;

    public ConnectionObject Connection { get { return connection; } }

    /// <summary>
    /// Meant to be called periodically with a timeout in seconds; a connected link silent for at
    /// least maxFreeTime is closed and handled like a drop.
    /// </summary>
    public void CheckAlive(float maxFreeTime)
    {
        if (!IsConnected)
            return;
        var now = Time.time;
        if (now - lastReceivedTime < maxFreeTime)
            return;

        // 假死状态，强制断开，走重连判定
        connection.Close();
        bool retry = (retryCount < maxRetryCount || maxRetryCount == 0);
        if (state != State.Connected)
        {
            if (retry)
            {
                lastRetryStartTime = Time.time;
                DoRetryConnecting();
            }
            else
            {
                OnConnectionLost(false);
            }
        }
        else
        {
            if (retry)
            {
                lastRetryStartTime = Time.time;
                DoRetryConnecting();
            }
            else
            {
                OnConnectionLost(false);
            }
        }
    }

    /// <summary>
    /// retryCount &gt; 0 means this login finished a reconnect, so RetrySuccess fires instead of
    /// LoginSuccess and the counter resets, giving the next drop a full retry budget.
    /// </summary>
    protected virtual void OnLoginSuccess(int code)
    {
        state = State.Connected;
        if (retryCount > 0)
        {
            retryCount = 0;
            if (RetrySuccess != null)
                RetrySuccess();
        }
        else if (LoginSuccess != null)
            LoginSuccess(code);
    }

    // 强制断开重连，用于网络切换时的回调
    public void ForceReconnect()
    {
        OnConnectionLost(false); // 网络切换，强制断线重连
    }

    protected virtual void OnConnectionLost(bool isServerClose)
    {
        // The old state is kept so listeners can tell whether the loss came while Connected or
        // mid-connect.
        var _state = state;
        state = State.Initial;
        connection.Close();
        if (ConnectionLost != null)
            ConnectionLost(isServerClose, _state);
    }

    /// <summary>
    /// sendMessage is not read here. Each call counts one attempt and subscribes OnConnected again,
    /// which removes itself when called.
    /// </summary>
    protected virtual void DoRetryConnecting(bool sendMessage = true)
    {
        ++retryCount;
        this.state = State.ReConnecting;
        connection.Close();
        connection.ConnectedDelegate += OnConnected;
        connection.Connect(ip, port);
    }

    protected virtual void OnLoginFailed(FailedType type, int code)
    {
        // Resetting to Initial makes a later OnClosed callback return early instead of retrying.
        state = State.Initial;
        connection.Close();

        if(code == 4 || code == 1)
        {
            if (ThirdPartyDelegate.Instance.PlatForm.Equals("$zhyu"))
            {
                AndroidDelegate.agent.CallStatic("refreshLogin");
            }
        }

        if (LoginFailed != null)
            LoginFailed(type, code);
    }

    protected virtual void DoLogin()
    {
    }
    
    protected virtual void DoRejoin()
    {
    }

    // 联网成功/网络断开 回调
    protected void OnConnected(bool connected)
    {
        // Unsubscribing first means each connect attempt runs this handler once; the next attempt
        // subscribes again.
        connection.ConnectedDelegate -= OnConnected;
        if (!connected)
        {
            if (state == State.Connecting)
                OnConnectionLost(false);
            else if (state == State.ReConnecting)
            {
                // 第一次断线回调
                if (RetryConnecting != null)
                {
                    // retryCount is 1 only on the first failed reconnect, so RetryConnecting fires
                    // once per sequence.
                    if (retryCount == 1 )
                        RetryConnecting();
                }

                bool retry = (retryCount < maxRetryCount || maxRetryCount == 0);
                float elapse = Time.time - lastRetryStartTime;
                // Both limits must hold; with attempts failing every 4 s from 0 s, failures at 4
                // and 8 s retry and the one at 12 s reports the loss.
                if (retry && elapse < maxRetryConnectTime)
                {
                    DoRetryConnecting(false);
                }
                else
                {
                    OnConnectionLost(false);
                }
            }
            return;
        }

        lastReceivedTime = Time.time;
        if (state == State.Connecting)
        {
            // Message and close handlers are attached only after a successful connect, so OnClosed
            // retries only established links.
            connection.OnReceiveMessage = OnMessageReceived;
            state = State.Logining;
            connection.ClosedDelegate += OnClosed;
            DoLogin();
        }
        else if (state == State.ReConnecting)
        {
            connection.OnReceiveMessage = OnMessageReceived;
            state = State.Rejoin;
            connection.ClosedDelegate += OnClosed;
            DoRejoin();
        }
    }

    private void OnMessageReceived()
    {
        lastReceivedTime = Time.time;
    }

    protected void OnClosed(bool serverClose)
    {
        connection.ClosedDelegate -= OnClosed;
        // Initial means the close was expected (Close, login failure or a reported loss), so
        // nothing is retried.
        if (state == State.Initial)
            return;

        bool retry = (retryCount < maxRetryCount || maxRetryCount == 0);
        if (state != State.Connected)
        {
            if (retry)
            {
                lastRetryStartTime = Time.time;
                DoRetryConnecting();
            }
            else
            {
                OnConnectionLost(false);
            }
        }
        else
        {
            if (retry)
            {
                lastRetryStartTime = Time.time;
                DoRetryConnecting();
            }
			else
			{
				OnConnectionLost(false);
			}
        }
    }

    /// <summary>
    /// Setting Initial stops the OnClosed callback for this close from retrying.
    /// </summary>
    public void Close()
    {
        if (state != State.Initial)
        {
            connection.Close();
            state = State.Initial;
        }
    }

    public virtual void CreateConnection(int maxRetry = 0)
    {
        if (ip == null)
            return;

        // The retry budget restarts with each new connection.
        maxRetryCount = maxRetry;
        retryCount = 0;

        // close
        if (connection != null)
            Close();

        connection = new ConnectionObject();
        // Subscribed before connecting, as DoRetryConnecting does: on a fast link the connect callback can run first.
        connection.ConnectedDelegate += OnConnected;
        connection.Connect(ip, port);

        state = State.Connecting;
        // state is set to Connecting first because OnConnected starts login only from Connecting
        // or ReConnecting.
        if (connection.IsConnected)
        {
            OnConnected(true);
        } 
    }

    public void Send(Protocol protocol)
    {
        // With no connection created yet, the protocol is dropped without error.
        if (connection != null)
        {
            connection.Send(protocol);
        }
    }

    public string Host { get { return ip; } }
    public short Port { get { return port; } }

    /// <summary>
    /// Port defaults to 10000; CreateConnection does nothing until a host is set.
    /// </summary>
    public void SetHost(string host, short nPort = 10000)
    {
        this.ip = host;
        this.port = nPort;
    }

    public bool IsConnected {
        get { return connection != null && connection.IsConnected; }
    }
}
