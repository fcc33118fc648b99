/*
 * Supplies names and list rows for received presents. GiftListData wraps one present and resolves
 * its display name by type, so Exists reports whether the present's shop entry, role, item or gift
 * pack is found in the game data. GiftListItem renders one row, setting the name and loading one
 * of three textures chosen by the same types as the detail view.
 */
using UnityEngine;
using System.Collections;

public class GiftListData
{
    public com.syvanex.shop.PresentInfo present;

    /// <summary>
    /// A present counts as existing only when a non-empty name resolves; an unknown type, a missing
    /// record, or a record with an empty name all give false.
    /// </summary>
    public static bool Exists(com.syvanex.shop.PresentInfo present)
    {
        return !string.IsNullOrEmpty(GetName(present));
    }

    public static string GetName(GiftListData data)
    {
        return GetName(data.present);
    }

    /// <summary>
    /// Returns string.Empty for unknown types or ids not found, the value Exists tests for.
    /// </summary>
    static string GetName(com.syvanex.shop.PresentInfo present)
    {
        switch (present.presenttype)
        {
            case 0: // shop
            {
                var shop = GameData.instance.getShop(present.itemid);
                if (shop != null)
                {
                    var item = GameData.instance.getItem(shop.itemId);
                    return GameData.ItemName(item);
                }
                break;
            }
            case 1: // player
            {
                var role = CsRoleMgr.instance.GetRoleById(present.itemid);
                if (role != null)
                    return role.name;
                break;
            }
            case 2: // item
            {
                var item = GameData.instance.getItem(present.itemid);
                if (item != null)
                    return item.name;
                break;
            }
            case 3: // giftpack
            {
                var gift = GameData.instance.GetGift(present.itemid);
                if (gift != null)
                    return gift.name;
                break;
            }
        }
        return string.Empty;
    }
}

/// <summary>
/// List row for one GiftListData; data comes from the BaseListItem base and is read in RenderTask.
/// </summary>
public class GiftListItem : BaseListItem<GiftListData>
{
    public UITexture itemTexture;
    public UILabel itemName;
    public UITexture roleTexture;
    public UITexture boxTexure;

    protected override IEnumerator RenderTask()
    {
        // Clears all three textures before loading because a row rendered before may still hold
        // the texture of a different present type.
        itemTexture.mainTexture = roleTexture.mainTexture = boxTexure.mainTexture = null;

        AssetLoader loader = WindowMgr.current.loader;

        // The switch mirrors GetName, but row names use display helpers: RoleName for roles and,
        // for items, a name that includes the present count.
        com.syvanex.shop.PresentInfo present = data.present;
        switch (present.presenttype)
        {
            case 0: // shop
            {
                var shop = GameData.instance.getShop(present.itemid);
                if (shop != null)
                {
                    var item = GameData.instance.getItem(shop.itemId);
                    itemName.text = GameData.ItemName(item);
                    string path = GameData.instance.GetIconPath(item);
                    yield return loader.Load(path);
                    itemTexture.mainTexture = AssetLoader.getResource<Texture2D>(path);
                }
                break;
            }
            case 1: // player
            {
                var role = CsRoleMgr.instance.GetRoleById(present.itemid);
                if (role != null)
                {
                    itemName.text = GameData.RoleName(role);
                    string path = CsRoleMgr.instance.GetBigBustPath(role);
                    yield return loader.Load(path);
                    roleTexture.mainTexture = AssetLoader.getResource<Texture2D>(path);
                }
                break;
            }
            case 2: // item
            {
                var item = GameData.instance.getItem(present.itemid);
                if (item != null)
                {
                    // Items with a positive maxTime are named by ItemName with the count and a
                    // false flag; items with maxTime 0 or less use ItemNameCount.
                    if (item.maxTime > 0)
                        itemName.text = GameData.ItemName(item, present.count, false);
                    else
                        itemName.text = GameData.ItemNameCount(item, present.count);
                    string path = GameData.instance.GetIconPath(item);
                    yield return loader.Load(path);
                    itemTexture.mainTexture = AssetLoader.getResource<Texture2D>(path);
                }
                break;
            }
            case 3: // giftpack
            {
                var gift = GameData.instance.GetGift(present.itemid);
                if (gift != null)
                {
                    itemName.text = gift.name;
                    string path = GameData.GetGiftPath(gift.icon);
                    yield return loader.Load(path);
                    boxTexure.mainTexture = AssetLoader.getResource<Texture2D>(path);
                }
                break;
            }
        }
    }

    public void OnDisable()
    {
        // boxTexure is left as it is here; RenderTask clears it on the next render.
        itemTexture.mainTexture = roleTexture.mainTexture = null;
    }
}
