/*
 * Indicator that shows a fixed row of sprites as locked, unlocked or current, each with an
 * optional label found beside it. RenderTask marks the first count sprites unlocked and can hide
 * the rest. setCurrentIndicator moves the highlight from the last selected index, and Reset
 * returns all sprites to locked. Label colors change only when Awake built the labels array
 * itself.
 */
using UnityEngine;

//UI的静态指示器
public class StaticIndicator : Indicator {

	public UISprite[] indicators; //指示器列表

	public string spriteLocked;  //未解锁的sprite
	public string spriteUnlocked; //已解锁
	public string spriteCurrent;  //选中
	public bool hideInactive;

	public Color spriteNormalColor = Color.white;
	public Color spriteSelectColor = Color.white;

	[HideInInspector]
	public UILabel[] labels;

	[HideInInspector]
	public Color normalColor = new Color(200/255f, 220/255f, 240/255f);
	[HideInInspector]
	public Color selectColor = Color.black;

	private int selectedIndex;
	private bool awaked;

	protected void Awake() {
		// Builds labels only when missing or mismatched in length; a serialized array of matching
		// length is kept, awaked stays false and labels are then never recolored.
		if (labels == null || labels.Length != indicators.Length) {
			awaked = true;
			labels = new UILabel[indicators.Length];
			for (int i=0; i<indicators.Length; ++i) {
				// Looks for a sibling named Label under each indicator's parent; entries without
				// one stay null and are skipped later.
				Transform trans = indicators[i].transform.parent.FindChild("Label");
				if (trans != null) {
					labels[i] = trans.GetComponent<UILabel>();
				}
			}
		}
	}

	protected override void Reset() {
		for (int i=0; i<indicators.Length; ++i) {
			indicators[i].spriteName = spriteLocked;
			indicators[i].color = spriteNormalColor;
			if (awaked && labels[i] != null)
				labels[i].color = normalColor;
		}
	}
	
	protected override void RenderTask(int count) { 
		int i = 0;
		// Clamps count; e.g. 7 with 5 indicators marks all 5 and hides none.
		if (count>indicators.Length) {
			count = indicators.Length;
		}
		
		for (; i<count; ++i) {
			indicators[i].spriteName = spriteUnlocked;
			indicators[i].color = spriteNormalColor;
			NGUITools.SetActive(indicators[i].gameObject, true);
			if (awaked && labels[i] != null) {
				labels[i].color = normalColor;
				NGUITools.SetActive(labels[i].gameObject, true);
			}
		}
		
		if (hideInactive) {
			for (; i<indicators.Length; ++i) {
				// Hidden slots are also reset to the unlocked sprite and normal color.
				indicators[i].spriteName = spriteUnlocked;
				indicators[i].color = spriteNormalColor;
				NGUITools.SetActive(indicators[i].gameObject, false);
				if (awaked && labels[i] != null) {
					labels[i].color = normalColor;
					NGUITools.SetActive(labels[i].gameObject, false);
				}
			}
		}
	}
	
	public override void setCurrentIndicator(int position) {
		// Clears the previous selection first; selectedIndex starts at 0. If position equals
		// selectedIndex the highlight wins because it is applied second. position must be a valid
		// index into indicators.
		indicators[selectedIndex].spriteName = spriteUnlocked;
		indicators[selectedIndex].color = spriteNormalColor;
		
		indicators[position].spriteName = spriteCurrent;
		indicators[position].color = spriteSelectColor;

		if (awaked && labels[selectedIndex] != null)
			labels[selectedIndex].color = normalColor;

		if (awaked && labels[position] != null)
			labels[position].color = selectColor;
		selectedIndex = position;
	}
}
