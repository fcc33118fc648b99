/*
 * Lets the player pick a quantity from 1 to 100 and buy it. It buys either a shop item priced from
 * game data or, when no shop item is set, 1000 gold per unit sent as a faction request. Show
 * stores the mode in a static field before loading, and OnEnable reads it to fill the texts and
 * choose the price source. OnDisable drops the shop item and unsubscribes from quantity changes.
 */
using UnityEngine;

public class PurchaseDialog : Dialog
{
    #region 声明类型
    public enum Type
    {
        Coin_Reborn,
        Coin_Donate
    }
    #endregion

    public UILabel title;
    public UILabel notes;
    public GameObject close;
    public SpliterBar numbers;
    public GameObject buy;
    public UISprite priceIcon;
    public UILabel priceLabel;
    public UILabel buyLabel;

    #region 其他方法
    private com.syvanex.data.Shop shopItem;
    private static Type type;
    /// <summary>
    /// The mode is static so that OnEnable can read it without an instance being passed in.
    /// </summary>
    public static void Show(Type t)
    {
        type = t;
        DialogMgr.Load("PurchaseDialog");        
    }
    #endregion

    #region 继承方法
    public override void Awake()
    {
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(buy).onClick += OnBuy;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Coin_Donate sets no shop item and relies on OnDisable having cleared it, which sends
        // both pricing and buying down the gold path.
        switch (type)
        {
            case Type.Coin_Reborn:
                title.text = TextPool.Get(727);
                notes.text = TextPool.Get(728);
                shopItem = GameData.instance.getShop(3001);
                numbers.Set(1, 1, 100, 1);
                // Called once directly because the Changed handler is attached only after the
                // switch.
                OnNumberChanged(1);
                buyLabel.text = TextPool.Get(30069);
                numbers.showUpper = true;
                break;
            case Type.Coin_Donate:
                title.text = TextPool.Get(808);
                notes.text = TextPool.Get(809);                
                numbers.Set(1, 1, 100, 1);
                OnNumberChanged(1);
                buyLabel.text = TextPool.Get(30070);
                numbers.showUpper = false;
                break;
            default:
                break;

        }        
        // Added on each enable and removed in OnDisable, so the handler is attached once while the
        // dialog is shown.
        numbers.Changed += OnNumberChanged;
    }
    public override void OnDisable()
    {
        base.OnDisable();
        numbers.Changed -= OnNumberChanged;
        shopItem = null;
    }
    #endregion

    #region 事件相应
    private void OnNumberChanged(int val)
    {
        
        if (shopItem != null)
        {
            GameData.SetIconPrice(priceIcon, priceLabel, shopItem, val);
        }
        else
        {
            // Example: a quantity of 3 shows 3000 with the gold icon.
            priceLabel.text = (val * 1000).ToString();
            priceIcon.spriteName = "Icon_gold";
        }
            
    }
    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }
    void OnBuy(GameObject go)
    {
        if (shopItem != null)
        {
            // If the purchase check fails, the dialog stays open.
            if (!UserManager.CanBuy(shopItem, numbers.Val))
                return;
            GsServer.Instance.Send(new com.syvanex.shop.CsBuy(shopItem.id, numbers.Val));
        }
        else
        {
            // Uses the same 1000-per-unit rate as the displayed price. With too little money, a
            // notice is shown and the dialog stays open.
            if (UserManager.GetMoney() < numbers.Val * 1000)
            {
                Callboard.Show(31);
                return;
            }
            GsServer.Instance.Send(new com.syvanex.society.CsBuyFactionAp(numbers.Val));
        }            
        DialogMgr.Hide(this);
    }
    #endregion
}
