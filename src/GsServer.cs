/*
 * Handles login to the game server on top of ConnectionServer through one shared Instance. It
 * holds the credentials and ext fields, which must be set before a login starts. DoLogin sends the
 * account login with the credentials, the extra data and a device string. Challenge, key exchange
 * and online announce messages are answered with the stored userName and password. OnLoginRet ends
 * the handshake: success goes to the base class and ThirdPartyDelegate, a full server raises
 * ServerFull, and any other code reports a failure.
 */
using System;
using com.syvanex.gnet;
using UnityEngine;
using com.syvanex.login;
using com.syvanex.io;
using System.Text;

public class GsServer : ConnectionServer{
	public static readonly GsServer Instance = new GsServer();
	public string userName;
	public string password;
	public string serverName {get; set;}
	public int serverId{ get; set; }
	public string ext = string.Empty;
	public string ext2 = string.Empty;
	public string ext3 = string.Empty;
	
	/// <summary>
	/// These events are raised only when they have subscribers; each raise is guarded by a null
	/// check.
	/// </summary>
	public event Action ServerFull;
	public event Action<int, int, int> Waiting;
	public event Action<string, int> Fobiden;
	
	public void HandleChallenge(Challenge challenge)
	{			
		Response response = new Response
			(Util.AsOctets(userName), 
			 Util.AsOctets(password), 
			 1, 
			 new Octets(), 
			 0, 
			 new Octets());
		
		connection.Send(response);
	}
	
	/// <summary>
	/// Sends the server's nonce and blkickuser back unchanged.
	/// </summary>
	public void HandleKeyExchange(KeyExchange challenge)
	{
		connection.Send(new KeyExchange(challenge.nonce, challenge.blkickuser));
	}
	
	public void HandleOnlineAnnouse(OnlineAnnounce annonse)
	{		
		connection.Send(new CsLogin(password, userName, 1 ));
	}
	
	public void HandleErrorInfo(ErrorInfo error)
	{
		OnLoginFailed(FailedType.TokenFailed, error.errcode);
	}
	
	protected override void DoLogin ()
	{	
		Octets password = new Octets(Encoding.UTF8.GetBytes(this.password));
		Octets userName = new Octets(Encoding.UTF8.GetBytes(this.userName));
		Octets arg0 = new Octets(Encoding.UTF8.GetBytes(ext));
		
		string imei = SystemInfo.deviceUniqueIdentifier;		
		if (string.IsNullOrEmpty(imei))
			imei = SystemInfo.deviceUniqueIdentifier;
		
		// The device string joins the unique identifier and the MAC address with "---", as in
		// id---mac.
		imei = imei + "---" + GWPlugin.MacAddress;		
		// With no ext2 or ext3, ext goes as its raw UTF-8 bytes. Otherwise ext is marshalled
		// first, then each non-empty ext2 and ext3 is appended in order into one octet blob.
		if (string.IsNullOrEmpty(ext2) && string.IsNullOrEmpty(ext3))
		{		
			connection.Send(new CsAuanyLogin( password, userName, arg0, 0, imei, "1.6" ));	
		}
		else
		{
			OctetsStream ost = new OctetsStream(0);
			ost.marshal(Encoding.UTF8.GetBytes(ext));
			
			if (!string.IsNullOrEmpty(ext2))
				ost.marshal(Encoding.UTF8.GetBytes(ext2));
			
			if (!string.IsNullOrEmpty(ext3))
				ost.marshal(Encoding.UTF8.GetBytes(ext3));
			
			connection.Send(new CsAuanyLogin( password, userName, new Octets(ost.getBytes()), 0, imei, "1.6" ));
		}
	}
	
	protected override void DoRejoin ()
	{
		connection.Send(new CsReconnectLogin(UserManager.GetUserId()));
	}	
	
	public void OnLoginRet(ScLoginRet loginRet)
	{
		// Both 0 and JOIN_NO_ROLE count as success; the code is passed on, so the base class can
		// tell them apart.
		if (loginRet.retcode == 0 || loginRet.retcode == ScLoginRet.JOIN_NO_ROLE)
		{
			OnLoginSuccess(loginRet.retcode);
			ThirdPartyDelegate.Instance.HandleLoginRet(loginRet.reserved);
		} 
		else if ((loginRet.retcode == ScLoginRet.JOIN_FULL))
		{
			Callboard.Show(136);
			Close();
			
			if (ServerFull != null)
				ServerFull();
		}
		else
		{
			// Detaching OnClosed first keeps any later close of this connection from running that
			// handler. A failure during a reconnect is then reported as a lost connection.
			connection.ClosedDelegate -= OnClosed;
			OnLoginFailed(FailedType.TokenFailed, loginRet.retcode);
            if (state == State.ReConnecting)
            {
                OnConnectionLost(true);
            }
		}
	}
	
	public void TriggerForbiden(string reason, int remainTime)
	{
		// Listeners get the reason and remaining time before Close runs.
		if (Fobiden != null)
			Fobiden(reason, remainTime);
		Close();
	}
	
	public void OnWaitingSync(int count, int position, int priornum)
	{
		if (Waiting != null)
			Waiting(count, position, priornum);
	}
}
