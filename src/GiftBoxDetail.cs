/*
 * Shows the details of one received present and lets the player accept it. Render fills the labels
 * and, as a coroutine, loads one icon chosen by the present type into the weapon, actor or pack
 * texture. OnEnable and OnDisable clear what Render set, and OnDisable also drops the present, so
 * a later confirm click does nothing. The confirm button either opens the rename dialog or sends a
 * receive request for the present id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class GiftBoxDetail : MonoBehaviour {
    public UITexture weapon;
    public EquipLevel stars;
    public UITexture actor;
    public UITexture pack;

    public GameObject priceObj;
    public UILabel price;
    public UILabel nameLabel;
    public UILabel nameValue;
    public UILabel stateLabel;
    public UILabel stateValue;
    public UILabel sendLabel;
    public UILabel sendValue;
    public UILabel abortLabel;
    public UILabel abortValue;

    public GameObject confirm;
    public UILabel confirmLabel;

    /// <summary>
    /// Present currently shown; set by Render, null while the panel is disabled, and read by
    /// OnConfirm.
    /// </summary>
    GiftListData giftData;

    public void Awake()
    {
        UIEventListener.Get(confirm).onClick += OnConfirm;
    }

    void OnConfirm(GameObject go)
    {
        if (giftData != null)
        {
            // 改名卡特殊处理
            var shop = GameData.instance.getShop(giftData.present.itemid);
            // A shop present whose shop entry points to item 1001 opens the ChangeName dialog in
            // present mode with the present id attached, instead of sending the receive request.
            if (giftData.present.presenttype == 0 && shop != null && shop.itemId == 1001)
            {
                RenameDialog renameDlg = DialogMgr.Load("ChangeName", false) as RenameDialog;
                if (renameDlg != null)
                {
                    renameDlg.RenameType = RenameDialog.Type.PRESENT;
                    renameDlg.PresentId = giftData.present.presentid;
                }
            }
            else
            {
                GsServer.Instance.Send(new com.syvanex.shop.CsReceivePresent(giftData.present.presentid));
            }
        }
    }

    public void OnEnable()
    {
        price.text = string.Empty;
        nameLabel.text = nameValue.text = string.Empty;
        stateLabel.text = stateValue.text = string.Empty;
        sendLabel.text = sendValue.text = string.Empty;
        abortLabel.text = abortValue.text = string.Empty;
        stars.SetLevel(null);
        weapon.mainTexture = actor.mainTexture = pack.mainTexture = null;
    }

    public void OnDisable()
    {
        giftData = null;

        weapon.mainTexture = actor.mainTexture = pack.mainTexture = null;

        if (priceObj != null)
            priceObj.SetActive(false);
    }

    public IEnumerator Render(GiftListData data)
    {
        giftData = data;
        stars.SetLevel(null);
        // Shown by default; the item case hides it again, and OnDisable hides it on close.
        priceObj.SetActive(true);
        // Clears all three textures first, since each present type fills only one of them and an
        // earlier present may have left another one set.
        weapon.mainTexture = actor.mainTexture = pack.mainTexture = null;

        System.DateTime giveDate = CalendarUtil.timeToServer(data.present.givetime);

        nameLabel.text = TextPool.Get(473);
        nameValue.text = data.present.givername;
        stateLabel.text = TextPool.Get(474);
        stateValue.text = TextPool.Get(476);
        sendLabel.text  = TextPool.Get(475);
        sendValue.text  = Formatter.ToDayDate(giveDate);
        if (abortLabel != null)
            abortLabel.text = string.Empty;
        if (abortValue != null)
            abortValue.text = string.Empty;

        // Textures load through the current window's loader; each case yields until its load
        // finishes, then reads the texture back by the same path.
        AssetLoader loader = WindowMgr.current.loader;

        com.syvanex.shop.PresentInfo present = data.present;
        // Types 0 and 1 take their price from the shop entry's or role's gem value, type 2 hides
        // the price, and type 3 uses the gift pack's price. Unknown types, or ids not found in the
        // data, leave only the labels filled.
        switch (present.presenttype)
        {
            case 0: // shop
            {
                var shop = GameData.instance.getShop(present.itemid);
                if (shop != null)
                {
                    actor.mainTexture = null;
                    price.text = shop.gem.ToString(CultureInfo.InvariantCulture);

                    var item = GameData.instance.getItem(shop.itemId);
                    string path = GameData.instance.GetIconPath(item);
                    yield return loader.Load(path);
                    weapon.mainTexture = AssetLoader.getResource<Texture2D>(path);
                    // Stars come from the item behind the shop entry, not from the shop entry
                    // itself.
                    stars.SetLevel(item);
                }
                break;
            }
            case 1: // player
            {
                var role = CsRoleMgr.instance.GetRoleById(present.itemid);
                if (role != null)
                {
                    price.text = role.gem.ToString(CultureInfo.InvariantCulture);
                    string path = CsRoleMgr.instance.GetBigBustPath(role);
                    yield return loader.Load(path);
                    actor.mainTexture = AssetLoader.getResource<Texture2D>(path);
                }
                break;
            }
            case 2: // item
            {
                priceObj.SetActive(false);
                // The price row is hidden for items, so this text is not shown.
                price.text = "N";

                var item = GameData.instance.getItem(present.itemid);
                if (item != null)
                {
                    string path = GameData.instance.GetIconPath(item);
                    yield return loader.Load(path);
                    weapon.mainTexture = AssetLoader.getResource<Texture2D>(path);
                }
                break;
            }
            case 3: // giftpack
            {
                var gift = GameData.instance.GetGift(present.itemid);
                if (gift != null)
                {
                    string path = GameData.GetGiftPath(gift.icon);
                    yield return loader.Load(path);
                    pack.mainTexture = AssetLoader.getResource<Texture2D>(path);
                    price.text = gift.price.ToString(CultureInfo.InvariantCulture);
                }
                break;
            }
        }
    }
}
