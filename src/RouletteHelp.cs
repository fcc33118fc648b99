/*
 * Help dialog whose title and texts depend on the static type. Advanced shows its own title and
 * text with an empty value; Normal and any other type show the Normal texts.
 */
using System;
using UnityEngine;

public class RouletteHelp : Dialog {

	public static RoulettePlate.Type type = RoulettePlate.Type.Normal;

	public UIButton close;
	public UILabel title;
	public UILabel label;
	public UILabel value;

	public override void Awake() {
		UIEventListener.Get (close.gameObject).onClick += OnClose;
	}

	/// <summary>
	/// type is read on every enable, so it must be set before the dialog is shown.
	/// </summary>
	public override void OnEnable() {
		base.OnEnable ();
		switch (type) {
		case RoulettePlate.Type.Normal:
			title.text = TextPool.GetConcept (83);
			label.text = TextPool.Get (20001);
			value.text = TextPool.Get (20002);
			break;
		case RoulettePlate.Type.Advanced:
			title.text = TextPool.GetConcept (84);
			label.text = TextPool.Get (20012);
			value.text = string.Empty;	
			break;
		default:	
			title.text = TextPool.GetConcept (83);
			label.text = TextPool.Get (20001);
			value.text = TextPool.Get (20002);
			break;
		}
	}

	private void OnClose(GameObject go) {
		DialogMgr.Hide (this);
	}
}
