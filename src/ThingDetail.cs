/*
 * Shows a general item's name, description and picture, then scales the picture up from a tenth of
 * its size. Roulette items use a sprite and the fixed Scale; all others load an icon texture and
 * grow to DepotWindow.textureScale.
 */
using System;
using UnityEngine;
using System.Collections;
using com.syvanex.data;
using Object = UnityEngine.Object;
using Item = com.syvanex.data.Item;

public class ThingDetail : DetailComponent<Item>
{
	public UILabel itemName;
	public UILabel				itemInfo;
	public UITexture texture;
	public UISprite icon;
	
	/// <summary>
	/// Target size of the tween for roulette item sprites.
	/// </summary>
	public static readonly Vector3 Scale = new Vector3 (98f, 98f, 1f);
	
	public override IEnumerator Render()
	{
		itemInfo.text = data.info;
		if(null != itemName) {
			itemName.text = data.name;
		}

		GameObject iconObj = texture.gameObject;
		Vector3 scale = DepotWindow.textureScale;
		// Roulette items clear the texture and show the sprite named by the item; if no icon
		// sprite is assigned, the texture object is still tweened, to Scale.
		if (RouletteCell.IsRouletteItem(data.id))
		{
			texture.mainTexture = null;
			if (null != icon)
			{
				icon.spriteName = data.spriteName;
				icon.gameObject.SetActive(true);
				iconObj = icon.gameObject;
			}
			scale = Scale;
		}
		else
		{
			// The Unity object test is false for a missing or destroyed sprite, so the hide is
			// skipped then.
			if (icon)
				icon.gameObject.SetActive(false);
			
			AssetLoader loader = GetLoader();
			string path = GameData.instance.GetIconPath(data);
			// Only non-roulette items wait for an asset load; the roulette path finishes in the
			// same frame.
			yield return loader.Load(path, true, true);
			texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
		}

		iconObj.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		TweenScale tween = TweenScale.Begin(iconObj, 0.5f, scale);
		tween.removeWhenFinished = true;
	}
	
	public void OnDisable()
	{
		if(null != itemName) {
			itemName.text = string.Empty;
		}
		itemInfo.text  = string.Empty;
		texture.mainTexture = null;
	}
}
