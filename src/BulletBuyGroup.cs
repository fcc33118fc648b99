/*
 * Shows and sells one batch of an item at two prices, honor and gold, for a group count set from
 * outside. SetAmmo supplies the two shop entries, and setting CountGroup recomputes both price
 * labels, so SetAmmo must come first or the prices stay blank. Each buy button sends a purchase
 * request for CountGroup units of its own entry.
 */
using UnityEngine;

public class BulletBuyGroup : MonoBehaviour
{
    public UILabel priceHonor;
    public GameObject buyHonor;
    public UILabel priceGold;
    public GameObject buyGold;

    com.syvanex.data.Shop shopHonor, shopGold;
    /// <summary>
    /// Number of units bought per click; starts at 1 and is multiplied into each unit price.
    /// </summary>
    int countGroup = 1;

    public void Awake()
    {
        if (buyHonor != null)
            UIEventListener.Get(buyHonor).onClick += OnBuyHonor;
        if (buyGold != null)
            UIEventListener.Get(buyGold).onClick += OnBuyGold;
    }

    public void SetAmmo(com.syvanex.data.Shop honor, com.syvanex.data.Shop gold)
    {
        shopHonor = honor;
        shopGold = gold;
    }

    public int CountGroup
    {
        get { return countGroup; }
        set
        {
            countGroup = value;
            UpdatePrices();
        }
    }

    void UpdatePrices()
    {
        if (shopHonor != null && priceHonor != null)
        {
            int honor = countGroup * shopHonor.bloodGem;
            priceHonor.text = honor.ToString();
            // Red marks a price the player cannot afford: with bloodGem 30 and CountGroup 2 the
            // label reads 60 and turns red while honor is below 60.
            priceHonor.color = UserManager.GetHornor() < honor ? Color.red : Color.white;
        }
        if (shopGold != null && priceGold != null)
        {
            int gold = countGroup * shopGold.gold;
            priceGold.text = gold.ToString();
            priceGold.color = UserManager.GetMoney() < gold ? Color.red : Color.white;
        }
    }
    
    void OnBuyHonor(GameObject go)
    {
        if (shopHonor != null && UserManager.CanBuy(shopHonor, CountGroup))
            GsServer.Instance.Send(new com.syvanex.shop.CsBuy(shopHonor.id, CountGroup));
    }

    void OnBuyGold(GameObject go)
    {
        if (shopGold != null && UserManager.CanBuy(shopGold, CountGroup))
            GsServer.Instance.Send(new com.syvanex.shop.CsBuy(shopGold.id, CountGroup));
    }
}
