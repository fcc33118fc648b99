/*
 * Displays the amounts of the current login reward each time it is enabled, and hides on confirm.
 */
using UnityEngine;
using System.Globalization;

public class MonthCardPrizeDlg : Dialog
{
	public UIButton confirm = null;
	public UILabel gemCount = null;
	public UILabel honorCount = null;
    public UILabel pointCount = null;


    public override void Awake()
	{
		UIEventListener.Get(confirm.gameObject).onClick+=OnConfirm;		
	}

	public override void OnEnable()
	{
		base.OnEnable ();
        // Invariant culture formats the numbers independently of the device locale; honorCount is
        // optional and shows addgold.
        gemCount.text = UserManager.LoginReward.addgem.ToString(CultureInfo.InvariantCulture);
        pointCount.text = UserManager.LoginReward.researchpoint.ToString(CultureInfo.InvariantCulture);
        if (honorCount != null)               
        {
            honorCount.text = UserManager.LoginReward.addgold.ToString(CultureInfo.InvariantCulture); 
        }
	}

    private void OnConfirm(GameObject go)
	{
		DialogMgr.Hide (this);
	}
}
