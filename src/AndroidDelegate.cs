/*
 * Bridges the game's account, payment and guide hooks to a Java SDK class on Android through
 * static calls. Awake creates the Java class handles and reads the platform suffix. Each later
 * branch compares that suffix to pick which arguments the SDK gets. DoLogin runs a one-time init
 * that hands the current Unity activity to the SDK and then requests login. onLoginSuccess, which
 * the SDK invokes, stores the session id and lets SdkHandler connect to the game server. The
 * suffix is also appended to the username to form uin, and without its first character it names
 * the force-update path.
 */
using System;
using com.syvanex.io;
using System.Text;
using UnityEngine;

public class AndroidDelegate : ThirdPartyDelegate
{
    public bool isGooglePlay = true;
    private const string JAVA_CLASS = "com.welrador.dorsalio.SDKInterface";
    private const string UNTIFY_CLASS = "com.unity3d.player.UnityPlayer";
    /// <summary>
    /// Static handle to the Java SDK class, assigned in Awake. Every CallStatic below needs Awake
    /// to have run first.
    /// </summary>
    internal static AndroidJavaClass agent;
    private static AndroidJavaClass unityClass;

    private bool isInitialized;
    private string sessionId;
    private string username;
    /// <summary>
    /// Platform tag returned by the SDK's getPlatform, kept with its leading character (for example
    /// "$ximi"). Branches compare it by exact string, and it is null until Awake runs.
    /// </summary>
    private string platformSurfix;

    public override void TriggerBuy(string itemName, int rmb, string serialID, int serverId)
    {
        base.TriggerBuy(itemName, rmb, serialID, serverId);
        // The "$ximi" build's pay takes three extra arguments (user name, gem count, server name),
        // while other platforms get the five-argument form. The amount is multiplied by 100, so
        // rmb 6 is passed as 600.
        if (platformSurfix.Equals("$ximi")) 
		{
			agent.CallStatic("pay", itemName, itemName, UserManager.GetUserId(), rmb * 100, serialID, UserManager.UserName, UserManager.GetGem(), GsServer.Instance.serverName);
		} 
		else 
		{
			agent.CallStatic("pay", itemName, itemName, UserManager.GetUserId(), rmb * 100, serialID);
		}
    }

    public void SetOrderInfo(string ext1)
    {
        agent.CallStatic("setExtInfo", ext1);
    }

    public void SetOrderInfo(string ext1, string ext2)
    {
        agent.CallStatic("setExtInfo", ext1, ext2);
    }

    public override void OnChargeComplete(int cash, string order)
    {
    }

    public override void OnGuideCompleted()
    {
    }

    public override void HandleLoginRet(Octets reservedInfo)
    {
		// Empty reserved info carries no platform fields, so nothing is read or forwarded and
		// username keeps its current value.
		if (reservedInfo.size() == 0) {
			return;
		}
		
        OctetsStream stream = new OctetsStream(reservedInfo);
        // The stream always starts with the username, and the fields after it depend on the suffix
        // and must be read in this order. Suffixes not listed below read only the username.
        username = stream.unmarshal_String(Encoding.UTF8);
        if (platformSurfix.Equals("$dorsalio")) 
        {
            // $dorsalio sends an int user id and then a token, whereas $xmwa below sends the id as
            // a string. The reads must match the server's layout exactly.
            int userId = stream.unmarshal_int();
            string token = stream.unmarshal_String(Encoding.UTF8);
            agent.CallStatic("onUserInfo", userId, token, username);
        } 
        else if (platformSurfix.Equals("$xmwa")) 
        {
            string userId = stream.unmarshal_String(Encoding.UTF8);
            string token = stream.unmarshal_String(Encoding.UTF8);
            agent.CallStatic("onUserInfo", userId, token);
        } 
        else if (platformSurfix.Equals("$qihu")) 
        {
            agent.CallStatic("onUserInfo", username);
        }
        else if (platformSurfix.Equals("$shwa")) 
        {
            string pwd = stream.unmarshal_String(Encoding.UTF8);
            agent.CallStatic("onUserInfo", username, pwd);
        }
    }

    /// <summary>
    /// 做为一段sdk协议api调用，发送 ServerId 给 sdk 
    /// </summary>
    public override void onServerIdFetched() {
		// Only $ppst and $yiwa are sent anything once the server id is known; other suffixes do
		// nothing here.
		if (platformSurfix.Equals("$ppst")) 
		{
			agent.CallStatic("onUserInfo", GsServer.Instance.serverId);
		} 
		else if (platformSurfix.Equals("$yiwa")) 
		{
			agent.CallStatic("onUserInfo", UserManager.GetUserId(), UserManager.userInfo.pro.rank, UserManager.userInfo.pro.name);
		}
    }

    /// <summary>
    /// called by sdk callback
    /// </summary>
    /// <param name="sid">session id</param>
    public void onLoginSuccess(string sid)
    {
        // The session id becomes the password property, which SdkHandler.SdkLoginSuccess reads
        // right after, so it has to be stored before that call.
        this.sessionId = sid;
        ClearGameStatus();
        SdkHandler.Instance.SdkLoginSuccess();
    }

    public override void onGuideCompleted() 
    {
    }
    public override void onChargeCompleted(int cash, string order) {}

    /// <summary>
    /// 第三方新手绿色一步结束后通知第三方
    /// </summary>
    public void onGreenstepFinished()
    {
        if (platformSurfix.Equals("$twdl")) 
        {
            agent.CallStatic("onGuideCompleted");
        }
    }

    /// <summary>
    /// called by btn yes in quit confirm dialog
    /// </summary>
    public void continueExit()
    {
        Debug.Log("Quit");
        Application.Quit();
    }

    public void onLoginFailed(string code)
    {
        // A failed login retries at once through DoLogin. init is skipped because isInitialized is
        // already set, so only the SDK login call repeats.
        DoLogin();
    }

    public override void Awake()
    {
        base.Awake();
        // Both Java handles and the suffix are set here, and every later SDK call and suffix
        // comparison depends on this having run.
        unityClass = new AndroidJavaClass(UNTIFY_CLASS);
        agent = new AndroidJavaClass(JAVA_CLASS);
        platformSurfix = agent.CallStatic<string>("getPlatform");
    }

    private void init()
    {
        if (!isInitialized)
        {
            // Until a login reply or setUserName overwrites it, username starts as
            // GWPlugin.MacAddress.
            username = GWPlugin.MacAddress;
            isInitialized = true;
            // The SDK's init receives the current Unity activity, read from UnityPlayer's static
            // currentActivity field.
            AndroidJavaObject currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
            agent.CallStatic("init", currentActivity);
        } 
    }

    public override void DoLogin()
    {
        init();
        agent.CallStatic("login");
    }

    public override string password
    {
        get { return sessionId; }
    }

    public override string uin
    {
        // Example: username "abc" with suffix "$xmwa" gives uin "abc$xmwa".
        get { return username + platformSurfix; }
    }

    public override string UserName
    {
        get { return username; }
    }

    public override AccountType accountType
    {
        get { return AccountType.REGISTERED; }
    }

	public override string PlatForm
	{
		get { return platformSurfix; }
	}

    public override int PlayerCenterType
    {
        get { 
            return agent.CallStatic<int>("playerCenterType"); 
        }
    }

    public override void ShowPlayerCenter()
    {
        agent.CallStatic("showPlayerCenter");
    }

    public void setUserName(string uin)
    {
        username = uin;
    }

    public string getUserName()
    {
        return username;
    }

    public void setExtInfo(string ext)
    {
        GsServer.Instance.ext = ext;
    }

    public void setExtInfo2(string ext2)
    {
        GsServer.Instance.ext2 = ext2;
    }

    public void setExtInfo3(string ext3)
    {
        GsServer.Instance.ext3 = ext3;
    }
    
    public override void OnLeaveMainUI()
    {
        agent.CallStatic("onLeaveMainUI");
    }

    public override void OnStartMainUI()
    {
        agent.CallStatic("onStartMainUI");
    }

    public void OnBack()
    {
        // Back presses are forwarded only after init and while the room server is not connected.
        if (!isInitialized)
            return;
        if (RoomServer.Instance.IsConnected)
            return;
        agent.CallStatic("onBack");
    }

    public override bool TriggerExit()
    {
        // Before init the SDK is not consulted and true is returned; otherwise the SDK's exit
        // result is passed back.
        if (!isInitialized)
            return true;
        return agent.CallStatic<bool>("exit");
    }

    public override string ForceUpdateUrl
    {
        // Substring(1) drops the suffix's first character, so "$qihu" yields ResourceSite +
        // "/forceup/qihu".
        get { return ResourceSite + "/forceup/" + platformSurfix.Substring(1); }
    }

	public override string ResourceSite {
		get { return "http://cdn.mobile-host.example/usa/android6";
		}
	}

    public override bool enableShare()
    {
        return GWPlugin.isShareEnabled();
    }

    public override void openHelp()
    {
        agent.CallStatic("openHelp");
    }

	/// <summary>
	/// 目前主要是买卡后, 发送给sdk
	/// </summary>
	public void BindRole(int roleId, int serverId) {
        agent.CallStatic("BindRoleId", UserManager.GetUserId(), GsServer.Instance.serverId);
    }

}
