/*
 * Runs a window with two panels, recharge and honor exchange, chosen through the tab property or
 * the two tab buttons. When the window is active, the tab setter switches through onRecharge or
 * onExchangeHonor. When it is hidden, the setter just toggles the panels so the right one is up at
 * the next open. A fade started from a button ends in triggerShow, which calls OnShow on whichever
 * panel current holds by then.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class RechargeWindow : Window {
	private Tab _tab = Tab.Recharge;
	public Tab tab
	{
		get { return _tab; }
		set
		{
			if(_tab != value)
			{
				_tab = value;
				// Setting the tab while the window is hidden only flips the panels' active states,
				// and current is left for OnEnable's Switch call to update.
				if(gameObject.activeInHierarchy)
					Switch(true);
				else if(tab == Tab.Recharge)
				{
					rechargePanel.gameObject.SetActive(true);
					exchangeHonorPanel.gameObject.SetActive(false);
				}
				else
				{
					rechargePanel.gameObject.SetActive(false);
					exchangeHonorPanel.gameObject.SetActive(true);
				}
			}
		}
	}
	
	public ParticleSystemController effect;

	public UIImageButton recharge;
	public UIImageButton exchangeGold;
	public ExchangePanel rechargePanel;
	public ExchangePanel exchangeHonorPanel;
	public UILabel rechargeInfo;

	ExchangePanel current;

	public enum Tab
	{
		Recharge,
		ExchangeHonor
	}
	
	// Use this for initialization
	public override void Awake() {
		base.Awake ();

		inStore = false;
		followBar = true;

		UIEventListener.Get(recharge.gameObject).onClick += onRecharge;
		UIEventListener.Get(exchangeGold.gameObject).onClick += onExchangeHonor;
		
		effect = null;
	}

	public override void OnDisable()
	{
		base.OnDisable();

		// The backing field is reset directly, skipping the setter, so Recharge is the tab at the
		// next open without switching any panel now.
		_tab = Tab.Recharge;

		BaseDimmer.dimmerShow -= OnDimmerShow;

		if (effect != null && effect.gameObject != null)
		{
			effect.gameObject.SetActive(false);
		}
	}

	void onRecharge(GameObject sender = null)
	{
		recharge.isPressed = true;
		exchangeGold.isPressed = false;
		
		// Pressed states are set before this check, so clicking the tab that is already open
		// refreshes them but plays no effect or fade.
		if(current == rechargePanel)
			return;
		
		if(effect != null)
		{
			effect.Play(recharge.transform.position);
		}
		
		if(sender != null)
		{
			// With a sender, the whole window fades in over half a second. current is assigned
			// below before the tween ends, so triggerShow shows the new panel.
			TweenAlpha tween = TweenAlpha.Begin(gameObject, 0.5f, 0f, 1f);
			tween.onFinished += triggerShow;
		}
		
		current = rechargePanel;
		exchangeHonorPanel.gameObject.SetActive(false);
		current.gameObject.SetActive(true);
	}
	
	void onExchangeHonor(GameObject sender = null)
	{
		recharge.isPressed = false;
		exchangeGold.isPressed = true;
		
		if(current == exchangeHonorPanel)
			return;
		
		if(effect != null)
		{
			effect.Play(exchangeGold.transform.position);
		}
		
		if(sender != null)
		{
			TweenAlpha tween = TweenAlpha.Begin(gameObject, 0.5f, 0f, 1f);
			tween.onFinished += triggerShow;
		}
		
		current = exchangeHonorPanel;
		rechargePanel.gameObject.SetActive(false);
		current.gameObject.SetActive(true);
	}

	private void triggerShow(UITweener tweener)
	{
		current.OnShow();
	}

	protected override IEnumerator RenderTask()
	{
		if(current != null)
			current.OnShow();
		else
		{
			current = rechargePanel;
			recharge.isPressed = true;
			current.OnShow();
		}
		yield break;
	}

	public void OnEnable()
	{
		int remainTime = UserManager.RechargeRewardRemainTime;
		// The timed reward text shows only while time remains and cashgemall is below 600;
		// otherwise the plain text is used.
		if(remainTime > 0 && RechargeData.cashgemall < 600)
			rechargeInfo.text = TextPool.Get(30004, ActivityManager.FormatRemaineTime(remainTime));
		else
			rechargeInfo.text = TextPool.Get(30005);

		// Switch gets false here, so the open tab's panel is set up without a fade.
		Switch(false);
		BaseDimmer.dimmerShow += OnDimmerShow;
	}

	private void Switch(bool sender)
	{
		if(tab == Tab.Recharge)
		{
			onRecharge(sender ? recharge.gameObject : null);
		}
		else if(tab == Tab.ExchangeHonor)
		{
			onExchangeHonor(sender ? exchangeGold.gameObject : null);
		}
	}

	public void OnDimmerShow(bool isShow)
	{
		if(effect != null)
		{
			// The isShow argument is not read. The effect is paused whenever a dimmer, the modal
			// dimmer or a form is up, and this handler only ever pauses it.
			if(UIDimmer.instance.isShowed || ModalDimmer.instance.isShowed || !FormMgr.IsEmpty)
			{
				effect.Pause(true);
			}
		}
	}
}
