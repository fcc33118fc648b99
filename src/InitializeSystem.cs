/*
 * Drives client startup as a chain of coroutines. Start waits for any expansion file, loads text,
 * wipes stale persistent data once and builds the login UI. It then runs the force-update check,
 * which on success starts the resource update, which in turn starts the server-list fetch. Common
 * resources and game data load alongside that fetch, and the parsed server array goes to the login
 * UI. Selecting a server waits for common loading before setting the game host and starting login.
 * Progress passes through shared fields such as forceUpdateResult, fetchServerResult and the
 * commonResLoading/commonResLoaded pair, not through return values.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.io;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using com.syvanex.data;
using System.Threading;

[Serializable]
class DummySerial
{
	public List<int> list;
}

public class InitializeSystem : MonoBehaviour {
	public enum Status {
		Initial,
		LoadLocalConfig,
		Update,
		LoadCommonResource,
		LoadGameData,
		FetchServerList,
	}

	internal DummySerial dummySerial;

	private string updateServer;

	public GameObject uiAnchor;

	public Action<bool> forceUpdateFinished;
	public Action<bool> initializeFinished;

	/// <summary>
	/// Server entries indexed as [group][index]. ParseServer only ever builds one group, and it
	/// sets this to null when parsing throws.
	/// </summary>
	[HideInInspector]
	public ServerData[][] servers;
	
	private AssetLoader assetLoader;
	private LoginUI loginUI;
	private Updater updater;
	
	
	/// <summary>
	/// Set to 0 on a first launch. FetchServers adds a one-second pause only when startTime is set
	/// and this value is negative.
	/// </summary>
	internal int hintServerGroup = -1;
	private float startTime = -1;
	
	/// <summary>
	/// Stays false unless TryForceUpdate or ForceUpdateFinished sets it true, so ForceUpdate treats
	/// every other outcome as failure.
	/// </summary>
	private bool forceUpdateResult = false;
	private bool fetchServerResult = false;
	
	/// <summary>
	/// Together with commonResLoaded, this keeps FetchServers from starting LoadCommons while a
	/// load is running or after one has finished.
	/// </summary>
	private bool commonResLoading;

	public void Awake() {
		// Ratio of short side to long side, whatever the orientation. For example, 1536x2048 gives
		// 0.75 and marks a pad, while 1080x1920 gives 0.5625 and does not.
		float aspectRatio = (float)Screen.height / (float)Screen.width;
		if (aspectRatio > 1.0f) {
			aspectRatio = 1.0f / aspectRatio;
		}
		
		if (aspectRatio > 0.7f)
			GlobalConfigs.isPad = true;
		
		assetLoader = GetComponent<AssetLoader>();
	}
	
	private bool commonResLoaded;
	
	/// <summary>
	/// Deserializes the config on a worker thread and polls once per frame so the main thread keeps
	/// running. It then builds role data and reloads the text pool.
	/// </summary>
	IEnumerator LoadGameData() {
		yield return assetLoader.Load("ConfigsDE", true, true);
		TextAsset assetData = AssetLoader.getResource<TextAsset>("ConfigsDE");
		MemoryStream assetStream = new MemoryStream(assetData.bytes);
		// Reads back-to-back serialized objects until the stream ends, keyed by runtime type, so a
		// later object of the same type replaces an earlier one.
		var dataLoader = new Thread(delegate() {
			var formatter = new BinaryFormatter();
			var config = new Dictionary<Type, object>();
			while (assetStream.Position < assetStream.Length) {
				var obj = formatter.Deserialize(assetStream);
				config[obj.GetType()] = obj;
			}
			assetStream.Dispose();
			Config.initGameData(config);
			GameData.InitInstance();
		});
		dataLoader.Priority = System.Threading.ThreadPriority.Highest;
		dataLoader.Start();
		// IsAlive is checked once per frame, so Join only runs after the thread has already ended.
		while(dataLoader.IsAlive)
			yield return 0;
		dataLoader.Join();
		// Runs on the main thread, after the worker has finished setting up Config and GameData.
		// LoadCommons checks this instance to decide whether game data needs loading.
		CsRoleMgr.InitInstance();

		System.GC.Collect();

		assetLoader.CreateFromFile("Text", true);
		TextAsset textAssets = AssetLoader.getResource<TextAsset>("Text");
		using (MemoryStream textStream = new MemoryStream(textAssets.bytes)) {
			BinaryFormatter formater = new BinaryFormatter();
			com.syvanex.data.TextMgr textMgr = (com.syvanex.data.TextMgr)formater.Deserialize(textStream);
			TextPool.Load(textMgr);
		}
	}

	/// <summary>
	/// Parses newline-separated entries of '+'-separated fields: port, address, name, identifier,
	/// status, a required sixth field, and an optional seventh info text. Non-empty input is cached
	/// in PlayerPrefs as Base64 of its UTF-8 bytes, and null or empty input reads that cache back.
	/// Example: "8000+host+Alpha+a1+1+x" yields port 8000 and status 1, with no info.
	/// </summary>
	private void ParseServer(string serverConfigs) {
		bool setDefaultConfigs = string.IsNullOrEmpty(serverConfigs);
		if (setDefaultConfigs) {
			serverConfigs = PlayerPrefs.GetString("serverList");
			if(!string.IsNullOrEmpty(serverConfigs)){
				
				byte[] serverConfigBytes = System.Convert.FromBase64String(serverConfigs);
				serverConfigs = System.Text.Encoding.UTF8.GetString(serverConfigBytes);
			}
		} else {
			byte[] serverConfigByte = System.Text.Encoding.UTF8.GetBytes(serverConfigs);
			string serverConfigBase64 = System.Convert.ToBase64String(serverConfigByte); 
			PlayerPrefs.SetString("serverList", serverConfigBase64);
			PlayerPrefs.Save();
		}
		
		// With neither a given nor a cached list, servers keeps whatever it held before.
		if (string.IsNullOrEmpty(serverConfigs))
			return;
		
		try {
			ServerList players = new ServerList();
			// Errors reading the locally stored list of logged-in servers are ignored, and hasRole
			// then depends on what the new ServerList holds.
			try {
				LocalDB.instance.GetBeans<string, ServerList>("ServersLogind", ref players);
			} catch {
			}
			
			List<string> serversLogind = players.servers;
			
			//Transform the servers list to a one dimension array.
			string[] strServers = serverConfigs.Split (new char[]{'\n'}); 
			//build the two dimension server array.
			List<ServerData>[] groupedServers = new List<ServerData>[1];
			for (int i = 0; i < groupedServers.Length; i++) 
				groupedServers[i] = new List<ServerData>();
			
			foreach(string strServer in strServers) {
				string[] strServerItem = strServer.Split('+');
				// Lines are skipped, not treated as fatal, when they have fewer than six fields, a
				// port outside the short range (above 32767), or a non-integer status.
				if (strServerItem.Length < 6)
					continue;
				short port;
				if (!short.TryParse(strServerItem[0], out port))
					continue;
				
				int status;
				if (!int.TryParse(strServerItem[4], out status))
					continue;
				
				ServerData serverIndex = new ServerData() {
					port = port,
					serverAddr = strServerItem[1],
					serverName = strServerItem[2],
					serverIdentifier = strServerItem[3],
					status = status,
					hasRole = serversLogind != null && serversLogind.Contains(strServerItem[2]),
				};
				
				// A seventh field supplies the info text; otherwise a server with the Down status
				// gets its text from TextPool.
				if (strServerItem.Length == 7) {
					serverIndex.info = strServerItem[6];
				} else if (serverIndex.status == ServerData.Down) {
					serverIndex.info = TextPool.Get(2000);
				}
				
				groupedServers[0].Add(serverIndex);
			}
			
			servers = new ServerData[1][];
			for (int i = 0; i < 1; i ++) {
				servers[i] = groupedServers[i].ToArray();
			}
		} catch (Exception e) {
			// Any exception sets servers to null, which callers treat as having no list.
			servers = null; 
		}
	}

	private void ForceUpdateFinished(bool ret) {
		forceUpdateResult = ret;
		if(forceUpdateFinished != null)
			forceUpdateFinished(ret);
	}

	/// <summary>
	/// Fetches "version;downloadSite;patchSite", adding a tick-based query to avoid caches. A
	/// network error ends with forceUpdateResult still false. A first field of -2 shows the
	/// all-down message and then waits forever, halting the chain. Fewer than three fields counts
	/// as success.
	/// </summary>
	private IEnumerator TryForceUpdate(string forceUpdateSite)
	{
		WWW versionInfoLoader = new WWW(forceUpdateSite + "?" + DateTime.Now.Ticks);
		yield return versionInfoLoader;
		if (versionInfoLoader.error != null)
		{
			versionInfoLoader.Dispose();
			yield break;
		}

		System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("utf-8");
		string content = encoding.GetString(versionInfoLoader.bytes);
		versionInfoLoader.Dispose();
		
		string[] versionInfo = content.Split(new char[] { ';' });
		if(versionInfo[0].Equals("-2")) {
			AllServerDown(versionInfo[1]);
			while(true)
				yield return new WaitForSeconds(1f);
		}
		if (versionInfo.Length < 3)
		{
			forceUpdateResult = true;
			yield break;
		}

		int version;
		// A non-integer version ends the check with the result still false.
		if (!int.TryParse(versionInfo[0], out version))
			yield break;
		
		ThirdPartyDelegate.Instance.version = version;
		string downloadSite = versionInfo[1];
		string patchSite = versionInfo[2];
		bool isGooglePlay = ((AndroidDelegate)ThirdPartyDelegate.Instance).isGooglePlay;
		// On Google Play the third field is parsed as the review flag, and versions above 7 show
		// the update dialog. Otherwise the native updater decides, and a false return means there
		// is nothing to install.
		if (isGooglePlay) {
			bool.TryParse(versionInfo[2], out GlobalConfigs.isInReview);
			if (version > 7) {
				loginUI.ShowForceUpdateDialog(downloadSite);
			} else {
				ForceUpdateFinished(true);
				yield break;
			}
		} else {
			AndroidJavaClass updaterManager = new AndroidJavaClass("com.welrador.updater.UpdateManager");
			bool isUpdating = updaterManager.CallStatic<bool>("tryCheckUpdate", version, downloadSite, patchSite);
			if (!isUpdating)
			{
				ForceUpdateFinished(true);
				yield break;
			}
		}
		// An update is under way, so this polls every 0.3 s until isUpdating is cleared elsewhere.
		// It then reports failure, which stops the chain.
		SdkHandler.Instance.isUpdating = true;
		while (SdkHandler.Instance.isUpdating)
			yield return new WaitForSeconds(0.3f);
		
		forceUpdateResult = false;
	}
	
	public void Quit(GameObject sender) {
		Debug.Log ("Quit");
		Application.Quit();
	}

	/// <summary>
	/// Deletes files recursively, skipping any file whose name is in expFileSet at any depth.
	/// Directories stay, and files that fail to delete are left in place.
	/// </summary>
	void DeleteDir(DirectoryInfo dir, HashSet<string> expFileSet = null)  
	{  
		FileInfo[] files = dir.GetFiles();
		foreach(FileInfo file in files)
		{
			if (expFileSet == null || !expFileSet.Contains(file.Name))
				try {
					file.Delete();
				} catch {
				}
		}
		
		DirectoryInfo[] dirs = dir.GetDirectories();
		foreach(DirectoryInfo subdir in dirs)
		{
			DeleteDir(subdir, expFileSet);
		}  
	}  

	public IEnumerator Start() {
		// On Google Play builds with an expansion path, requests the main OBB if it is missing and
		// rechecks every 0.5 s until it appears.
		if (GooglePlayDownloader.RunningOnAndroid() && ((AndroidDelegate)ThirdPartyDelegate.Instance).isGooglePlay) {
			var expPath = GooglePlayDownloader.GetExpansionFilePath();
			if (expPath != null) {
				var mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
				if (mainPath == null) {
					GooglePlayDownloader.FetchOBB();
					do {
						yield return new WaitForSeconds(0.5f);
						mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
					} while(mainPath == null);
				}
			}
		}

		AssetLoader loader = gameObject.GetComponent<AssetLoader>();
		// Text must be available before the login UI is built. LoadGameData loads it again
		// regardless.
		if (!TextPool.IsLoaded) {
			assetLoader.CreateFromFile("Text", true);
			TextAsset textAssets = AssetLoader.getResource<TextAsset>("Text");
			using (MemoryStream assetStream = new MemoryStream(textAssets.bytes)) {
				BinaryFormatter formater = new BinaryFormatter();
				com.syvanex.data.TextMgr textMgr = (com.syvanex.data.TextMgr)formater.Deserialize(assetStream);
				TextPool.Load(textMgr);
			}
		}
		
		string lastServer = PlayerPrefs.GetString("currentServer");
		if (string.IsNullOrEmpty(lastServer)) {
			// first time login
			startTime = Time.time;
			hintServerGroup = 0;
		}
		
		try {
			DirectoryInfo dir = new DirectoryInfo(AssetLoader.persistentDataPath);  
			if(dir.Exists)   
			{  
				// The marker file built from this suffix records that the one-time wipe has run.
				// Without it, everything under the persistent path except the two listed files is
				// deleted and the marker is created. Any IO exception here is ignored.
				var ver = "/v" + 101;
				var hasClean = File.Exists(AssetLoader.persistentDataPath + ver);
				if(!hasClean) {
					HashSet<string> expFileSet = new HashSet<string>();
					expFileSet.Add("data.sqlite");
					expFileSet.Add("AF_INSTALLATION");
					DeleteDir(dir, expFileSet);
					File.Create(AssetLoader.persistentDataPath + ver);
				}
			} 
		} catch (Exception e) {
		}
		
		// Pads run at 60 fps and other devices at 45.
		Application.targetFrameRate = GlobalConfigs.isPad ? 60 : 45; 
		GWPlugin.InitShare(GlobalConfigs.isInReview);
		GWPlugin.IgnoreBrokenPipe();
		System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER","yes");
		
		// -1 is Unity's NeverSleep value, which keeps the screen on.
		Screen.sleepTimeout = -1;
		
		com.syvanex.gclient.CodecManager.Init();
		MarshelableBehaviorManager.Init(loader);
		
		updater = Updater.Instance;
		updateServer = ThirdPartyDelegate.Instance.ResourceSite;
		
		// Waits one frame before loading config and building the UI.
		yield return 0;
		
		GlobalConfigs.Init();
		yield return StartCoroutine(WaitForInitUI());
		ConnectionObject.SetIsIpv6(false);
		yield return StartCoroutine(ForceUpdate());

		// ForceUpdate starts UpdateResources without waiting for it, so this line runs as soon as
		// the force-update step itself ends.
		Caching.maximumAvailableDiskSpace = 400 * 1024 * 1024;	// 400MB
	}

	private void AllServerDown(string content) {
		loginUI.OnAllServerDown(content);
	}

	/// <summary>
	/// Loads and keeps the font bundle, sets the two shared UIFont fields, then instantiates the
	/// login UI under uiAnchor. loginUI stays null until this finishes, so any later step that
	/// calls it must come after.
	/// </summary>
	private IEnumerator WaitForInitUI() {
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return StartCoroutine(assetLoader.PreLoad("font", false));
		assetLoader.KeepResource("font");
		UIFont.myh = AssetLoader.getResource<GameObject>("MYH").GetComponent<UIFont>();
		UIFont.myh18 = AssetLoader.getResource<GameObject>("MYH18").GetComponent<UIFont>();
		yield return assetLoader.Load("InitUI", true, true);
		
		GameObject loginUIPrefab = AssetLoader.getResource<GameObject>("InitUI");
		GameObject loginUIGo = NGUITools.AddChild(uiAnchor, loginUIPrefab);
		loginUI = loginUIGo.GetComponent<LoginUI>();
		loginUI.Init(this);
		Handheld.StopActivityIndicator();
	}

	/// <summary>
	/// If the request fails, falls back to the cached list and counts as success only when that
	/// parse produced servers.
	/// </summary>
	private IEnumerator FetchServerList() {
		WWW serverListLoader = new WWW(updateServer + "/serverlist?time=" + DateTime.Now.Ticks);

		yield return serverListLoader;
		if (serverListLoader.error != null) {
			serverListLoader.Dispose();
			ParseServer(null);
			if (servers != null)
				fetchServerResult = true;
			yield break;
		}
		System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("utf-8");
		string serverConfigs = encoding.GetString(serverListLoader.bytes);
		serverListLoader.Dispose();
		ParseServer(serverConfigs);
		fetchServerResult = true;
	}

	/// <summary>
	/// Without a force-update URL the check is skipped, and forceUpdateResult keeps whatever value
	/// it already had.
	/// </summary>
	public IEnumerator ForceUpdate()
	{
		string forceUrl = ThirdPartyDelegate.Instance.ForceUpdateUrl;
		if (!string.IsNullOrEmpty(forceUrl))
		{
			loginUI.EnterForceUpdate();
			yield return StartCoroutine(TryForceUpdate(forceUrl));
		}

		if (!forceUpdateResult)
		{
			loginUI.OnForceUpdateFailed();
			TalkingDataGA.OnEvent("ForceUpdateFail", "true");
			yield break;
		}
		
		// Started but not awaited, so ForceUpdate returns while the resource update is still
		// running.
		StartCoroutine(UpdateResources());
	}

	/// <summary>
	/// Maps the system language to a two-letter code, with "en" for any language not listed.
	/// </summary>
	public static string GetSystemLanCode() {
		switch (Application.systemLanguage)
		{
			case SystemLanguage.Chinese:
				return "cn";
			case SystemLanguage.Thai:
				return "th";
			case SystemLanguage.Indonesian:
				return "in";
			default:
				return "en";
		}
	}
	
	/// <summary>
	/// Runs the updater against the resource site. A non-success status or a required restart stops
	/// the chain with a message; otherwise server fetching starts.
	/// </summary>
	public IEnumerator UpdateResources() {
		FileInfo lanFile = new FileInfo(AssetLoader.persistentDataPath + "/lan");
		updater.infoServer = updateServer;
		loginUI.EnterResourceUpdate(updater);
		yield return StartCoroutine(updater.StartUpdate(false));
		if (updater.updateStatus != Updater.SUCCESS) {
			TalkingDataGA.OnEvent("ResourceUpdateFail", "true");
			loginUI.OnResourceUpdateFailed(updater.updateStatus);
			yield break;
		}
		if (updater.forceRestart) {
			loginUI.OnAllServerDown("please restart the game client to make the update work");
			yield break;
		}
		StartCoroutine(FetchServers());
	}

	/// <summary>
	/// Starts common loading alongside the fetch. If fetching failed, reads the cache once more,
	/// and only a null result shows the failure UI.
	/// </summary>
	public IEnumerator FetchServers() {
		if (!commonResLoaded && !commonResLoading) {
			commonResLoading = true;
			StartCoroutine(LoadCommons());
		}
		loginUI.EnterFetchServerList();
		yield return StartCoroutine(FetchServerList());
		if (!fetchServerResult) {
			ParseServer(null);
			if (servers == null) {
				loginUI.OnFetchServerListFailed();
				yield break;
			}
			TalkingDataGA.OnEvent("ServerListFail", "true");
		}
		if (startTime > 0 && hintServerGroup < 0) {
			yield return new WaitForSeconds(1);
		}
		
		loginUI.OnServerList(servers);
	}
	
	/// <summary>
	/// Game data is loaded only when role data is absent. Both flags change only after all loading
	/// has finished.
	/// </summary>
	private IEnumerator LoadCommons() {
		yield return StartCoroutine(assetLoader.PreLoad("common", false));
		assetLoader.KeepResource("common");
		if (CsRoleMgr.instance == null) {
			yield return StartCoroutine(LoadGameData());
		}
		commonResLoaded = true;
		commonResLoading = false;
	}
	
	/// <summary>
	/// Waits one frame at a time for common loading, then indexes servers directly, so group and
	/// serverIdx must lie within the array given to the login UI.
	/// </summary>
	private IEnumerator _OnServerEntrySelected(int group, int serverIdx) {
		loginUI.EnterResourceLoad();
		
		while (!commonResLoaded) {
			yield return 0;
		}
		ServerData server = servers[group][serverIdx];
		GsServer.Instance.SetHost(server.serverAddr, server.port);
		GsServer.Instance.serverName = server.serverName;
		
		ThirdPartyDelegate.Instance.DoLogin();
	}
	
	public void OnServerEntrySelected(int group, int serverIdx) {
		StartCoroutine(_OnServerEntrySelected(group, serverIdx));
	}
}
