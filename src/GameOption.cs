/*
 * Drives a hidden-by-default in-game panel with three mutually exclusive tabs (score, settings,
 * robot) that Toggle opens on the score tab. Awake stores the singleton, wires every button's
 * click handler and decides whether the robot tab is reachable at all. The switchTo methods keep
 * each tab button's pressed and selected state in step with the one active sub-panel. Enabling the
 * panel shows the dimmer and indicators. Disabling it reverses them, re-initialises both virtual
 * touch inputs and calls GameOptions.SendChanged, so every close path (OnClose, Hide, Toggle) ends
 * in that same step.
 */
using UnityEngine;
using client.data;

public class GameOption : MonoBehaviour 
{
	public GameObject scorePanel;
	public GameObject gameSettings;
	
	public UIImageButton btnScore;
	public UIImageButton btnOption;
	public UIButton btnClose;
	public UIButton btnQuit;
	public GameObject btnLive;
	
	public GameObject robotPanel;
	public UIImageButton btnRobot;
	
	public UIImageButton modeCustom;
	public UIImageButton modeDefault;
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so other code sees null once this panel is destroyed.
	/// </summary>
	static public GameOption Instance { get; private set; }
	
	public void Awake()
	{
		Instance = this;
		// Starts hidden until Toggle shows it.
		NGUITools.SetActive(gameObject, false);
		
		UIEventListener.Get(btnClose.gameObject).onClick += OnClose;
		UIEventListener.Get(btnQuit.gameObject).onClick += OnQuit;
		UIEventListener.Get(btnScore.gameObject).onClick += OpenScore;
		UIEventListener.Get(btnOption.gameObject).onClick += OpenOption;
		UIEventListener.Get(btnRobot.gameObject).onClick += OpenRobot;
		UIEventListener.Get(modeCustom.gameObject).onClick += OnCustomMode;
		UIEventListener.Get(modeDefault.gameObject).onClick += OnDefaultMode;
		
		btnScore.openSelect = btnOption.openSelect = btnRobot.openSelect = true;
		
		 // The robot tab button exists only offline, in robot mode, and when
		 // RobotLevelData.IsCustomID holds. Otherwise OpenRobot can't be clicked.
		 bool active = !Status.online && Status.mode == (string)OfflineEvents.RobotMode && RobotLevelData.IsCustomID;
		btnRobot.gameObject.SetActive (active);
	}
	
	public void OnShowLive(GameObject go)
	{
		
	}
	
	public void OnDestroy()
	{
		Instance = null;
	}
	
	public void OnClose(GameObject obj)
	{
		NGUITools.SetActive(gameObject, false);
	}
	
	/// <summary>
	/// Stops this component's coroutines before loading the QuitWarning dialog; the panel itself
	/// stays open.
	/// </summary>
	void OnQuit(GameObject go)
	{
		StopAllCoroutines();
		DialogMgr.Load("QuitWarning", false);
	}
	
	/// <summary>
	/// Pairs with OnDisable: the dimmer Show and Indicators.Play(true, false) here are reversed by
	/// Hide and Play(false, true) there. The null checks let the panel open when those singletons
	/// are absent.
	/// </summary>
	public void OnEnable()
	{
		if (UIDimmer.instance != null)
		{
			UIDimmer.instance.Show(false, true);
		}
		
		if (Indicators.Instance != null)
		{
			Indicators.Instance.Play(true, false);
		}
	}
	
	/// <summary>
	/// Runs whenever the panel is deactivated. So closing by any route refreshes Operations,
	/// re-initialises VirtualPanel and LeftVirtualTouch, and publishes options through
	/// GameOptions.SendChanged.
	/// </summary>
	public void OnDisable()
	{
		if (UIDimmer.instance != null)
		{
			UIDimmer.instance.Hide();
		}
		
		if (Operations.Instance != null)
		{
			Operations.Instance.Refresh();
		}
		
		if (Indicators.Instance != null)
		{
			Indicators.Instance.Play(false, true);
		}
		
		VirtualPanel.Init();
		LeftVirtualTouch.Init();
		GameOptions.SendChanged();
	}
	
	void OpenScore(GameObject sender)
	{
		switchToScore();
	}
	
	void OpenOption(GameObject sender)
	{
		switchToSetting();
	}
	
	void OpenRobot (GameObject sender)
	{
		switchToRobot();
	}
	
	/// <summary>
	/// Each switchTo method marks its own button pressed and selected, clears the other two and
	/// activates only its own panel. Keep all three in step when adding a tab.
	/// </summary>
	void switchToScore()
	{
		btnScore.isPressed = btnScore.isSelected = true;
		btnOption.isPressed = btnOption.isSelected = false;
		btnRobot.isPressed = btnRobot.isSelected = false;

		scorePanel.SetActive(true);
		gameSettings.SetActive(false);
		robotPanel.SetActive(false);
	}
	
	void switchToSetting()
	{
		btnScore.isPressed = btnScore.isSelected = false;
		btnOption.isPressed = btnOption.isSelected = true;
		btnRobot.isPressed = btnRobot.isSelected = false;

		gameSettings.SetActive(true);
		scorePanel.SetActive(false);
		robotPanel.SetActive(false);

		// The settings and robot tabs enable Quit; the score tab leaves it as it was.
		btnQuit.isEnabled = true;
	}

	void switchToRobot ()
	{
		btnScore.isPressed = btnScore.isSelected = false;
		btnOption.isPressed = btnOption.isSelected = false;
		btnRobot.isPressed = btnRobot.isSelected = true;

		robotPanel.SetActive(true);
		scorePanel.SetActive(false);
		gameSettings.SetActive(false);
		btnQuit.isEnabled = true;
	}

	public bool IsVisible
	{
		get
		{
			return NGUITools.GetActive(gameObject);
		}
	}
	
	/// <summary>
	/// Flips visibility. Only when opening does it reset to the score tab and call
	/// GunPanel.Instance.Show(false); closing relies on OnDisable.
	/// </summary>
	public void Toggle()
	{
		bool active = IsVisible;
		NGUITools.SetActive(gameObject, !active);
		
		if (!active) 
		{
			switchToScore();
			GunPanel.Instance.Show(false);
		}
	}
	
	public void Hide()
	{
		NGUITools.SetActive(gameObject, false);
	}
	#region 切换摇杆进入自定义模式
	/// <summary>
	/// Opens the layout board, if one exists.
	/// </summary>
	private void OnCustomMode(GameObject go)
	{
		if (LayoutBoard.Instance != null) LayoutBoard.Instance.Show(true);
	}
	#endregion
	#region 切换摇杆恢复默认模式
	/// <summary>
	/// Deletes the saved layout, game options and global configs. It then restarts the settings
	/// panel: deactivating it first when active makes SetActive(true) send OnDisable/OnEnable to
	/// its components again. Finally LayoutBoard re-lays out every control.
	/// </summary>
	private void OnDefaultMode(GameObject go)
	{
		LLayout.DeleteAll();
		
		GameOptions.DeleteAll();
		GlobalConfigs.DeleteConfigs();

		if (gameSettings.activeInHierarchy) gameSettings.SetActive(false);
		gameSettings.SetActive(true);

		if (LayoutBoard.Instance != null) LayoutBoard.Instance.LayoutAll();
	}
	#endregion
}
