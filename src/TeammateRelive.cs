/*
 * Lets the player pay to revive a dead teammate. ReliveMoney prices a revive from the teammate's
 * relive state. TeammateRelive is activated through Startup and shows one currency with its price
 * and a countdown. On click it spends coins or gems, then sends a CsReliveOthers request to the
 * room server and hides. The free-relive and coin-change events recompute the price while the
 * button is enabled.
 */
using client;
using client.data;
using com.syvanex.gclient;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class ReliveMoney {
    public int gems;
    public int coins;

    /// <summary>
    /// Only a teammate with a relive state whose times is below 1 gets a price. Otherwise both
    /// amounts stay 0.
    /// </summary>
    public static ReliveMoney From(int roleid)
    {
        ReliveMoney money = new ReliveMoney();
        ReliveState state = DataPool.GetReliveState(roleid);
        if (state != null && state.times < 1)
        {
            money.gems = GameData.instance.ReliveCostGem(state.times);
            money.coins = GameData.instance.ReliveCostCoin(state.times);
        }
        return money;
    }
}

public class TeammateRelive : MonoBehaviour
{
    public UISprite icon;
    public UILabel price;
    public UILabel count;

    private PlayerData playerData;
    private ReliveState reliveState;
    private ReliveMoney reliveMoney = new ReliveMoney();

    /// <summary>
    /// Shows the button only for an unused relive and when not observing. Activation runs OnEnable,
    /// which prices it and starts the countdown.
    /// </summary>
    public void Startup(PlayerData data)
    {
        playerData = data;
        reliveState = DataPool.GetReliveState(playerData.roleid);

        gameObject.SetActive(reliveState != null && reliveState.times < 1 && !DataPool.IsObserver);
    }

    protected void Awake()
    {
        UIEventListener.Get(gameObject).onClick += OnClicked;
    }

    protected void OnEnable()
    {
        UpdateMoney();
        StartCoroutine(CountDown());

        ClientManager.FreeReliveChanged += OnFreeReliveChanged;
        ExpenseData.CoinChanged += OnCoinChanged;
    }

    /// <summary>
    /// Clears the target and the countdown text so a later click or event cannot act on the old
    /// teammate.
    /// </summary>
    protected void OnDisable()
    {
        playerData = null;
        reliveState = null;
        count.text = string.Empty;

        ClientManager.FreeReliveChanged -= OnFreeReliveChanged;
        ExpenseData.CoinChanged -= OnCoinChanged;
    }

    private void OnFreeReliveChanged(int roleid)
    {
        if (playerData != null && playerData.roleid == roleid)
        {
            UpdateMoney();

            reliveState = DataPool.GetReliveState(playerData.roleid);
            StartCoroutine(CountDown());
        }
    }

    /// <summary>
    /// Acts only on a dead teammate whose Remain is not negative. The coin price is tried first,
    /// then gems if all gems spent on revives plus this one fit the user's gems. Otherwise notice
    /// 30 is shown and nothing is sent.
    /// </summary>
    private void OnClicked(GameObject go)
    {
        if (playerData != null && !playerData.Alive && reliveState.Remain >= 0)
        {
            if (0 < reliveMoney.coins)
            {
                ExpenseData.CostCoin(playerData.roleid, reliveMoney.coins);
            }
            else if (0 < reliveMoney.gems && ExpenseData.ReliveGems + reliveMoney.gems <= UserManager.GetGem())
            {
                ExpenseData.CostGems(reliveMoney.gems);
            }
            else
            {
                Callboard.Show(30);
                return;
            }

            RoomServer.Instance.Send(new CsReliveOthers(playerData.roleid));
            gameObject.SetActive(false);
        }
    }

    private void OnCoinChanged(int roleid)
    {
        if (playerData != null && playerData.roleid != roleid)
            UpdateMoney();
    }

    /// <summary>
    /// Keeps only one currency. If coins already spent on revives plus this price fit within
    /// CoinAtStart, it charges coins and zeroes gems; otherwise gems. For example, CoinAtStart 100,
    /// spent 80 and a price of 30 gives 110, so gems are charged.
    /// </summary>
    private void UpdateMoney()
    {
        if (playerData != null)
            reliveMoney = ReliveMoney.From(playerData.roleid);

        if (reliveMoney.coins + ExpenseData.ReliveCoin <= ExpenseData.CoinAtStart)
        {
            reliveMoney.gems = 0;
            icon.spriteName = "Icon_RebirthCoin";
            price.text = reliveMoney.coins.ToString(CultureInfo.InvariantCulture);
        }
        else
        {
            reliveMoney.coins = 0;
            icon.spriteName = "Icon_Bluegem";
            price.text = reliveMoney.gems.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Reads Remain again each second, so the label follows the state, then clears when it reaches
    /// 0 or the state is dropped.
    /// </summary>
    private IEnumerator CountDown()
    {
        while (reliveState != null && reliveState.Remain > 0)
        {
            count.text = reliveState.Remain.ToString(CultureInfo.InvariantCulture);
            yield return new WaitForSeconds(1f);
        }
        count.text = string.Empty;
    }
}
