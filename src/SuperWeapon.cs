/*
 * Shows one item's name, stars, level tag and icon, and opens the item detail modal when clicked.
 * RenderTask stores the id for the click handler and loads the icon through the current window's
 * loader; OnDisable clears the display.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class SuperWeapon : MonoBehaviour {
	const string PATH = "UI/Images/Icon/Packs/{0}";
	public UILabel Name;
	public UITexture Texture;
	public EquipLevel stars;
	public UISprite levelTag;
	int weaponid = 0;
	public static string GetPath(Item item)
	{
		// Legend and knight items use the packs folder with their sprite name; other items take
		// the path from GameData.
		return (ResearchData.IsLegend(item) || ResearchData.IsKnight(item)) ? string.Format(PATH, item.spriteName)
			: GameData.instance.GetIconPath(item);
	}
	public void Awake()
	{
		Judger.GetLevelTag(transform, ref levelTag);
		UIEventListener.Get(gameObject).onClick += OnChecked;
	}
	void OnChecked(GameObject go)
	{
		Item item = GameData.instance.getItem(weaponid);
		if (item != null)
		{
			ItemDetailModal modal = (ItemDetailModal)ModalMgr.Load("PackItem", false);
            modal.ShowItem(item);
		}
	}
	public IEnumerator RenderTask(int itemid)
	{
		// Waits one frame before filling the labels.
		yield return 0;
		weaponid = itemid;
		Item item = GameData.instance.getItem(itemid);
		if (item != null)
		{
            Name.text = item.name;
			stars.SetLevel(item);
			Judger.SetLevelTag(levelTag, item.levelTag);
			string path = GetPath(item);
			AssetLoader loader = WindowMgr.current.loader;
			// The texture is assigned only after the loader's request completes.
			yield return loader.Load(path, true, true);
			Texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
		}
	}
	public void OnDisable()
	{
        Name.text = string.Empty;
		Texture.mainTexture = null;
		Judger.SetLevelTag(levelTag, null);
	}
}
