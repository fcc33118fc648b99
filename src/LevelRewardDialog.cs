/*
 * Shows the next level reward the player can reach. OnShowDialog picks the first entry in
 * GameData.levelRewards whose id exceeds the player's rank, shows its item name and required
 * level, and loads the item icon through the loader set up by InitLoader.
 */
using com.syvanex.data;
using UnityEngine;

public class LevelRewardDialog : Dialog
{
	public UITexture itemTex;
	public UILabel itemName;
	public UILabel info;
	
	public override void Awake()
	{
		base.Awake();
		
		// InitLoader must run before OnShowDialog uses loader.
		InitLoader();
		
		Transform btn = transform.FindChild("Button");
		if (btn != null)
		{
			UIEventListener.Get(btn.gameObject).onClick += onButton;
		}
	}

	public void OnShowDialog()
	{
		int minLv = UserManager.GetRank();
		
		LevelReward lr = null;
		foreach (LevelReward levelReward in GameData.instance.levelRewards)
		{
            // Takes the first match in list order. For example, at rank 10, the first reward with
            // id above 10 is chosen.
            if (levelReward.id > minLv)
            {
                lr = levelReward;
                break;
            }
		}

        // When no reward is above the player's rank, nothing is shown.
        if (lr == null)
            return;
        
        Item item = GameData.instance.getItem(lr.item);
        string path = GameData.instance.GetIconPath(item);

		// The icon is assigned in the load callback, so it can appear after the labels are set.
		loader.Load(path, (bundleItem) =>
        {
			itemTex.mainTexture = bundleItem.getResource<Texture2D>();
		});

        if (item.maxTime > 0)
        {
            // Timed items show their duration in whole days: a maxTime of 172800 seconds gives 2.
            itemName.text = TextPool.Get(30012, item.name, item.maxTime / 86400);
        }
        else
        {
            itemName.text = item.name;
        }
		info.text = TextPool.Get(30011, lr.id);
	}
	
	public void onButton(GameObject go)
	{
		DialogMgr.Hide(this);
	}
}
