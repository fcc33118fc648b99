/*
 * Drives the login screen through its stages: resource and forced updates, server list fetch,
 * server choice, login failures and the login queue. InitializeSystem calls the public Enter and
 * On methods as each stage starts or fails, and the screen toggles panels and labels to match. It
 * must receive that system through Init before any server data is used. Failure panels share one
 * retry button: each failure adds its handler, and each retry handler clears all click handlers
 * before re-running its stage. The chosen group and server are kept in fields and in PlayerPrefs,
 * so the next launch preselects the same server.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoginUI : MonoBehaviour
{
	InitializeSystem initSystem;

	public GameObject infoGo, failedGo, progressGo, enterGameGo, serverListGo,
		btnLoadGo, btnEnterGame, btnQuit, btnRetry,
		forceUpdateGo, forceUpdateBtn, serverMaintainsGo;
	public UILabel infos, failedInfo, operationLabel, progressLabel, curServer, serverStatusLabel, serverMaintainsInfo;
	public UISlider progressBar;
	public UISprite serverStatus;
	public ServerListMgr[] serverListMgr;
	public UILabel leftPlayers;
	public GameObject annoucePanelGo, waitingGo, waitingCancel;
	public DraggableLabel dragableLabel;
	public GameObject annouceQuitGo;
	/// <summary>
	/// -1 means no server chosen; the two index initSystem.servers[group][index].
	/// </summary>
	int currentServerIndex = -1, group = -1;
	string downloadSite;
	public GameObject reselectServerGo;
	bool isWaiting;
	/// <summary>
	/// Latest queue data from the server, read by the SimulatePersonDown coroutine; a curPriornum
	/// below 0 means no priority count is shown.
	/// </summary>
	int curWaitingCount, curPosition, curPriornum = -1;
	/// <summary>
	/// Time of the last queue update; the coroutine compares against it to notice new data.
	/// </summary>
	float syncWaitingTime;

	// auto select hint
	public GameObject autoSelectServerDialog, confirmAutoSelectServer, cancelAutoSelectServer;
	public UILabel serverNameLbl;

	public void Awake()
	{
		UIEventListener.Get(btnEnterGame).onClick += onEnterGame;
		UIEventListener.Get(btnQuit).onClick += OnQuit;
		UIEventListener.Get(enterGameGo).onClick += OnShowServers;
		UIEventListener.Get(forceUpdateBtn).onClick += OnForceUpdate;
		UIEventListener.Get(annouceQuitGo).onClick += OnQuit;
		UIEventListener.Get(waitingCancel).onClick += OnWaitingCancel;
		UIEventListener.Get(reselectServerGo).onClick += onReselectServer;

		// The auto-select dialog buttons are optional and are hooked only when assigned.
		if (confirmAutoSelectServer != null)
		{
			UIEventListener.Get(confirmAutoSelectServer).onClick += OnConfirmAutoSelectServer;
		}
		if (cancelAutoSelectServer != null)
		{
			UIEventListener.Get(cancelAutoSelectServer).onClick += OnCancelAutoSelectServer;
		}


		// Every list reports clicks to the same handler, which takes the group from the clicked
		// item's data.
		for (int i = 0; i < this.serverListMgr.Length; ++i)
		{
			this.serverListMgr[i].onItemSelected += OnServerSelected;
		}

		// Matched by unsubscribes in OnDestroy, so the singleton keeps no reference to a destroyed
		// screen.
		GsServer.Instance.ConnectionLost += OnConnectionLost;
		GsServer.Instance.LoginFailed += OnLoginFailed;
		GsServer.Instance.ServerFull += OnServerFull;
		GsServer.Instance.Fobiden += OnForbiden;
		GsServer.Instance.Waiting += OnWaiting;
	}

	private void OnConfirmAutoSelectServer(GameObject go)
	{
		autoSelectServerDialog.SetActive(false);
		serverListGo.SetActive(false);
		// Uses the group and index already set by ShowAutoSelectServer.
		OnServerSelected();
	}

	private void OnCancelAutoSelectServer(GameObject go)
	{
		autoSelectServerDialog.SetActive(false);
	}

	public void ShowAutoSelectServer(int group)
	{
		this.group = group;
		int i;
		// Counts the leading servers whose status is below High (Down, Lower and ChenHE all are);
		// the count i bounds the random pick.
		for(i = 0; i < initSystem.servers[group].Length && initSystem.servers[group][i].status < ServerData.High ; ++i)
		{
			// nothing to do
		}
		if (i == 0)
		{
			//No server data;
			return;
		}
		// Example: statuses [Lower, Down, High, Lower] give i = 2; if the pick is 1 (Down), the
		// fallback below takes index 0, the first non-Down server of the whole group.
		currentServerIndex = UnityEngine.Random.Range(0, i);
		if (initSystem.servers[group][currentServerIndex].status == ServerData.Down)
		{
			currentServerIndex = -1;
			for (int j = 0; j < initSystem.servers[group].Length; ++j)
			{
				if (initSystem.servers[group][j].status != ServerData.Down)
				{
					currentServerIndex = j;
					break;
				}
			}
		}

		// If every server is Down, the index stays -1 and no dialog appears, though group has
		// already been changed.
		if (currentServerIndex >= 0)
		{
			serverNameLbl.text = initSystem.servers[group][currentServerIndex].serverName;
			autoSelectServerDialog.SetActive(true);
		}
	}

	void onReselectServer(GameObject go)
	{
		serverMaintainsGo.SetActive(false);
		OnShowServers();
	}

	public void OnDestroy()
	{
		GsServer.Instance.LoginFailed -= OnLoginFailed;
		GsServer.Instance.ServerFull -= OnServerFull;
		GsServer.Instance.Fobiden -= OnForbiden;
		GsServer.Instance.ConnectionLost -= OnConnectionLost;
		GsServer.Instance.Waiting -= OnWaiting;
		Updater updater = Updater.Instance;
		if (updater != null)
		{
			// Drops the callbacks set in EnterResourceUpdate, so the updater no longer calls into
			// this object.
			updater.startUpdateResource = null;
			updater.downloadProgress = null;
			updater.extractProgress = null;
			updater.finished = null;
		}
	}

	void OnServerFull()
	{
		infoGo.SetActive(false);
		failedGo.SetActive(true);
		failedInfo.text = TextPool.Get(2001);
		UIEventListener.Get(btnRetry).onClick += RetryConnectGs;
	}

	void OnForbiden(string reason, int leftTime)
	{
		infoGo.SetActive(false);
		failedGo.SetActive(true);
		failedInfo.text = TextPool.Get(2002, CalendarUtil.timeToString(leftTime), reason);
		UIEventListener.Get(btnRetry).onClick += OnQuit;
	}

	void OnLoginFailed(ConnectionServer.FailedType type, int code)
	{
		// Ignores further failures while the failure panel is up, so only the first message and
		// retry handler apply.
		if (failedGo.activeInHierarchy) return;
		infoGo.SetActive(false);
		failedGo.SetActive(true);
		// Switches on code, not type; any code outside the three named ones gets the generic
		// message.
		switch (code)
		{
		case (int)ConnectionServer.FailedCode.ServerFailed:
			failedInfo.text = TextPool.Get(2003);
			break;
			
		case (int)ConnectionServer.FailedCode.AccountInUse:
			failedInfo.text = TextPool.Get(2004);
			break;
			
		case (int)ConnectionServer.FailedCode.AccountHalt:
			failedInfo.text = TextPool.Get(2005);
			break;
			
		default:
			failedInfo.text = TextPool.Get(2006);
			break;
		}
		UIEventListener.Get(btnRetry).onClick += RetryConnectGs;
	}

	void OnConnectionLost(bool isConnected, ConnectionServer.State state)
	{
		if (failedGo.activeInHierarchy) return;
		infoGo.SetActive(false);
		failedGo.SetActive(true);
		failedInfo.text = TextPool.Get(2007);
		UIEventListener.Get(btnRetry).onClick += RetryConnectGs;
	}

	void RetryConnectGs(GameObject go)
	{
		failedGo.SetActive(false);
		// Removes every click handler on the shared retry button, so the next failure binds only
		// its own handler.
		UIEventListener.Get(btnRetry).ClearClickHandler();
		enterGameGo.SetActive(true);
	}

	void OnServerSelected(BaseListItem<ServerData> serverItem)
	{
		serverListGo.SetActive(false);
		// The index is found by reference comparison with the entries of that group, and nothing
		// happens if none matches.
		group = serverItem.data.group;
		ServerData[] serverEntryList = initSystem.servers[group];
		for (int i = 0; i < serverEntryList.Length; ++i)
		{
			if (serverItem.data == serverEntryList[i])
			{
				currentServerIndex = i;
				OnServerSelected();
				return ;
			}
		}
	}

	void OnQuit(GameObject go)
	{
		Util.Quit();
	}

	void _Quit()
	{
		Util.Quit();
	}

	void onEnterGame(GameObject go = null)
	{
		// Needs a valid group and currentServerIndex; OnServerSelected sets both before the enter
		// button is shown.
		var serverEntry = initSystem.servers[group][currentServerIndex];

		enterGameGo.SetActive(false);
		// A Down server shows its info text in the maintenance panel instead of logging in, and
		// the reselect button there leads back to the server list.
		if (serverEntry.status == ServerData.Down)
		{
			serverMaintainsGo.SetActive(true);
			serverMaintainsInfo.text = serverEntry.info;
		}
		else
		{
			initSystem.OnServerEntrySelected(group, currentServerIndex);
			infoGo.SetActive(true);
			infos.text = TextPool.Get(2008);
		}
	}

	public void Init(InitializeSystem ism)
	{
		this.initSystem = ism;
	}

	public void EnterForceUpdate()
	{
		infoGo.SetActive(true);
		infos.text = TextPool.Get(2009);
	}

	public void OnForceUpdateFailed()
	{
		infoGo.SetActive(false);
		failedInfo.text = TextPool.Get(2010);
		failedGo.SetActive(true);
		UIEventListener.Get(btnRetry).onClick += RetryForceUpdate;
	}

	private void RetryForceUpdate(GameObject go)
	{
		failedGo.SetActive(false);
		UIEventListener.Get(btnRetry).ClearClickHandler();
		// The coroutine runs on initSystem, not on this screen.
		initSystem.StartCoroutine(initSystem.ForceUpdate());
	}

	public void EnterResourceUpdate(Updater updater)
	{
		infoGo.SetActive(true);
		infos.text = TextPool.Get(2011);
		updater.startUpdateResource = OnStartUpdate;
		updater.downloadProgress = OnDownloadeProgress;
		updater.extractProgress = OnExtractProgress;
		updater.finished = OnUpdateFinished;
	}

	public void OnObbFinished()
	{
		failedGo.SetActive(false);
		infoGo.SetActive(false);
		progressGo.SetActive(false);
	}

	void OnUpdateFinished()
	{
		progressGo.SetActive(false);
	}

	void OnExtractProgress(int extracted, int total)
	{
		operationLabel.text = TextPool.Get(2012);
		// A zero total is treated as 1 to avoid dividing by zero.
		if (total == 0) total = 1;
		progressBar.sliderValue = (float)extracted / total;
		// The percentage is computed in integers before formatting: 7 of 9 gives 700 / 9 = 77,
		// shown as "77.00".
		progressLabel.text = (100 * extracted / total).ToString("f2");
	}

	void OnDownloadeProgress(int index, int count, float progress)
	{
		operationLabel.text = TextPool.Get(2013, index, count);
		progressBar.sliderValue = progress;
		progressLabel.text = (progress * 100).ToString("f2");
	}

	void OnStartUpdate()
	{
		infoGo.SetActive(false);
		progressGo.SetActive(true);
		progressBar.sliderValue = 0;
		progressLabel.text = string.Empty;
		operationLabel.text = string.Empty;
	}

	public void OnResourceUpdateFailed(int ret)
	{
		progressGo.SetActive(false);
		infoGo.SetActive(false);
		// Return code 2 selects one message, and any other code selects the other.
		failedInfo.text = ret == 2 ? TextPool.Get(30007) : TextPool.Get(30008);
		failedGo.SetActive(true);
		UIEventListener.Get(btnRetry).onClick += RetryResourceUpdate;
	}

	private void RetryResourceUpdate(GameObject go)
	{
		failedGo.SetActive(false);
		UIEventListener.Get(btnRetry).ClearClickHandler();
		initSystem.StartCoroutine(initSystem.UpdateResources());
	}

	public void EnterFetchServerList()
	{
		infoGo.SetActive(true);
		infos.text = TextPool.Get(2014);
	}

	public void OnServerList(ServerData[][] serverDatas)
	{
		infoGo.SetActive(false);
		// The last choice is restored by identifier within the saved group; an identifier not
		// found leaves the index at -1, and the server list opens.
		string key = PlayerPrefs.GetString("currentServer");
		group = PlayerPrefs.GetInt("serverGroup", -1);
		currentServerIndex = -1;

		// Assumes serverListMgr has at least one list for each group in initSystem.servers.
		for (int i = 0; i < initSystem.servers.Length; i++)
		{
			serverListMgr[i].SetDataSouce(initSystem.servers[i]);
		}
		if (!string.IsNullOrEmpty(key) && group != -1 && group < serverListMgr.Length)
		{
			for (int i = 0; i < serverDatas[group].Length; ++i)
			{
				if (key.Equals(serverDatas[group][i].serverIdentifier))
				{
					currentServerIndex = i;
					break;
				}
			}
		}
		else
		{
			// Without a saved choice, the hinted group gets the same pick as in
			// ShowAutoSelectServer; a negative hint leaves the index at -1, so the list is shown.
			group = initSystem.hintServerGroup;
			if (group >= 0)
			{
				int i;
				for(i = 0; i < initSystem.servers[group].Length && initSystem.servers[group][i].status < ServerData.High ; ++i)
				{
					// nothing to do
				}
				if (i != 0)
				{
					currentServerIndex = UnityEngine.Random.Range(0, i);
					if (initSystem.servers[group][currentServerIndex].status == ServerData.Down)
					{
						currentServerIndex = -1;
						for (int j = 0; j < initSystem.servers[group].Length; ++j)
						{
							if (initSystem.servers[group][j].status != ServerData.Down)
							{
								currentServerIndex = j;
								break;
							}
						}
					}
				}
			}
		}

		if (currentServerIndex != -1 && group != -1)
		{
			OnServerSelected();
		}
		else
		{
			OnShowServers();
		}
	}

	void OnServerSelected()
	{
		// A negative index falls back to the first server of the group.
		if(currentServerIndex < 0)
		{
			currentServerIndex = 0;
		}
		string name = initSystem.servers[group][currentServerIndex].serverName;
		PlayerPrefs.SetString("currentServer", initSystem.servers[group][currentServerIndex].serverIdentifier);
		PlayerPrefs.SetInt("serverGroup", group);
		// Save writes the choice to disk now rather than at quit.
		PlayerPrefs.Save();
		enterGameGo.SetActive(true);
		curServer.text = name;

		int serverStatus = initSystem.servers[group][currentServerIndex].status;
		// ChenHE has no case, so the label, icon and colour keep whatever the previous selection
		// set.
		switch(serverStatus)
		{
		case ServerData.Down:
			serverStatusLabel.text = TextPool.Get(2015);
			this.serverStatus.spriteName = "Icon_Yellow";
			serverStatusLabel.color = Color.gray;
			break;
			
		case ServerData.Lower:
			serverStatusLabel.text = TextPool.Get(2016);;
			this.serverStatus.spriteName = "Icon_Green";
			this.serverStatusLabel.color = Color.green;
			break;
			
		case ServerData.High:
			this.serverStatusLabel.text = TextPool.Get(2017);
			this.serverStatus.spriteName = "Icon_Red";
			this.serverStatusLabel.color = Color.red;
			break;
		}
	}

	public void OnFetchServerListFailed()
	{
		infoGo.SetActive(false);
		failedGo.SetActive(true);
		failedInfo.text = TextPool.Get(2018);
		UIEventListener.Get(btnRetry).onClick += OnRefetchServerList;
	}

	void OnRefetchServerList(GameObject go)
	{
		failedGo.SetActive(false);
		UIEventListener.Get(btnRetry).ClearClickHandler();
		initSystem.StartCoroutine(initSystem.FetchServers());
	}

	public void EnterResourceLoad()
	{
		infoGo.SetActive(true);
		infos.text = TextPool.Get(2019);
	}

	public void EnterLoginGame()
	{
		infoGo.SetActive(false);

	}

	public void OnServerNotAvail(int code)
	{
		failedGo.SetActive(true);
		UIEventListener.Get(btnRetry).onClick += ReconnectServer;
		failedInfo.text = TextPool.Get(2020);
	}

	void ReconnectServer(GameObject go)
	{
		failedGo.SetActive(false);
		UIEventListener.Get(btnRetry).ClearClickHandler();
		// Retry restarts the third-party login rather than the game-server connection.
		ThirdPartyDelegate.Instance.DoLogin();
	}

	void OnShowServers(GameObject go = null)
	{
		enterGameGo.SetActive(false);
		serverListGo.SetActive(true);
		foreach (var item in this.serverListMgr)
		{
			// Each list renders through a coroutine on this screen, so the rendering stops if this
			// object is deactivated.
			StartCoroutine(item.RenderTask());
		}
	}

	public void ShowForceUpdateDialog(string downloadSite)
	{
		infoGo.SetActive(false);
		forceUpdateGo.SetActive(true);
		this.downloadSite = downloadSite;
	}

	public void OnForceUpdate(GameObject go)
	{
		// A direct cast, which throws if the delegate is not an AndroidDelegate.
		var tps = (AndroidDelegate)ThirdPartyDelegate.Instance;
		if (tps.isGooglePlay)
		{
			GWPlugin.showMarket();
		}
		else
		{
			GWPlugin.openUrl(this.downloadSite);
		}
		// Quits in both branches after opening the store or the download page.
		Util.Quit();
	}

	public void OnAllServerDown(string content)
	{
		infoGo.SetActive(false);
		annoucePanelGo.SetActive(true);
		// Turns the two-character sequence backslash-n in the text into real line breaks.
		content = content.Replace(@"\n", "\n");
		dragableLabel.SetContent(content);
	}

	public void OnWaiting(int waitingCount, int position, int priornum)
	{
		curWaitingCount = waitingCount;
		curPosition = position;
		curPriornum = priornum;
		syncWaitingTime = Time.time;
		// Only the first call starts the coroutine; later calls only update the shared fields, and
		// the new syncWaitingTime tells the coroutine to redraw.
		if (!isWaiting)
		{
			isWaiting = true;
			infoGo.SetActive(false);
			waitingGo.SetActive(true);
			// Started by name so that OnWaitingCancel can stop it with StopCoroutine(string).
			StartCoroutine("SimulatePersonDown");
		}
	}

	private IEnumerator SimulatePersonDown()
	{
		ShowWaitInfo(curWaitingCount, curPosition, curPriornum);
		int curGuys = curPosition;
		float lastSync = syncWaitingTime;
		// Loops while the component is enabled, ticking every 0.3 seconds.
		while (enabled)
		{
			yield return new WaitForSeconds(0.3f);
			if (lastSync != syncWaitingTime)
			{
				lastSync = syncWaitingTime;
				curGuys = curPosition;
				ShowWaitInfo(curWaitingCount, curGuys, curPriornum);
			}
			float nextSyncTime = syncWaitingTime + 30;
			float curTime = Time.time;
			// Blends from the reported position toward half of it over the 30 seconds after each
			// sync; e.g. 15 s after a sync with 100 ahead: (15*100 + 15*50) / 30 = 75. After 30 s
			// the value keeps falling, and it is floored at 3.
			int minWaitingsNow = (int)(((nextSyncTime - curTime) * curGuys + (curTime - syncWaitingTime) * (curGuys / 2f)) / 30);
			if (minWaitingsNow < 3)
			{
				minWaitingsNow = 3;
			}
			if (curGuys > minWaitingsNow)
			{
				// Moves a tenth of the way toward the target per tick: 100 and 75 give (900 + 75)
				// / 10 = 97 with integer division.
				curGuys = (curGuys * 9 + minWaitingsNow) / 10;
			}
			else
			{
				continue;
			}
			// The priority count drops by as many places as the shown position dropped: priornum
			// 40, position 100 and shown 97 give 37.
			int priors = curPriornum < 0 ? -1 : curPriornum - (curPosition - curGuys);
			ShowWaitInfo(curWaitingCount, curGuys, priors);
		}
	}

	private void ShowWaitInfo(int waits, int guys, int priors)
	{
		if (priors < 0)
		{
			leftPlayers.text = TextPool.Get(2027, waits, guys);
		}
		else
		{
			leftPlayers.text = TextPool.Get(2028, waits, guys, priors);
		}
	}

	public void OnWaitingCancel(GameObject go)
	{
		// Closes the game-server connection before returning to the server list.
		GsServer.Instance.Close();
		waitingGo.SetActive(false);
		annoucePanelGo.SetActive(false);
		OnShowServers();
		// isWaiting is reset and the queue animation is stopped.
		StopCoroutine("SimulatePersonDown");
		isWaiting = false;
	}
}

/// <summary>
/// The status values put Down, Lower and ChenHE below High, which the auto-select scans rely on.
/// </summary>
public class ServerData
{
	public const int ChenHE = 2;
	public const int Down = 0;
	public const int Lower = 1;
	public const int High = 3;
	
	public string serverIdentifier;
	public string serverName;
	public string serverAddr;
	public short port;
	public int status;
	public int group;
	public string info;
	public bool hasRole;
}
