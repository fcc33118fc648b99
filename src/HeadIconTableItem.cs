/*
 * One cell of the head icon table. It loads its icon, works out whether the player may use that
 * head, and greys out and retargets the click of heads the player does not own. Tapping a greyed
 * head shows a hint that depends on how the head is unlocked: by VIP level, gift, championship or
 * an item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using com.syvanex.data;
using UnityEngine;

public class HeadIconTableItem : BaseListItem<Head>
{
    public UITexture icon;

    private string path;

    private bool owned = false;

    private enum Type
    {
        Free,
        Vip,
        Gift,
        Champion,
        Activity,
    }

    /// <summary>
    /// Defaults to Activity. It keeps that value when the head is owned through
    /// UserManager.Contain.
    /// </summary>
    private Type type = Type.Activity;

    protected override IEnumerator RenderTask()
    {
        path = CsUserLogoMgr.instance.GetIconPath(data);
        yield return WindowMgr.current.loader.Load(path, true);
        icon.mainTexture = AssetLoader.getResource<Texture>(path);

        TryOwned();

        // Owned heads are drawn white and keep their normal click behaviour. Others are drawn
        // grey.
        if (owned)
        {
            this.icon.color = Color.white;
        }
        else
        {
            this.icon.color = Color.gray;
            // ClearClickHandler is called before OnTips is attached, replacing the cell's click
            // handling with the hint.
            UIEventListener.Get(gameObject).ClearClickHandler();
            UIEventListener.Get(gameObject).onClick += OnTips;
        }
    }

    public void OnDisable()
    {
        if (null != icon)
        {
            icon.mainTexture = null;
        }

        // Releases the icon loaded in RenderTask and clears path.
        WindowMgr.current.loader.Release(path);
        path = null;
    }

    #region private methods

    protected void TryOwned()
    {
        // A head with no VIP, gift, champion or item requirement is free. This test runs first, so
        // free heads are owned without any lookup.
        if(data.vip < 1 && data.giftId < 1 && data.champion < 1 && data.itemId < 1)
        {
            owned = true;
            type = Type.Free;
        }
        else if (UserManager.Contain(data.id))
        {
            owned = true;
        }
        else if (0 < data.vip)
        {
            // Example: vip 3 with VipStatus 2 is not owned, so a tap shows hint 815 with 3.
            owned = (data.vip <= UserManager.VipStatus);
            type = Type.Vip;
        }
        else if (0 < data.giftId)
        {
            owned = ActivityManager.HasGift(data.giftId);
            type = Type.Gift;
        }
        else if (0 < data.champion)
        {
            owned = UserManager.ChampionLevel(data.champion);
            type = Type.Champion;
        }
        else if (0 < data.itemId)
        {
            owned = DepotManager.Contains(data.itemId);
            type = Type.Activity;
        }
        else
        {
            owned = false;
            type = Type.Activity;
        }
    }

    /// <summary>
    /// Each hint uses its own text id. A missing gift shows hint 816 with an empty name.
    /// </summary>
    protected void OnTips(GameObject go)
    {
        if (!owned)
        {
            switch (this.type)
            {
                case Type.Vip:
                    Callboard.Show(815, data.vip);
                    break;
                case Type.Gift:
                    Gift gift = GameData.instance.GetGift(data.giftId);
                    Callboard.Show(816, gift != null ? gift.name : string.Empty);
                    break;
                case Type.Champion:
                    Callboard.Show(817);
                    break;
                case Type.Activity:
                    Callboard.Show(818);
                    break;
            }
        }
    }

    #endregion
}
