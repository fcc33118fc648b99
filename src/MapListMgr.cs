/*
 * A map list that restores a previous choice after each render. RenderTask waits for the base
 * render, then selects the entry equal to Prev (same map, mode and special rule), or else the
 * first entry. It then clears Prev and scrolls near the match. marshal and unmarshal store the
 * widget references in a ResourceHolder and write the list settings to the stream.
 */
using UnityEngine;

public class MapListMgr : ListComponent<MapItemData>, com.syvanex.io.IMarshalableBehavior, com.syvanex.io.IMarshalableBehaviorPrev1219, com.syvanex.io.IMarshalableBehaviorPrev0126 {

	public new const int MarshalId = 63;

	/// <summary>
	/// Selection to restore on the next render; it is cleared after use and in OnDisable, so it
	/// applies to one render only.
	/// </summary>
	public MapItemData Prev {
		get;
		set;
	}

	override public System.Collections.IEnumerator RenderTask() {
		yield return StartCoroutine(base.RenderTask());
		int index = -1;
		MapItemData selected = null;
		if (Prev != null) {
			for (int i = 0; i < dataArray.size; i ++) {
				if (dataArray[i].Equals(Prev)) {
					selected = dataArray[i];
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
		// Keeps two entries above the match: index 5 scrolls to 3. Matches at 0 or 1, and no match
		// at -1, do not scroll.
		if (index > 1) {
			ScrollTo(index - 2);
		}
	}

	public override void OnDisable() {
		Prev = null;
		base.OnDisable();
	}

	/// <summary>
	/// References go to holder slots 0 to 2. The stream then gets loadThreshold as int, three
	/// booleans, and animType as int; unmarshal reads the same order and types.
	/// </summary>
	public new com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream os) {
		ResourceHolder holder = gameObject.GetComponent<ResourceHolder>();
		if (holder == null) {
			holder = gameObject.AddComponent<ResourceHolder>();
		}
		int i = 0;
		int holdSize = 3;
		holder.holdedResource = new UnityEngine.Object[holdSize];
		holder.holdedResource[i ++] = grid;
		holder.holdedResource[i ++] = listItemPrefab;
		holder.holdedResource[i ++] = highlightPrefab;

		os.marshal(loadThreshold);
		os.marshal(useSpawner);
		os.marshal(showDimmerWhileLoading);
		os.marshal(autoSelectFirst);
		os.marshal((int)this.animType);

		return os;
	}

	/// <summary>
	/// Without a holder it returns before reading the stream, leaving the five stream values
	/// unread.
	/// </summary>
	public new com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream os) {
		ResourceHolder resHolder = GetComponent<ResourceHolder>();
		if (resHolder == null) {
			return os;
		}
		int i = 0;
		grid = (UIGrid)resHolder.holdedResource[i ++];
		listItemPrefab = (GameObject)resHolder.holdedResource[i ++];
		highlightPrefab = (GameObject)resHolder.holdedResource[i ++];

		loadThreshold = os.unmarshal_int();
		useSpawner = os.unmarshal_boolean();
		showDimmerWhileLoading = os.unmarshal_boolean();
		autoSelectFirst = os.unmarshal_boolean();
		this.animType = (UIGrid.AnimationType)os.unmarshal_int();

		return os;
	}
}
