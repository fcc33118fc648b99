/*
 * A list row for a game mode family. It shows the family name and swaps its sprite between
 * spriteNormal and spriteSelect along with the label style on selection; it starts unselected.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class ModeFamilyItem : BaseListItem<GameModeFamily> {

	public UISprite sprite;
	public UILabel label;

	public string spriteNormal;
	public string spriteSelect;

	public override void Awake() {
		base.Awake();
		this.SetSelected(false);
	}

	protected override IEnumerator RenderTask() {
		label.text = data.name;
		yield break;
	}

	public void SetSelected(bool select) {
		sprite.spriteName = select ? spriteSelect : spriteNormal;
		AnnounceCellItem.SetSelect(label, select);
	}
}
