/*
 * Reward dialog for an unlocked item id. PrepareResources sets the name and loads the icon, then
 * Draw assigns the icon and the level tag. The shop button opens the store and hides the dialog.
 * OnDisable drops the texture, the path and the tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnLockItem : BaseRewardDialog<int>
{
    public UILabel itemName;
    public UITexture itemTexture;
    public GameObject goShop;
    public UISprite levelTag;

    private string itemPath;

    public override void Awake()
    {
        base.Awake();
        InitLoader();
        Judger.GetLevelTag(this.transform, ref levelTag);

        UIEventListener.Get(goShop).onClick += onGoShop;
    }

    void onGoShop(GameObject sender)
    {
        WindowMgr.LoadWindow("StoreWindow");
        DialogMgr.Hide(this, false);
    }

    protected override IEnumerator PrepareResources()
    {
        var item = GameData.instance.getItem(curData);
        // An unknown id is logged and leaves itemPath unset, so no icon is loaded; Draw then
        // passes a null level tag for that id.
        if (item == null)
        {
            Debug.LogError("no such item " + curData);
            yield break;
        }

        itemPath = GameData.instance.GetIconPath(item);
        itemName.text = item.name;
        yield return loader.Load(itemPath, true, true);
    }

    protected override void Draw()
    {
        Texture2D itemTex = AssetLoader.getResource<Texture2D>(itemPath);
        itemTexture.mainTexture = itemTex;
        var item = GameData.instance.getItem(curData);
        Judger.SetLevelTag(levelTag, item != null ? item.levelTag : null);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        itemTexture.mainTexture = null;
        itemPath = null;
        Judger.SetLevelTag(levelTag, null);
    }
}
