/*
 * Drives the header bar. Clicks on the user card, options, gem, honor and back controls are wired
 * to window and dialog actions. The money, gold and diamond counters follow UserManager events.
 * The window-change subscription lives from Awake to OnDestroy, while the account subscriptions
 * live from OnEnable to OnDisable. OnEnable first pushes the current values, so a re-enabled
 * header does not show stale numbers.
 */
using UnityEngine;

public class HeaderMgr : TweenPanel
{
	public CountAnimation goldCount ;
	public CountAnimation moneyCount ;
	public CountAnimation diamondCount ;
	public UserInfo userInfo;
	public GameObject openOption;
	public UIButton backButton;
	
	public GameObject gem;
	public GameObject honor;
	
	protected override void Awake()
	{
		base.Awake();
		UIEventListener.Get( userInfo.gameObject ).onClick += OpenMyCard;
		UIEventListener.Get( openOption ).onClick += OpenOption;
		UIEventListener.Get( gem ).onClick += OpenRecharge;
		UIEventListener.Get( honor ).onClick += OpenHonor;
		WindowMgr.onWindowChanged += onWindowChanged;
		UIEventListener.Get( backButton.gameObject ).onClick += GoBack;
	}
	
	/// <summary>
	/// Handles the go back button.
	/// </summary>
	/// <param name="go">Go.</param>
	private void GoBack(GameObject go)
	{
		// With an empty history and a QualifyingWindow as the current window, back loads
		// NewBattleWindow instead of using the normal WindowMgr.GoBack.
		if (WindowMgr.mHistory.Count < 1)
		{
			QualifyingWindow prevWin = WindowMgr.current as QualifyingWindow;
			
			if (null != prevWin)
			{
				WindowMgr.LoadWindow("NewBattleWindow");
				return;
			}
		}

		WindowMgr.GoBack(go);
	}
	
	/// <summary>
	/// Handles the window changed event.
	/// </summary>
	/// <param name="current">Current.</param>
	private void onWindowChanged(Window current)
	{
		// Child windows show the back button and top-level windows show the options button, so
		// exactly one of the two is visible.
		backButton.gameObject.SetActive(current.childWindow);
		openOption.SetActive(!current.childWindow);
	}
	
	public void OnEnable()
	{
		onUserInfoLoaded()  ;
		onSynAccount() ;
		UserManager.onAccountChange += onAccountChange ;
		UserManager.onUserInfoLoaded+= onUserInfoLoaded ;
		UserManager.onSynAccount += onSynAccount ;
	}

	private static void OpenMyCard( GameObject sender ) 
	{
		WindowMgr.LoadWindow( "MyCardWindow" ) ;
	}

	private void onSynAccount() 
	{
		// A full sync sets every counter through SetText, whereas onAccountChange only assigns
		// valueToChange on each counter.
		moneyCount.SetText( UserManager.userInfo.money, true) ;
		goldCount.SetText( UserManager.userInfo.gold, true) ;
		diamondCount.SetText( UserManager.userInfo.diamond, true) ;
	}

	private void onUserInfoLoaded()
	{
		if( UserManager.isUserInfoLoaded )
			StartCoroutine(userInfo.Render());
	}

	private void onAccountChange(int money, int gold ,int diamond) 
	{
		moneyCount.valueToChange = money ;
		goldCount.valueToChange = gold ;
		diamondCount.valueToChange = diamond ;
	}

	private void OpenOption( GameObject sender ) 
	{
		DialogMgr.Load( "GameOptions" ) ;
	}
	
	public void OnDisable()
	{
		UserManager.onAccountChange -= onAccountChange ;
		UserManager.onUserInfoLoaded -= onUserInfoLoaded ;
		UserManager.onSynAccount -= onSynAccount ;
	}
	
	public void OnDestroy()
	{
		WindowMgr.onWindowChanged -= onWindowChanged;
	}

	private void OpenRecharge( GameObject sender ) 
	{
		RechargeManager.GoRecharge();

	}
	private void OpenHonor( GameObject sender ) 
	{
		RechargeWindow window = (RechargeWindow)WindowMgr.GetWindow("RechargeWindow");
		// When the window is found, its tab is switched to ExchangeHonor before it is shown.
		if (null != window)
		{
			window.tab = RechargeWindow.Tab.ExchangeHonor;
		}
		
		WindowMgr.Show(window);
	}
}
