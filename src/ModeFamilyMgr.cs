/*
 * A mode family list that keeps one row highlighted. After each render it selects the family
 * matching Prev's mode and special rule. Without Prev, it picks Families[1] when online, or the
 * family for the stored offline mode and equip limit when offline. Prev is cleared after use and
 * on disable.
 */
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

public class ModeFamilyMgr : ListComponent<GameModeFamily> {

	protected ModeFamilyItem lastSelected;

	public bool isOnline {
		get;
		set;
	}

	public MapItemData Prev {
		get;
		set;
	}

	public override void Awake() {
		base.Awake();
		this.skipAnim = true;
		this.onItemSelected += this.OnItemSelected;
	}

	public override void OnDisable() {
		Prev = null;
		base.OnDisable();
	}

	/// <summary>
	/// Selecting the already highlighted row changes nothing; the cast assumes every row is a
	/// ModeFamilyItem.
	/// </summary>
	private void OnItemSelected(BaseListItem<GameModeFamily> item) {
		if (lastSelected != item) {
			if (lastSelected != null) {
				lastSelected.SetSelected(false);
			}
			ModeFamilyItem newItem = item as ModeFamilyItem;
			newItem.SetSelected(true);
			lastSelected = newItem;
		}
	}

	override public IEnumerator RenderTask() {
		yield return StartCoroutine(base.RenderTask());
		GameModeFamily selected = null;
		if (Prev != null) {
			selected = CsGameRuleMgr.instance.Find(Prev.modeid, Prev.specialid, isOnline);
		} else {
			selected = isOnline ?
			CsGameRuleMgr.instance.Families[1] :
				CsGameRuleMgr.instance.Find(OfflineData.GameMode, OfflineData.EquipLimit, false);
		}
		if (selected != null) {
			SetSelectedItem(selected);
		}
		Prev = null;
	}
}
