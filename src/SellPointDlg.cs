/*
 * Dialog showing the current study point count, kept up to date through Strengthener.StudyPoint
 * while enabled. Sell and shill call Strengthener.GoSalePoint with 1 or 2 respectively, then hide
 * the dialog, as close does.
 */
using UnityEngine;

public class SellPointDlg : Dialog 
{
	public UIButton sell;
	public UIButton shill;
	public UIButton close;
	
	public UILabel enhancePoint;
	
	public override void Awake()
	{
		UIEventListener.Get(sell.gameObject).onClick += OnSell;
		UIEventListener.Get(shill.gameObject).onClick += OnShill;
		UIEventListener.Get(close.gameObject).onClick += OnClose;
	}
	
	public override void OnEnable()
	{
		base.OnEnable();
		// The current value is shown first, since the event reports only later changes.
		OnStudyPoint(Strengthener.studyPoint);
		Strengthener.StudyPoint += OnStudyPoint;
	}
	
	public override void OnDisable()
	{
		base.OnDisable();
		Strengthener.StudyPoint -= OnStudyPoint;
	}
	
	private void OnStudyPoint(int pointnum)
	{
		enhancePoint.text = pointnum.ToString();
	}
	
	private void OnSell(GameObject go)
	{
		Strengthener.GoSalePoint(1);
		DialogMgr.Hide(this);
	}
	
	private void OnShill(GameObject go)
	{
		Strengthener.GoSalePoint(2);
		DialogMgr.Hide(this);
	}
	
	private void OnClose(GameObject go)
	{
		DialogMgr.Hide(this);
	}
}
