/*
 * Death panel for PvE. On enable it sets the tip texts, works out the relive cost, subscribes to
 * coin changes and starts a countdown label that updates once a second. The cost is either coins
 * or gems: UpdateMoney zeroes the other field, and Reborn spends whichever is nonzero before
 * calling the recover callback. Clicking the rebirth object and BattleDeath.Reborn both reach the
 * same Reborn.
 */
using System.Collections;
using UnityEngine;
using client.data;
using System.Globalization;

public class PvEDeathPanel : MonoBehaviour
{
    public UILabel time;
    public UILabel tip;
    public GameObject rebirth;
    public UISprite priceIcon;
    public UILabel rebirthPrice;
    public UILabel rebirthNotice;
    /// <summary>
    /// Generation counter: each Countdown run increments it, so an older loop sees a mismatch and
    /// stops, leaving only the newest countdown writing the label.
    /// </summary>
    private int cdIndex = 0;

    ReliveMoney reliveMoney = new ReliveMoney();

    protected void Awake()
    {
        UIEventListener.Get(rebirth).onClick += OnReborn;
    }

    protected void OnEnable()
    {
        tip.text = TextPool.Get(673);
        rebirthNotice.text = TextPool.Get(674);
        UpdateMoney();
        client.data.ExpenseData.CoinChanged += OnCoinChanged;
        StartCoroutine(this.Countdown(Status.WaitRemainTime));
    }

    protected void OnDisable()
    {
        client.data.ExpenseData.CoinChanged -= OnCoinChanged;
    }

    private void OnCoinChanged(int roleid)
    {
        if (!UserManager.isOwner(roleid))
            UpdateMoney();
    }

    private void UpdateMoney()
    {
        reliveMoney = ReliveMoney.From(client.DataPool.HeroID);
        // Coins are used when this cost plus ExpenseData.ReliveCoin stays at or below
        // ExpenseData.CoinAtStart. For example, with cost 50 and start 100, ReliveCoin 30 gives
        // 80, so coins are used; ReliveCoin 60 gives 110, so gems are used.
        if (reliveMoney.coins + client.data.ExpenseData.ReliveCoin <= client.data.ExpenseData.CoinAtStart)
        {
            reliveMoney.gems = 0;
            priceIcon.spriteName = "Icon_RebirthCoin";
            rebirthPrice.text = reliveMoney.coins.ToString(CultureInfo.InvariantCulture);
        }
        else
        {
            reliveMoney.coins = 0;
            priceIcon.spriteName = "Icon_Bluegem";
            rebirthPrice.text = reliveMoney.gems.ToString(CultureInfo.InvariantCulture);
        }
    }

    private void OnReborn(GameObject go)
    {
        Reborn();
    }

    public void Reborn()
    {
        if (0 < reliveMoney.coins)
        {
            client.data.ExpenseData.CostCoin(UserManager.GetUserId(), reliveMoney.coins);
        }
        else if (0 < reliveMoney.gems && reliveMoney.gems + client.data.ExpenseData.ReliveGems <= UserManager.GetGem())
        {
            client.data.ExpenseData.CostGems(reliveMoney.gems);
        }
        else
        {
            Callboard.Show(30);
            return;
        }
        GameUIFacade.onRecover();
        TalkingDataGA.OnEvent("relive", "true");
    }

    public void View(bool forward) { }

    private IEnumerator Countdown(int cd)
    {
        float endTime = Time.time + cd;
        int tmpIndex = ++cdIndex;
        while (tmpIndex == cdIndex && cd > 0)
        {
            time.text = TextPool.Get(672, cd);
            yield return new WaitForSeconds(1);
            // Remaining seconds are recomputed from a fixed end time instead of being decremented,
            // so late frames don't make the count drift; the loop stops once it reaches 0.
            cd = Mathf.FloorToInt(endTime - Time.time);
        }
    }
}
