/*
 * Dialog showing a text built from UserManager.GetHornor(). Both buttons hide it; the enhance
 * button also clears the dialog queue and opens SlotForm when "SlotMachine" is unlocked.
 */
using UnityEngine;

public class EnhanceRecommender : Dialog {
	
	public GameObject close;
	public GameObject toEnhance;
	public UILabel    content;
	
	public override void Awake()
	{
		UIEventListener.Get(close).onClick     += OnClose;
		UIEventListener.Get(toEnhance).onClick += OnClose;
	}
	
	public override void OnEnable()
	{
		base.OnEnable();
		content.text = TextPool.Get(10011, UserManager.GetHornor());
	}
	
	private void OnClose(GameObject go)
	{
		DialogMgr.Hide(this);
		if(go == toEnhance) {
			DialogMgr.ClearQueue();
			if(Deblocker.CheckOpen("SlotMachine")) {
				FormMgr.Load("SlotForm");
			}
		}
	}
}
