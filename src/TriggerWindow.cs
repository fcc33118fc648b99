/*
 * Positions the on-screen trigger graphic and shows either its drag sprite or its fire sprite.
 * Init must run first to find the objects under the GameUI camera and to read NGUI's pixel size
 * adjustment. Draw and Reset both scale coordinates by that adjustment.
 */
using UnityEngine;

internal class TriggerWindow {
	private Transform trigger;
	private Transform panel;
	private UISprite drag;
	private UISprite fire;
	private float scales;

	public void Init() {
		trigger = GameObject.Find("/GameUI(Clone)/Camera/Trigger").transform;
		panel = trigger.FindChild("Panel");
		drag = panel.FindChild("Drag").gameObject.GetComponent<UISprite>();
		fire = panel.FindChild("Fire").gameObject.GetComponent<UISprite>();
		scales = UIRoot.GetPixelSizeAdjustment(trigger.gameObject);
	}

	public void Draw(float alpha, float x, float y, bool shooted) {
		// A non-positive alpha hides the trigger instead of drawing it.
		if (alpha <= 0f) {
			Reset();
			return;
		}
		// Exactly one sprite is active, and only that one gets the alpha.
		NGUITools.SetActive(drag.gameObject, !shooted);
		NGUITools.SetActive(fire.gameObject, shooted);
		if (shooted) {
			fire.alpha = alpha;
		} else {
			drag.alpha = alpha;
		}
		trigger.localPosition = new Vector3(scales * x, scales * y, 2f);
	}

	public void Reset() {
		NGUITools.SetActive(drag.gameObject, false);
		NGUITools.SetActive(fire.gameObject, false);
		// Hides both sprites and parks the trigger at a fixed scaled offset.
		trigger.localPosition = new Vector3(scales * 360f, scales * -180f, 2f);
	}
}
