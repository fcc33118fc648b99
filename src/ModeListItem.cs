/*
 * ModeListData names a mode plus an optional special rule. ModeListItem shows the special rule's
 * name for mode 1 with a known rule; otherwise it shows the mode name, with the new marker driven
 * by mode.newMode. Selection swaps the background sprite and text colours between the Normal and
 * Select constants.
 */
using System.Collections;
using com.syvanex.room;
using com.syvanex.data;
using UnityEngine;

public class ModeListData {

	public int modeid;
	public int specialid;
}

public class ModeListItem : BaseListItem<ModeListData> {

	public const string Normal = "BG_ModeSelect_tab";
	public const string Select = "BG_ModeSelect2";

	public static readonly Color ColorNormal = new Color32(136, 158, 191, 255);
	public static readonly Color ColorSelect = new Color32(255, 240, 185, 255);

	public UILabel text;
	public GameObject newed; // new 标签
	public UISprite bg;
	public UISprite state;

	/// <summary>
	/// Unassigned sprites fall back to the children named Type and Background.
	/// </summary>
	public override void Awake() {
		base.Awake();
		if (state == null) {
			state = base.transform.FindChild("Type").GetComponent<UISprite>();
		}
		if (bg == null) {
			bg = base.transform.FindChild("Background").GetComponent<UISprite>();
		}
		this.bg.spriteName = Normal;
	}

	override protected IEnumerator RenderTask() {
		// If the special rule is not found, this falls through to the mode name.
		if (data.modeid == 1 && data.specialid > 0) {
			SpecialRule special = CsGameRuleMgr.instance.GetSpecialRule(data.specialid);
			if (special != null) {
				this.text.text = special.name;
				this.newed.SetActive(false);
				yield break;
			}
		}
		// else
		GameMode mode = CsGameRuleMgr.instance.getMode(data.modeid);
		if (mode != null) {
			this.text.text = mode.name;
			this.newed.SetActive(mode.newMode > 0);
		}
	}

	public void SetSelected(bool select) {
		this.bg.spriteName = select ? Select : Normal;
		text.color = text.footColor = select ? ColorSelect : ColorNormal;
	}
}
