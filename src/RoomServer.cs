/*
 * Connects to a room server. SetLoginInfo closes any connection and stores the address and token.
 * On a new connection, DoLogin starts five pings that measure delay and align clocks, and the room
 * login is sent afterwards. OnLoginRet points the UDP channel at the same address on success and
 * closes on failure; a rejoin skips the pings and logs in directly.
 */
using com.syvanex.generial;
using UnityEngine;
using com.syvanex.gclient;
using com.syvanex.io;

class RoomServer : ConnectionServer {		
	public static readonly RoomServer Instance = new RoomServer();
	
	const int pingCount = 5;
	Octets token;
	int pingIndex;
	float lastPingTime;
	float currentTotalDelay;
	public bool willClosed;
	
	public void SetLoginInfo(com.syvanex.fight.ScLoginRoom info)
	{
		Close();
		token = info.token;
		ip = info.ip;
		// The cast to short makes ports over 32767 wrap: 40000 is stored as -25536.
		port = (short)info.port;
	}
    public void SetLoginInfo(string _ip, int _port, Octets _token)
    {
        Close();
        ip = _ip;
        port = (short)_port;
        token = _token;
    }
	
	public void OnLoginRet(ScLoginRet loginRet)
	{		
		// These two clears run on every login reply, whether it succeeds or fails.
		ItemLogger.Destroy();
		client.DataPool.ClearZombieTag();
		
		if (loginRet.retcode == ScLoginRet.JOIN_SUCCESS)
		{				
			UdpChannel.instance.SetServerAddr(ip, port);
			OnLoginSuccess(0);
			client.DataPool.InitAnnoucer();
		} 
		else 
		{	
			connection.ClosedDelegate -= OnClosed;
			OnLoginFailed(FailedType.TokenFailed, 0);
			Close();
		}
	}

	protected override void DoLogin()
	{
        Ping();
    }
    
    protected override void DoRejoin()
    {
        CsLogin msg = new CsLogin(token, ThirdPartyDelegate.Instance.uin, UserManager.GetUserId());
        connection.Send(msg);
    }
	
	public void Ping()
	{
		Send(new CsPing());
		lastPingTime = Time.realtimeSinceStartup;
	}
	
	public void OnPingRet(long ts)
	{		
		currentTotalDelay += Time.realtimeSinceStartup - lastPingTime;

		if (++pingIndex == pingCount)
		{				
			// Average round trip in ms: a total of 0.5 s over five pings gives 100. The client
			// base time is set back by half of that, so at 10 s it becomes 9950, to pair with the
			// server timestamp of the last ping.
			client.DataPool.rtti = client.DataPool.initRtti = (int)(currentTotalDelay * 1000 / pingCount);
			currentTotalDelay = 0;
			
			client.DataPool.baseServerTime = ts;
			client.DataPool.baseClientTime = (long)(1000 * Time.realtimeSinceStartup - client.DataPool.initRtti / 2f);

			CsLogin msg = new CsLogin(token, ThirdPartyDelegate.Instance.uin, UserManager.GetUserId());
		    connection.Send(msg);
		}
		else
		{
			Ping();
		}
	}

	public override void CreateConnection (int maxRetry=0)
	{
		// Resets the ping counters, so each new connection measures delay afresh.
		willClosed = false;
		pingIndex = 0;
		currentTotalDelay = 0;
		base.CreateConnection (maxRetry);		
	}
}
