/*
 * Window that shows or hides the greenWizzard button from UserManager state, opens the card window
 * from the reward button, and shows itself again after a server retry succeeds. The event
 * subscriptions made in Awake and Start are removed in OnDestroy, so a destroyed window gets no
 * further callbacks.
 */
using UnityEngine;
using com.syvanex.data;

public class BattleWindow : Window
{
	public GameObject greenWizzard;
    public UILabel scoreLabel;

	public GameObject rewardBuff;

	public override void Awake()
	{
		base.Awake();
		UIEventListener.Get( greenWizzard ).onClick += OnGreenWizzard;
		UIEventListener.Get( rewardBuff ).onClick += OnRewardBuff;

        UserManager.refreshGreenFightStatus += onFreshmanStatus;
        // A progress of int.MaxValue hides the button outright; any other value keeps it visible
        // until the green fight is finished.
        if (UserManager.greenHandProgress != int.MaxValue)
        {
            greenWizzard.SetActive(!UserManager.isGreenFightFinished);
        }
        else
        {
            greenWizzard.SetActive(false);
        }
	}

	void OnRewardBuff( GameObject sender )
	{
		WindowMgr.LoadWindow("WeekCardWindow");
	}

	void OnGreenWizzard( GameObject sender )
	{
        EventManager.Dispatch(OfflineEvents.GreenMode, null);
	}

    void onFreshmanStatus()
    {
        greenWizzard.SetActive(!UserManager.isGreenFightFinished);
    }

	public void Start()
	{
        GsServer.Instance.RetrySuccess += ShowThis;

	    UserManager.CheckShowAnnouce();
    }

    private void ShowThis()
    {
		WindowMgr.Show( this, true, false );
		CurrentRoom.instance.Clear();
		GreenHandWizzard.instance.Hide();
        // The guide is always hidden first and is triggered again only while progress is below 14.
        if (UserManager.greenHandProgress < 14) 
        {
			GreenHandWizzard.instance.Trigger();
		}
    }

    public void OnEnable()
    {
        if (scoreLabel != null)
        {
            // Refreshed on every enable, so the label shows the rank point at the time the window
            // reappears.
            scoreLabel.text = TextPool.Get(436, UserManager.RankPoint);
        }
    }

    public override void OnDestroy()
    {
        GsServer.Instance.RetrySuccess -= ShowThis;
        UserManager.refreshGreenFightStatus -= onFreshmanStatus;
        base.OnDestroy();
    }
}
