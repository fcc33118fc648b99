/*
 * One gift slot in a carousel page. Render stores the gift, sets the name and the owned marker,
 * and starts loading the icon through WindowMgr.current.loader; passing null empties the slot.
 * While enabled, the slot listens for gift obtain events and updates the owned marker when the
 * obtained id matches its gift's giftLevel.
 */
using UnityEngine;
using System.Collections;

using com.syvanex.data;

public class GiftCarouselItemPack : MonoBehaviour
{
	public UITexture 		Icon;
	public UILabel 			Name;
	public GameObject 		Owned;
	
	public Gift gift { get; private set; }

	public void Awake()
	{
		// Every slot starts empty until a page renders a gift into it.
		Render(null);
	}

	public void OnEnable()
	{
		ActivityManager.GiftObtain += this.OnGiftObtain;
	}

	public void OnDisable()
	{
		ActivityManager.GiftObtain -= this.OnGiftObtain;
	}
	
	public void Render(Gift g)
	{
		gift = g;
		
		if(gift != null)
		{
			Name.text = g.name;
			Owned.SetActive(ActivityManager.HasGift(g.giftLevel));
			
			Icon.gameObject.SetActive(true);
			StartCoroutine(RenderTask());
		}
		else
		{
			Name.text = string.Empty;
			Owned.SetActive(false);
			
			// The icon texture is cleared, but the icon object is left active.
			Icon.mainTexture = null;
		}
	}
	
	IEnumerator RenderTask()
	{
		yield return 0;
		
		var loader = WindowMgr.current.loader;
		
		var path = GameData.GetGiftPath(gift.icon);
		yield return loader.Load(path);
		Icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}

	private void OnGiftObtain (int giftid)
	{
		if(gift != null && gift.giftLevel == giftid)
		{
			Owned.SetActive(ActivityManager.HasGift(giftid));
		}
	}
}
