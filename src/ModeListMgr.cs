/*
 * After the base render, selects the entry matching Prev's mode and special id, or else the first
 * entry, then clears Prev. It keeps three entries above a match: index 4 scrolls to 1, and indexes
 * up to 2 do not scroll.
 */
using System.Collections;
using UnityEngine;

public class ModeListMgr : ListComponent<ModeListData> {
	
	public MapItemData Prev {
		get;
		set;
	}
	
	override public IEnumerator RenderTask() {
		yield return StartCoroutine(base.RenderTask());
		int index = -1;
		ModeListData selected = null;
		if (Prev != null) {
			for (int i = 0; i < dataArray.size; i ++) {
				ModeListData data = dataArray[i];
				if (data.modeid == Prev.modeid && data.specialid == Prev.specialid) {
					selected = data;
					index = i;
					break;
				}
			}
		}
		if (selected == null && dataArray.size > 0) {
			selected = dataArray[0];
		}
		if (selected != null) {
			SetSelectedItem(selected);
		}
		Prev = null;
		if (index > 2) {
			ScrollTo(Mathf.Max(0, index - 3));
		}
	}
	
	public override void OnDisable() {
		Prev = null;
		base.OnDisable();
	}
}
