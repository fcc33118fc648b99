/*
 * Shows a piece item's name, description, fusion progress and icon, with buttons to sell pieces
 * and to view the part they build. The fusion line compares the pieces a fusion needs with the
 * pieces held in the depot.
 */
using System;
using UnityEngine;
using System.Collections;
using com.syvanex.data;
using Object = UnityEngine.Object;
using Item = com.syvanex.data.Item;

public class PieceDetail : DetailComponent<Item>
{
	public UILabel itemName;
	public UILabel itemInfo;
	public UITexture texture;
	public UILabel saleInfo;
	public GameObject sell;
	
	/// <summary>
	/// Button that opens the part view for the part this piece fuses into.
	/// </summary>
	public GameObject check; // 查看部件模型
	
	public override void Awake() {
		UIEventListener.Get(sell).onClick += OnSell;
		UIEventListener.Get(check).onClick += OnCheck;
		if(null != saleInfo)
		saleInfo.text = string.Empty;
	}
	
	public override IEnumerator Render()
	{
		itemInfo.text = data.info;
		if(null != itemName) {
			itemName.text = data.name;
		}
		if ( null != saleInfo) {
			// A non-null result means the fusion is still incomplete; otherwise the alternative
			// text is shown.
			var fus = Strengthener.NoFused(data.id);
			if(null != fus)
			{
				var dyn = DepotManager.GetDynamic(data.id);
				var held = null != dyn ? dyn.subcount : 0;
				// The text gets the pieces needed, the pieces held and the shortfall: 10 needed
				// with 4 held passes 10, 4 and 6.
				saleInfo.text = TextPool.Get(657, new object[] {fus.number, held, fus.number - held});
			}
			else
				saleInfo.text = TextPool.Get(658);
		}
		GameObject iconObj = texture.gameObject;
		AssetLoader loader = GetLoader();
		{
			string path = GameData.instance.GetIconPath(data);
			yield return loader.Load(path, true, true);
			texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
			iconObj.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			TweenScale tween = TweenScale.Begin(iconObj, 0.5f, DepotWindow.textureScale);
			tween.removeWhenFinished = true;
		}
	}
	
	public void OnDisable()
	{
		itemInfo.text = string.Empty;
		texture.mainTexture = null;
		if(null != itemName) {
			itemName.text = string.Empty;
		}
		if(null != saleInfo)
		saleInfo.text = string.Empty;
	}

	void OnSell(GameObject go)
	{		
		com.syvanex.item.Item dyn = DepotManager.GetDynamic(data.id);
		// Selling needs a depot entry with at least one piece; otherwise the click is ignored.
		if (dyn == null || dyn.subcount < 1) {
			return ;
		}
		
		SellPieceDialog sellDialog = DialogMgr.Load("SellParts", false) as SellPieceDialog;
		if (sellDialog != null) {
			sellDialog.Set(data.id, dyn.subcount);
		}
		
	}
	void OnCheck (GameObject go) {
		var fus = GameData.instance.GetFusion(data.id);
		// The part is found through the fusion's resulting item id; when it is unknown a notice is
		// shown in place of the part view.
		var part = ResearchData.GetPart(fus.itemId);
		if(null != part) {
		Strengthener.PromoteType = part.modelType;
		Judger.ShowPromote(part);
		} else {
			Callboard.Show(479);
		}
	}
}
