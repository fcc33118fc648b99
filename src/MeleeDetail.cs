/*
 * Shows a melee weapon's damage and attack-speed bars, its description and its icon. Bar values
 * are divided by 100 to fit the sliders.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;
using Object = UnityEngine.Object;
using Item = com.syvanex.data.Item;

public class MeleeDetail : DetailComponent<Item>
{
	public UISlider damageSlider;
	public UISlider rangeSlider;
	public UISlider atkSlider;
	public UILabel infoLabel;
	public UITexture texture;
	
	public override IEnumerator Render()
	{
		Melee melee = GameData.instance.GetMelee(data.id);
		Item item = GameData.instance.getItem(data.id);
		// The item is looked up before this check; when there is no Melee record nothing is
		// displayed.
		if(melee == null) yield break;
		
		// A bar of 75 becomes slider value 0.75.
		damageSlider.sliderValue = melee.damageBar / 100f;
		atkSlider.sliderValue = melee.atkSpeedBar / 100f;
		infoLabel.text = item.info;
		// Yielding 0 waits one frame before the icon load starts.
		yield return 0;
		AssetLoader loader = GetLoader();
		string path = GameData.instance.GetIconPath(item);
		yield return loader.Load(path, true, true);
		Texture2D texture2d = AssetLoader.getResource<Texture2D>(path);
		texture.mainTexture = texture2d;
	}
	
	public void OnDisable()
	{
		texture.mainTexture = null;
	}
}
