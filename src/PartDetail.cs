/*
 * Shows one part's name, level sprite, description and icon, and offers a sell button that opens
 * the sell dialog. Render reads everything from data.itemCfg and the part's level from GameData.
 * marshal and unmarshal save the five UI references into a ResourceHolder and restore them in the
 * same order, leaving the stream untouched.
 */
using System;
using UnityEngine;
using System.Collections;
using com.syvanex.io;
using Object = UnityEngine.Object;

public class PartDetail : DetailComponent<PartListData>, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126
{
	public const int MarshalId = 50;
	
	public UILabel	partNameLabel;
	public UILabel	partInfoLabel;
	public UISprite	partLevelSpr;
	public UITexture	partTex;
	public UIEventListener	sellBtn;

	public override void Awake ()
	{
		// The handler reads data when clicked, so it always acts on the part currently shown.
		sellBtn.onClick += delegate(GameObject go) {
			com.syvanex.item.Item dyn = DepotManager.GetDynamic(data.itemCfg.id);
			// Selling needs a depot entry holding at least one piece; otherwise the click does
			// nothing.
			if (dyn == null || dyn.subcount < 1) {
				return ;
			}
			
			SellPieceDialog sellDialog = DialogMgr.Load("SellParts", false) as SellPieceDialog;
			if (sellDialog != null) {
				sellDialog.Set(data.itemCfg.id, dyn.subcount);
			}
		};
			
		// The icon texture is given a fixed 260 by 110 size once, at startup.
		partTex.transform.localScale = new Vector3(260,110,1);
	}
	
	public void OnDisable()
	{
		partNameLabel.text = string.Empty;
		partInfoLabel.text = string.Empty;
		partLevelSpr.spriteName = string.Empty;
		
		partTex.mainTexture = null;
	}
	
	public override IEnumerator Render() {
		string name;
		string level;
		// Only the level output is used; the displayed name comes from itemCfg.
		GameData.instance.GetPartNameLevel(data.itemCfg.id, out name, out level);
		partNameLabel.text = TextPool.Get(851, new object[] {level, data.itemCfg.name});
		partInfoLabel.text = data.itemCfg.info;
		// The rank sprite name is the prefix followed by the level, so level "3" selects
		// "Icon_PartsRank3".
		partLevelSpr.spriteName = "Icon_PartsRank" + level;
		string path = "UI/Images/Icon/Item/" + data.itemCfg.spriteName;
		yield return GetLoader().Load(path, true, true);
		partTex.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}
	
	/// <summary>
	/// Sets data and hands back the Render enumerator; nothing is drawn until the caller runs it as
	/// a coroutine.
	/// </summary>
	public IEnumerator Render(PartListData data) {
		this.data = data;
		return Render();
	}
	
	public OctetsStream marshal(OctetsStream os) {
		ResourceHolder holder = GetComponent<ResourceHolder>();
		if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();
		
		// Slots are filled in a fixed order that unmarshal must read back identically.
		int index = 0;
		int length = 5;
		holder.holdedResource = new Object[length];
		holder.holdedResource[index++] = partNameLabel;
		holder.holdedResource[index++] = partInfoLabel;
		holder.holdedResource[index++] = partLevelSpr;
		holder.holdedResource[index++] = partTex;
		holder.holdedResource[index++] = sellBtn;
		return os;
	}
	
	public OctetsStream unmarshal(OctetsStream os) {
		ResourceHolder holder = GetComponent<ResourceHolder>();
		// Without a holder the current references are kept as they are.
		if (null == holder)
			return os;

		int index = 0;
		partNameLabel = holder.holdedResource[index++] as UILabel;
		partInfoLabel = holder.holdedResource[index++] as UILabel;
		partLevelSpr = holder.holdedResource[index++] as UISprite;
		partTex = holder.holdedResource[index++] as UITexture;
		sellBtn = holder.holdedResource[index++] as UIEventListener;
		return os;
	}
}
