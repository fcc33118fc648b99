/*
 * Persistent singleton linking SDK callbacks and app lifecycle to game-server state.
 * SdkLoginSuccess copies the delegate's uin and password into GsServer and opens the connection.
 * GsServer's LoginSuccess event then resets the managers and loads either the loading scene or the
 * character-creation scene. On start it ensures an AssetGC exists, uploads stored crash reports
 * and hooks the log callback to upload errors. Pausing records the time and schedules local
 * notifications through an Android alarm class. Resuming after a long absence tears down the
 * connections and logs in again.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.io;

public class SdkHandler : MonoBehaviour
{
    private static SdkHandler instance;
    public static SdkHandler Instance { get { return instance; } }

    /// <summary>
    /// Realtime stamp of the last pause or resume; resume measures time away against it.
    /// </summary>
    private static float lastInActiveTime;
    private static readonly string reportSite = System.Environment.GetEnvironmentVariable("REPORT_SITE") ?? "http://203.0.113.10";

    private AndroidJavaObject alarmReceiver;

    void Awake()
    {
        // A newer instance replaces the old one by destroying its object, so Instance points to
        // whichever object ran Awake last.
        if (null != instance)
        {
            Destroy(instance.gameObject);
        }
        instance = this;
        // Game-server login results go to OnGsLogin, which resets the managers and chooses the
        // next scene.
        GsServer.Instance.LoginSuccess += OnGsLogin;
        DontDestroyOnLoad(gameObject);

        alarmReceiver = new AndroidJavaObject("com.welrador.AlarmReceiver");
    }

    public void Start()
    {
        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", ThirdPartyDelegate.Instance.PlatForm);

        if (null == AssetGC.instance)
        {
            GameObject gc = new GameObject("AssetGC");
            gc.AddComponent<AssetGC>();
        }
        // Seeds the pause timer so a resume with no earlier pause measures from this point.
        lastInActiveTime = Time.realtimeSinceStartup;
        StartCoroutine(UpdateCrashLog());
        Application.RegisterLogCallback(CaptureLog);
    }

    void OnSpeedHackerDetected()
    {
        Util.Quit();
    }

    public void Exit()
    {
        Util.Quit();
    }

    public void onVoiceMessage(string voiceMessage) {
        // Expects "heroId+soundId"; for example, "12+3" gives hero 12 and sound 3, and a part that
        // is not a number becomes 0.
        string[] splits = voiceMessage.Split('+');
        int heroId;
        int.TryParse(splits[0], out heroId);
        int soundId;
        int.TryParse(splits[1], out soundId);
        WarTalker.Voice(heroId, TextPool.Get(578, soundId));
		AudioManager.OnVoiceStart();
	}

	public void onAllVoiceMessageFinished() {
		AudioManager.OnVoiceEnd();
	}

    private IEnumerator UpdateCrashLog()
    {
        // Reports are posted one at a time. A report is removed only when its post has no error,
        // so failed ones remain for a later run.
        CrashReport[] lastReport = CrashReport.reports;
        if (lastReport == null)
        {
            Debug.Log("No Log!!");
            yield break;
        }
        foreach (CrashReport r in lastReport)
        {
            Debug.Log("start crash Log Updater");
            WWWForm logForm = new WWWForm();
            // Year-to-second stamp of 14 digits with no separators.
            string timeStr = string.Format("{0:yyyyMMddHHmmss}", r.time);
            
            logForm.AddField("time", timeStr);
            logForm.AddField("content", r.text);
            WWW post = new WWW(reportSite + "/clientcrash", logForm);
            yield return post;
            if (null == post.error)
            {
                r.Remove();
            }
            post.Dispose();
            Debug.Log("post success");
        }
    }

    public IEnumerator UploadDebugInfo(string content)
    {
        WWWForm logForm = new WWWForm();
        string timeStr = string.Format("{0:yyyyMMddHHmmss}", DateTime.Now);

        logForm.AddField("time", timeStr);
        logForm.AddField("content", content);
        
        WWW post = new WWW(reportSite + "/clientcrash", logForm);
        yield return post;
        post.Dispose();
    }
    private bool uploading;
    private float lastUploadTime;
    private void CaptureLog(string condition, string stacktrace, LogType type)
    {
        // No upload starts while one is running or within 30 seconds of the last one finishing.
        // Because lastUploadTime starts at 0, nothing is sent in the first 30 seconds of game
        // time. Only Exception and Error entries are uploaded.
        if (uploading) return;
        if (Time.time - lastUploadTime < 30f) return;
        if (type == LogType.Exception || type == LogType.Error) {
            StartCoroutine(UploadException(condition, stacktrace));
		}
    }

    private IEnumerator UploadException(string condition, string stacktrace)
    {
        // Set before the first yield so errors logged during the post are ignored. lastUploadTime
        // is updated after the post, so the 30-second gap counts from completion.
        uploading = true;
        WWWForm logForm = new WWWForm();
        string timeStr = string.Format("{0:yyyyMMddHHmmss}", DateTime.Now);
        logForm.AddField("time", timeStr);
        var content = "condition:" + (string.IsNullOrEmpty(condition) ? string.Empty : condition)
            + "\r\n\r\n" + (string.IsNullOrEmpty(stacktrace) ? string.Empty : stacktrace);
        logForm.AddField("content", content);
        logForm.AddField("version", "nb_3_0");
        var post = new WWW(reportSite + "/clientexception", logForm);
        yield return post;
        post.Dispose();
        lastUploadTime = Time.time;
        uploading = false;
    }


    public static float LastActiveTime { get { return instance.lastUploadTime; } }

    public void OnApplicationPause(bool status)
    {
        // Unity passes true when the app goes to the background. The pause time is then stored and
        // notifications are rescheduled from scratch.
        if (status)
        {
            lastInActiveTime = Time.realtimeSinceStartup;
            ResumeCheckAlive();
            TalkingDataGA.OnEnd();
            ResetNotification();
            ScheduleNotification();
        }
        else
        {
            client.DataPool.OnApplicationRestored();
            bool inRoom = CurrentRoom.isInOnlineGame;

            float elapsedTime = Time.realtimeSinceStartup - lastInActiveTime;
            lastInActiveTime = Time.realtimeSinceStartup;
            // More than 180 seconds away forces a relogin, and so does more than 60 seconds during
            // an online game. For example, 90 seconds away outside a room keeps the session, while
            // inside a room it reconnects.
            if (elapsedTime > 180 || elapsedTime > 60f && inRoom)
            {
                ClientManager.Destroy();
                if (inRoom)
                {
                    RoomServer.Instance.Close();
                }
                if (GsServer.Instance.IsConnected)
                {
                    GsServer.Instance.Close();
                }
                ThreadSyncher.Clear();
                ThirdPartyDelegate.Instance.DoLogin();
            }
            // Runs after any reconnect so the servers' last-received times start from now.
            ResumeCheckAlive();
            TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", ThirdPartyDelegate.Instance.PlatForm);
            // Pending notifications are cancelled once the player is back.
            ResetNotification();
        }
    }

    void  ScheduleNotification()
    {
        // Needs config and game data to be loaded. The shuffle varies which content goes first on
        // each pause.
        if (!Config.isInitialized)
            return;
        List<LocLocalNotifi> locList = GameData.instance.notifications;
        Util.RandomShufle(locList);
        DateTime now = DateTime.Now;
        // The first notice fires 30 minutes after pausing. Each remaining entry i is then
        // scheduled at 12:30 and 19:30, i days after that first notice's date. With 3 entries this
        // gives one notice in 30 minutes, then entries 1 and 2 at both times on the next two days.
        DateTime firstNoticeTime = now.AddMinutes(30);

        AndroidNotification(locList[0].content, firstNoticeTime);
        DateTime cursor = new DateTime(firstNoticeTime.Year, firstNoticeTime.Month, firstNoticeTime.Day, 12, 30, 0);
        DateTime nightCursor = new DateTime(firstNoticeTime.Year, firstNoticeTime.Month, firstNoticeTime.Day, 19, 30, 0);
        for (int i = 1; i < locList.Count; i++)
        {
            cursor = cursor.AddDays(1);
            AndroidNotification(locList[i].content, cursor);
            nightCursor = nightCursor.AddDays(1);
            AndroidNotification(locList[i].content, nightCursor);
        }

        // Each gacha timer adds one notice when its remaining seconds are positive, firing when
        // that countdown ends.
        int remain = ActivityManager.GachaSuperRemain;
        if (remain > 0)
        {
            var gachaTime = DateTime.Now.AddSeconds(remain);
            AndroidNotification(TextPool.Get(639), gachaTime);
        }
        remain = ActivityManager.GachaCommonRemain;
        if (remain > 0)
        {
            var tenNum = DateTime.Now.AddSeconds(remain);
            AndroidNotification(TextPool.Get(640), tenNum);
        }
    }

    private void AndroidNotification(string content, DateTime time)
    {
        // The Java alarm takes a delay in whole seconds from now, truncated toward zero, under a
        // fixed title.
        alarmReceiver.CallStatic("startAlarm", "等你征战", content, (int)(time - DateTime.Now).TotalSeconds);
    }

    private void  ResetNotification()
    {
        alarmReceiver.CallStatic("cancelAll");
    }

    private IEnumerator CheckNetworkConnection()
    {
        while (enabled) {
            if (!ThreadSyncher.Pause) {
                GsServer.Instance.CheckAlive(CurrentRoom.isInOnlineGame ? 70 : 50);
                RoomServer.Instance.CheckAlive(10f);
            }

            yield return new WaitForSeconds(1f);
        }
    }

    public void ResumeCheckAlive()
    {
        if (null != GsServer.Instance)
        {
            GsServer.Instance.lastReceivedTime = Time.time;
        }
        if (null != RoomServer.Instance)
        {
            RoomServer.Instance.lastReceivedTime = Time.time;
        }
    }

    public void SdkLoginSuccess()
    {
        // The delegate must have stored these in its SDK login callback. CreateConnection then
        // uses them to log in to the game server.
        string cacheUserName = ThirdPartyDelegate.Instance.uin;
        string cachedPassword = ThirdPartyDelegate.Instance.password;

        GsServer.Instance.userName = cacheUserName;
        GsServer.Instance.password = cachedPassword;
        GsServer.Instance.CreateConnection(0);
    }

    public void setExtInfo(string extInfo)
    {
        GsServer.Instance.ext = extInfo;
    }

    /// <summary>
    /// java 点击"取消" 按钮调用
    /// </summary>
    public void UpdateFailed()
    {
        isUpdating = false;
    }

    /// <summary>
    /// java 通知 客户端, 分享完成
    /// </summary>
    public void shareFinished()
    {
        GsServer.Instance.Send(new com.syvanex.user.CsSNSShared());
    }

    public void GoInitializer()
    {
        ClientManager.Destroy();
        Application.LoadLevel("Initialize");
    }

    /// <summary>
    /// Also runs on an older instance when a newer one's Awake destroys it, so connections are
    /// closed and managers reset then as well.
    /// </summary>
    public void OnDestroy()
    {
        if (null != HUDMsgManager.Instance)
        {
            DestroyImmediate(HUDMsgManager.Instance.gameObject);
        }
        GsServer.Instance.Close();
        RoomServer.Instance.Close();
        ClientManager.Initialize();
        BattleManager.Initialize();
        NoticeManager.Initialize();
        SocietyManager.Initialize();
        TalkManager.Initialize();
        ViewManager.Initialize();
        ActivityManager.Initialize();
        DepotManager.Initialize();
        
        FightManager.Initialize();
        RechargeManager.Initialize();
        Spawner.Release();
        AssetLoader.Clean();
        LimitData.Initialize();
        
        MatchManager.Initialize();
        Strengthener.Initialize();
        CoffeeSportMgr.Initialize();
    }

    [HideInInspector]
    public bool isUpdating;

    private static void OnGsLogin(int code) {
        // Managers are reset on every game-server login before a scene is chosen.
        ClientManager.Initialize();
        BattleManager.Initialize();
        NoticeManager.Initialize();
        SocietyManager.Initialize();
        TalkManager.Initialize();
        ViewManager.Initialize();
        ActivityManager.Initialize();
        DepotManager.Initialize();
        FightManager.Initialize();
        RechargeManager.Initialize();
        LimitData.Initialize();
        MailManager.Initialize();
        MatchManager.Initialize();
        Strengthener.Initialize();
        AdMsgManager.Initialize();
        UserPrompts.Initialize();
        CoffeeSportMgr.Initialize();
        UserManager.Reset();
        // Code 0 goes to the GameLoading scene with MainUI as the target and thread syncing
        // paused. Any other code goes to character creation.
        if (code == 0)
        {
            Commons.GlobalLevel.SyncLevel = "MainUI";
            ThreadSyncher.Pause = true;
            LevelLoader.Instance.LoadLevel("GameLoading");
        }
        else
        {
            LevelLoader.Instance.LoadLevel("CreateCharacter");
        }
        UserManager.justLogined = true;
    }

    public static void ShareImage(string content, string url)
    {
        GWPlugin.ShareImage(content, url);
    }
}
