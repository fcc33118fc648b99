/*
 * Renders one purchasable role in the store with its price, name and bust image, and opens the
 * role details on click. Buying hands the role to the confirm dialog through a static field, and
 * only when UserManager allows the purchase.
 */
using System.Collections;
using UnityEngine;

using com.syvanex.data;

public class StoreRoleListItem : BaseListItem<Role>
{
    public UILabel itemName;
    public UITexture itemIcon;
    public UILabel itemDecs;
    public UISprite currency;
    public UILabel price;
    public UIButton buy;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(gameObject).onClick += onClick;
        UIEventListener.Get(buy.gameObject).onClick += OnBuy;
    }

    private void onClick(GameObject go)
    {
        ItemDetailModal modal = (ItemDetailModal)ModalMgr.Load("PackItem");
        modal.ShowRole(data, string.Empty);
    }

    private void OnBuy(GameObject sender)
    {
        if (UserManager.CanBuy(data))
        {
            ConfirmBuyDialog.roleData = data;
            DialogMgr.Load("ConfirmBuy", false);
        }
    }

    override protected IEnumerator RenderTask()
    {
        // The price display is built from the role's three price fields.
        GameData.SetIconPrice(currency, price, data.gem, data.bloodGem, data.gold);

        itemName.text = GameData.RoleName(data, true);
        string path = CsRoleMgr.instance.GetBigBustPath(data);
        yield return WindowMgr.current.loader.Load(path, true);
        itemIcon.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }
}

/// <summary>
/// Role list component; all of its behaviour comes from ListComponent.
/// </summary>
public class StoreRoleListMgr : ListComponent<Role>
{
}
