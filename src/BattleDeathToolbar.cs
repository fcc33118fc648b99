/*
 * Toolbar whose back and forward handlers do nothing; its reborn handler looks up price 5 and
 * calls GameUIFacade.onRecover only if one unit can be bought and a callback is registered.
 */
using UnityEngine;
using client.data;
using com.syvanex.data;


public class BattleDeathToolbar : IToolbar
{
    public UILabel hp;
    public UILabel ac;
    public Countdown rebornTime;
    public FriendListItem playerInfo;
    public const int Reborn_Price_ID = 5;

    public void onBack() { }

    public void onForward() { }

    public void onReborn()
    {
        Price price = GameData.instance.getPrice(5);
        if (UserManager.CanBuy(price, 1u, true) && GameUIFacade.onRecover != null)
        {
            GameUIFacade.onRecover();
        }
    }
}
