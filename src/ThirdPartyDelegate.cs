/*
 * Base component for platform account integrations: subclasses supply login and account data and
 * override hooks for purchases, sharing, help and UI events. Awake stores the latest instance in a
 * static field, exposes it through Instance and keeps it across scene loads. When the app resumes,
 * it fetches a version file and may quit, refreshes the server list and reselects the saved
 * server, and starts Updater. The server list is cached as Base64 in PlayerPrefs, so a failed
 * download falls back to the last good copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Fm = com.syvanex.io;

using UnityEngine;

/// <summary>
/// Abstract delegate for various third party soft provided interface
/// </summary>
public abstract class ThirdPartyDelegate: MonoBehaviour {
public const int Disable = 0;
public const int SwitchPlayer = 1;
public const int UserCenter = 2;

[HideInInspector]
public int version;

/// <summary>
/// Set by Awake, so the most recently awoken subclass wins; it is null until one has awoken.
/// </summary>
private static ThirdPartyDelegate instance;

/// <summary>
/// Delegation need account
/// </summary>
public abstract void DoLogin();
/// <summary>
/// Gets the password.
/// </summary>
/// <value>The password.</value>
public abstract string password { get; }
/// <summary>
/// Gets the user umber
/// </summary>
/// <value>The uin.</value>
public abstract string uin { get; }
/// <summary>
/// Gets the name of the user.
/// </summary>
/// <value>The name of the user.</value>
public abstract string UserName{ get; }
/// <summary>
/// Gets the type of the account.
/// </summary>
/// <value>The type of the account.</value>
public abstract AccountType accountType{ get; }
/// <summary>
/// Gets the platform.
/// </summary>
/// <value>The string representing the platform.</value>
public abstract string PlatForm{ get;}

public virtual void Awake ()
{
    instance = this;
    DontDestroyOnLoad(gameObject);
}
    public static ThirdPartyDelegate Instance{
    get 
	    { 
            return instance;
        }
    }
    /// <summary>
    /// Gets the force update URL. This url is used to detect force version update
    /// </summary>
    /// <value>The force update URL.</value>
    public virtual string ForceUpdateUrl{
        get{
            // A null value turns off the resume checks in OnApplicationPause.
            return null;
        }
    }

    /// <summary>
    /// Gets the resource site URL. The server list is fetched from this site
    /// </summary>
    /// <value>The resource site URL.</value>
    public virtual string ResourceSite{
        get{
            // The RESOURCE_SITE environment variable overrides the built-in default.
            return System.Environment.GetEnvironmentVariable("RESOURCE_SITE") ?? "http://203.0.113.10:8080/alpha";
        }
    }

    /// <summary>
    /// Gets the type of the player center.
    /// </summary>
    /// <value>The type of the player center.</value>
    public virtual int PlayerCenterType{
    get
	    {
            return 0;
        }
    }

    //分享
    public virtual bool enableShare(){
        return false;
    }

    //离开游戏调用
    public virtual void OnLeaveMainUI(){}
    //进入游戏调用
    public virtual void OnStartMainUI(){}
    //充值成功后调用
    public virtual void OnChargeComplete(int cash, string order){}

    //帮助中心开启独立界面
    public virtual void openHelp(){}
    //新手引导完成
    public virtual void OnGuideCompleted(){}


    public virtual bool IsDORSALIO {
        get {
            string platform = PlatForm;
            // True when PlatForm matches either literal; a null PlatForm gives false.
            return "$dorsalio" == platform || "$cmbp" == platform;
        }
    }

    public void OnApplicationPause(bool status)
    {
        // Unity passes true when the app pauses and false when it resumes, so the work below runs
        // only on resume.
        if (status) {
            return;
        }
        //db.iOS以前停在跳转界面时强制更新失效，这里再检测一次
        if (Application.loadedLevelName.Equals("Initialize")) {
            return;
        }

        // Requires a positive version and a non-empty ForceUpdateUrl, and skips one platform
        // literal; the three coroutines then run at the same time.
        if(version>0&&!string.IsNullOrEmpty(ForceUpdateUrl) && !PlatForm.Equals("$duku")){
            StartCoroutine(DetectForceUpdate());
            StartCoroutine(DetectServerChange());
            StartCoroutine(Updater.Instance.StartUpdate(false));
        }

        // Runs on every resume outside the Initialize scene, whether or not the update checks
        // started.
        IDK.checkHacks();
    }

    public virtual void ShowPlayerCenter(){}

    /// <summary>
    /// Determines whether this instance is open URL allowed
    /// </summary>
    /// <returns><c>true</c> if this instance is open URL allowed; otherwise, <c>false</c>.</returns>
    public virtual bool isOpenUrlAllowed(){
        return false;
    }

    protected void ClearGameStatus(){
        if (GreenHandWizzard.instance != null)
        {
            GreenHandWizzard.instance.Hide();
        }
        UserManager.Reset();
        AGreenGuider.Reset(true);
        CurrentRoom.instance.Clear();
        BattleManager.QuitMode = -2;

        CurrentRoom.selfFightDetail = null;
   }

    public virtual void TriggerBuy(string itemName, int rmb, string serialID, int serverId)
    {
        // Passes rmb both as the currency amount and as the virtual currency amount, with "rmb" as
        // the currency type and "defaultPay" as the payment type.
        TDGAVirtualCurrency.OnChargeRequest(serialID, itemName, rmb, "rmb", rmb, "defaultPay");
    }

    public virtual void HandleLoginRet(Fm.Octets reservedInfo)
    {}

    public virtual void ConfirmLastPurchase(string orderId)
    {}

    public virtual bool TriggerExit()
    {
        return true;
    }

    public virtual void OnAddCashRes(string serial){}

    public IEnumerator DetectServerChange(){
        // Appending the tick count makes each request URL distinct, so a cached response is not
        // reused.
        var serverListLoader = new WWW(ResourceSite + "/serverlist?time=" + DateTime.Now.Ticks);
        yield return serverListLoader;
        ServerData[][] servers;
        // On a network error the list comes from the PlayerPrefs cache through ParseServer(null).
        if (serverListLoader.error != null)
        {
            serverListLoader.Dispose();
            //如果获取服务器联网异常，则使用本地的服务器列表信息
            servers = ParseServer (null);
        }
        else
        {
            var utf8 = Encoding.GetEncoding("utf-8");
            var serverConfigs = utf8.GetString(serverListLoader.bytes);
            serverListLoader.Dispose();
            servers = ParseServer (serverConfigs);
        }

        // serverGroup and currentServer hold the last saved choice; -1 or an empty identifier
        // means nothing was saved, and the host is then left unchanged.
        var group = PlayerPrefs.GetInt("serverGroup", -1);
        var lastServer = PlayerPrefs.GetString("currentServer");
        // Only the saved group is searched; the first server whose identifier equals the saved one
        // sets GsServer's host and port.
        if (servers != null && !string.IsNullOrEmpty(lastServer) && group != -1 && group < servers.Length) {
            for (int i = 0; i < servers[group].Length; i++) {
                var serverdata = servers [group] [i];
                if (lastServer.Equals (serverdata.serverIdentifier)) {
                    GsServer.Instance.SetHost (serverdata.serverAddr, serverdata.port);
                    break;
                }
            }
        }
    }

    private ServerData[][] ParseServer(string serverConfigs)
    {
        // Null or empty input means the download failed or returned nothing, so the cached copy is
        // used.
        bool cached = string.IsNullOrEmpty(serverConfigs);
        //若远程服务器列表不获取
        if (cached) {
            serverConfigs = PlayerPrefs.GetString("serverList");
            if (!string.IsNullOrEmpty(serverConfigs)) {
                //对文件进行解码
                byte[] buf = Convert.FromBase64String(serverConfigs);
                serverConfigs = Encoding.UTF8.GetString(buf);
            }
        } else {
            //对数据进行编码,然后存到PlayerPrefs
            byte[] originalBytes = Encoding.UTF8.GetBytes(serverConfigs);
            string encodedServerConfigs = Convert.ToBase64String(originalBytes);
            // A successful download overwrites the cache, stored as Base64 of its UTF-8 bytes.
            PlayerPrefs.SetString("serverList", encodedServerConfigs);
            PlayerPrefs.Save();
        }

        // With neither a download nor a cache, null is returned, and DetectServerChange then
        // leaves the host alone.
        if (string.IsNullOrEmpty(serverConfigs)) {
            return null;
        }

        try {
            // Names of servers already logged in to; a server whose name appears in this list gets
            // hasRole true.
            var users = LocalDB.instance.Get<string, List<string>>("loginedServers");
            var serverlines = serverConfigs.Split('\n');
            var serverlistList = new List<ServerData>[5]; // 5 groups
            for (var i = 0; i < serverlistList.Length; ++i) {
                serverlistList [i] = new List<ServerData> ();
            }
            foreach (var line in serverlines) {
                // Each line holds '+'-separated fields: port, address, name, identifier, status,
                // group and an optional info text. For example, 8080+host+Main+s1+1+2 gives port
                // 8080 and group 2 with no info. Lines with fewer than six fields, or with a
                // non-numeric port, status or group, are skipped. A port above 32767 fails the
                // short parse and is skipped too.
                var col = line.Split('+');
                if (col.Length < 6) continue;
                short port;
                if (!short.TryParse(col[0], out port)) continue;
                int status;
                if (!int.TryParse(col[4], out status)) continue;
                int group;
                if(!int.TryParse(col[5], out group))continue;
                var serverData = new ServerData {
                    port = port,
                    serverAddr = col[1],
                    serverName = col[2],
                    serverIdentifier = col[3],
                    status = status,
                    group = group,
                    hasRole = users!=null?users.Contains(col[2]):false,
                };
                if (col.Length == 7) {
                    serverData.info = col[6];
                }
                // group indexes the five lists directly; a value outside 0 to 4 throws, and the
                // catch below makes the whole parse return null.
                serverlistList [group].Add (serverData);
            }

            var serverlist = new ServerData[5][]; // 5 groups
            for (var i = 0; i < serverlist.Length; ++i) {
                serverlist [i] = serverlistList [i].ToArray ();
            }
            return serverlist;
        } catch (Exception) {
            return null;
        }
    }

    private IEnumerator DetectForceUpdate()
    {
        // The tick count in the query string keeps each request URL distinct.
        var versionInfoLoader = new WWW(ForceUpdateUrl + "?" + DateTime.Now.Ticks);
        yield return versionInfoLoader;
        // A failed request leaves the app running.
        if (versionInfoLoader.error != null)
        {
            versionInfoLoader.Dispose();
            yield break;
        }
        var utf8 = Encoding.GetEncoding("utf-8");
        var content = utf8.GetString(versionInfoLoader.bytes);
        versionInfoLoader.Dispose();

        // Only the first ';'-separated field is read, as an integer version code; if it is not
        // numeric, nothing happens.
        var versionInfo = content.Split(';');
        int verCode;
        if (!int.TryParse(versionInfo[0], out verCode)) yield break;

        // A newer remote code quits the app: remote 12 with version 10 quits, while remote 10 does
        // not.
        if (verCode > version)
        {
            Debug.Log ("Quit");
            Application.Quit();
        }
    }

    public void ShareScreen(string title){
        // The coroutine runs on this component, so it stops if this object is destroyed.
        StartCoroutine(GWPlugin.ShareScreen(title));
    }

    /// <summary>
    /// Called when on guide complete.
    /// </summary>
    public virtual void onGuideCompleted(){}

    /// <summary>
    /// This is a hook separate from OnChargeComplete; overriding one does not change the other.
    /// </summary>
    public virtual void onChargeCompleted(int cash, string order){}

    public virtual void onServerIdFetched(){}
}
