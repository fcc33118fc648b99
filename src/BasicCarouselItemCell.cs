/*
 * Renders a mail attachment into a carousel cell. Item attachments (type 1) hide the currency
 * sprite and load the item's icon texture in a coroutine. Types 2 to 6 show a fixed currency
 * sprite with an "x" count and clear any icon. Clear resets the cell to an empty attachment
 * background.
 */
using com.syvanex.data;
using com.syvanex.mail;

using System.Collections;

using UnityEngine;

public class BasicCarouselItemCell : CarouselItemCell
{
	public UISprite 	bg;
	public UISprite 	money;
	public UITexture 	item;
	public UILabel  	value;

	public override void Render(AssetLoader loader, object data)
	{
		// The cast throws InvalidCastException for any other type. A null leaves the cell as it
		// was.
		MailAttachInfo attach = (MailAttachInfo)data;
		if (attach != null)
		{
			Render (loader, attach);
		}
	}

	private void Render(AssetLoader loader, MailAttachInfo data)
	{
		switch( data.attachtype )
		{
		// Returns before the count label is set; RenderTask blanks the label, so item cells show
		// only the icon.
		case 1:
			money.gameObject.SetActive(false);
			StartCoroutine (RenderTask (loader, data.attachid));// Item Icon
			return;
		case 2:
			money.spriteName = "Icon_gold";//Gold
			break;
		case 3:
			money.spriteName = "Icon_exp";//Exp
			break;
		case 4:
			money.spriteName = "Icon_whitegem";//normal resources
			break;
		case 5:
			money.spriteName = "Icon_ResearchPoints";//Research Exp
			break;
		case 6:
			money.spriteName = "Icon_Bluegem";//Royale gem
			// Any other type keeps whatever sprite name is already set.
			break;
		}

		// Stops a pending icon load so it cannot assign a texture after the cell switched to a
		// currency display.
		StopAllCoroutines ();
		item.mainTexture = null;

		// For example, num 250 shows "x250".
		value.text = string.Format ("x{0}", data.num);

		money.gameObject.SetActive (true);
	}

	private IEnumerator RenderTask(AssetLoader loader, int itemid)
	{
		value.text = string.Empty;
		Item itemdata = GameData.instance.getItem(itemid);
		// An unknown item id leaves the icon empty.
		if (itemdata == null) 
			yield break;

		string path = GameData.instance.GetIconPath(itemdata);
		// Waits for the load to finish before reading the resource by the same path.
		yield return loader.Load(path, true, true);
		item.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}

	public override void Clear()
	{
		StopAllCoroutines ();
		item.mainTexture = null;
		value.text = string.Empty;
		money.gameObject.SetActive(false);
		bg.spriteName = "BG_Attachment";
	}
}
