/*
 * Window with a single packs panel. RenderTask renders whatever panel type was last stored, and
 * Render records the type and activates the matching panel without a fade. Once the window is
 * prepared, switching either fades the panel in and sends OnShow after the tween ends, or sends
 * OnShow at once.
 */
using UnityEngine;
using System.Collections;

public class ActivityForm : Window
{
	public GameObject packsPanel;

    public ParticleSystemController effect;

	public enum PanelType{
		Packs = 0,
	}
	private PanelType panelType;
	
	protected override IEnumerator RenderTask ()
	{
		Render(panelType);
		yield break;
	}

	public void Render( PanelType tabIndex )
	{
		panelType = tabIndex;
		switch (tabIndex) {
		case PanelType.Packs:{
			SwitchPanel( packsPanel, false );
		}break;
		}
	}

	private void SwitchPanel(GameObject go, bool easeIn = true) {
		// With only one panel, packsPanel is active exactly when it is the object being switched
		// to.
		packsPanel.SetActive (packsPanel == go);
		// Before the window is prepared, the panel is only activated and no OnShow is sent.
		if (! IsPrepared()) {
			return;
		}
		
		if (easeIn) {
			TweenAlpha tweener = TweenAlpha.Begin(go, 0.5f, 0f, 1f);
			//在UI打开的时候，我们总是希望动画表演完成之后，再去激活对应按钮的响应功能
			//OnShow会在TWEEN EFFECT完成之后发生
			tweener.onFinished += OnTweenerFinish;
		} else {
			go.SendMessage("OnShow", SendMessageOptions.DontRequireReceiver);
		}
	}

	private void OnTweenerFinish(UITweener tweener) {
		// Removing the handler first keeps a later finish of the same tweener from sending OnShow
		// again.
		tweener.onFinished -= OnTweenerFinish;
		tweener.gameObject.SendMessage("OnShow", SendMessageOptions.DontRequireReceiver);
	}

    public override void OnDisable()
    {
        base.OnDisable();

		if (effect != null && effect.gameObject != null) {
			effect.gameObject.SetActive(false);
		}
    }
}
