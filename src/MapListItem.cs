/*
 * MapItemData identifies a map list entry by map, mode and special rule. MapListItem shows the
 * map's name, a NEW or HOT badge and its icon. When the map id is unknown, it shows a fallback
 * title with the special rule's icon, or else the mode icon. marshal and unmarshal keep its three
 * widget references in a ResourceHolder.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using com.syvanex.data;

public class MapItemData {

	public int mapid;
	public int modeid;
	public int specialid;
	public int orderid;

	/// <summary>
	/// An overload rather than an override of object.Equals. orderid is ignored, so entries that
	/// differ only in orderid count as equal; MapListMgr uses this to find the previous selection.
	/// </summary>
	public bool Equals(MapItemData data) {
		return mapid == data.mapid && modeid == data.modeid && specialid == data.specialid;
	}
}

public class MapListItem : BaseListItem<MapItemData>, com.syvanex.io.IMarshalableBehavior, com.syvanex.io.IMarshalableBehaviorPrev1219, com.syvanex.io.IMarshalableBehaviorPrev0126 {

	public const int MarshalId = 62;

	public UILabel title;
	public UITexture icon;
	public UISprite state;

	override protected IEnumerator RenderTask() {
		AssetLoader loader = FormMgr.CurrentForm.loader;
		Map map = CsGameRuleMgr.instance.getMap(data.mapid);
		if (map != null) {
			title.text = map.name;
			if (map.state > 0) {
				state.gameObject.SetActive(true);
				// A state of 1 shows NEW, and any other positive state shows HOT.
				state.spriteName = map.state == 1 ? "NEW" : "HOT";
			} else {
				state.gameObject.SetActive(false);
			}
			string path = CsGameRuleMgr.instance.GetIconPath(map);
			yield return loader.Load(path, true);
			icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
		} else {
			state.gameObject.SetActive(false);
			title.text = TextPool.GetConcept(169);
			// A special rule icon is preferred when one exists; yield break stops the mode icon
			// from being loaded over it.
			if (data.specialid > 0) {
				SpecialRule special = CsGameRuleMgr.instance.GetSpecialRule(data.specialid);
				if (special != null && !string.IsNullOrEmpty(special.icon)) {
					string path = CsGameRuleMgr.instance.GetSpecialIconPath(special);
					yield return loader.Load(path, true);
					icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
					yield break;
				}
			}
			// If the mode is also unknown, the icon keeps whatever texture it already had.
			GameMode mode = CsGameRuleMgr.instance.getMode(data.modeid);
			if (mode != null) {
				string path = CsGameRuleMgr.instance.GetModeIconPath(mode);
				yield return loader.Load(path, true);
				icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
			}
		}
	}

	public void SetSelected(bool select) {
	}

	/// <summary>
	/// Index 0 holds title, 1 holds icon and 2 holds state; unmarshal reads them back in the same
	/// order.
	/// </summary>
	public new com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream os) {
		ResourceHolder holder = gameObject.GetComponent<ResourceHolder>();
		if (holder == null) {
			holder = gameObject.AddComponent<ResourceHolder>();
		}
		int i = 0;
		int holdSize = 3;
		holder.holdedResource = new UnityEngine.Object[holdSize];
		holder.holdedResource[i ++] = title;
		holder.holdedResource[i ++] = icon;
		holder.holdedResource[i ++] = state;
		return os;
	}

	public new com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream os) {
		ResourceHolder resHolder = GetComponent<ResourceHolder>();
		if (resHolder == null) {
			return os;
		}
		int i = 0;
		title = (UILabel)resHolder.holdedResource[i ++];
		icon = (UITexture)resHolder.holdedResource[i ++];
		state = (UISprite)resHolder.holdedResource[i ++];
		return os;
	}
}
