/*
 * Shows a SAPI item's bar as a slider value from 0 to 1, along with its description and icon. With
 * no SAPI record nothing is displayed.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;
using Object = UnityEngine.Object;
using Item = com.syvanex.data.Item;

public class SapiDetail : DetailComponent<Item>
{
	public UISlider sapiSlider;
	public UILabel infoLabel;
	public UITexture texture;
	
	public override IEnumerator Render()
	{
		SAPI sapi = GameData.instance.GetSAPI(data.id);
		if(sapi == null) yield break;
		// A bar of 40 becomes slider value 0.4.
		sapiSlider.sliderValue = sapi.sapiBar / 100f;
		infoLabel.text = GameData.instance.getItem(data.id).info;
		AssetLoader loader = GetLoader();
		string path = GameData.instance.GetIconPath(GameData.instance.getItem(data.id));
		yield return loader.Load(path, true, true);
		Texture2D texture2d = AssetLoader.getResource<Texture2D>(path);
		texture.mainTexture = texture2d;
	}
	
	public void OnDisable()
	{
		texture.mainTexture = null;
	}
}
