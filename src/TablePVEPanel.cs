/*
 * Table panel for PVE rooms. Render shows the side 1 players and renders the prop carousel once
 * per enabling. In game mode 12 it warns when the room has fewer players than its limit, hides
 * that warning while a dimmer shows and restores it afterwards. TryNotice, BuyPveReward and GoBuy
 * offer the PVE reward purchase through a confirm box and, once it is accepted, send the buy
 * message to the server.
 */
using UnityEngine;
using System.Linq;

public class TablePVEPanel : TablePanel
{
    public BattleSide team;
    public PVEPropCarousel carousel;
    /// <summary>
    /// Reset on disable, so the carousel renders once per enabling rather than on every Render
    /// call.
    /// </summary>
    private bool carouselRendered = false;
    /// <summary>
    /// Static and set only in TryNotice, so the unforced prompt appears once; force bypasses it.
    /// </summary>
    private static bool tryNoticed = false;

    public override void Render()
    {
        base.Render();

        var tb = CurrentRoom.instance.GetPlayers(1);
        // Copies the side 1 players into an array for BattleSide.Render; with no players the team
        // is not rendered.
        if (tb.Count > 0)
        {
            var players = new BattleSidePlayer[tb.Count];
            tb.CopyTo(players, 0);
            team.Render(players);
        }

        if (!carouselRendered)
        {
            carouselRendered = true;
            StartCoroutine(carousel.Render());
        }

        if (CurrentRoom.instance.gamemode == 12 && !UIDimmer.instance.isShowed)
        {
            ShopTip(tb.Count);
        }
    }

    protected void ShopTip(int playerCount)
    {
        // Shows the warning, with the room limit as its argument, while playerCount is below
        // playerLimits. For example, 2 players against a limit of 4 shows it; reaching the limit
        // hides it.
        if (playerCount < CurrentRoom.instance.playerLimits)
        {
            var text = TextPool.Get(30013, CurrentRoom.instance.playerLimits); // 回合结束时，房间人数不足{0}人，房间将被自动销毁
            UITips.ShowText(text, transform, 0, LLayout.Height * 0.25f, 20);
        }
        else
        {
            UITips.HideText();
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // This check reads the mode from client.DataPool, while Render and OnDimmerShow read
        // CurrentRoom.
        if (client.DataPool.GameMode == 12)
        {
            TryNotice(false);
        }

        BaseDimmer.dimmerShow += OnDimmerShow;
    }

    void OnDimmerShow(bool isShow)
    {
        if (CurrentRoom.instance.gamemode == 12)
        {
            if (isShow)
            {
                UITips.HideText();
            }
            else
            {
                var tb = CurrentRoom.instance.GetPlayers(1);
                ShopTip(tb.Count);
            }
        }
    }

    /// <summary>
    /// 一开始可以弹出是否购买奖励效果的提示框
    /// </summary>
    /// <param name="force">是否强制显示，比如玩家点了buff奖励菜单后，给予的提示</param>
    public static void TryNotice(bool force)
    {
        // The purchase is offered only while PveRewardTimes is below 1 and the prompt either has
        // not been shown or force is set. With no refresh times left, a notice replaces the
        // confirm box. With force and PveRewardTimes at 1 or more, notice 704 is shown instead.
        if (FightManager.PveRewardTimes < 1 && (!tryNoticed || force))
        {
            if (FightManager.PveRefreshTimes > 0)
            {
                tryNoticed = true;
                BuyPveReward();
            }
            else
            {
                Callboard.Show(800); // "您当前已无可购买的奖励翻倍效果，请开通包月/包周后继续购买使用"
            }
        }
        else if (force)
        {
            Callboard.Show(704);
        }
    }

    private static void BuyPveReward()
    {
        var modal = (ConfirmBox)ModalMgr.Load("ConfirmBox");
        if (modal != null)
        {
            // 是否花费{0}购买翻倍奖励效果?
            modal.Show(TextPool.Get(703, GameData.instance.PVEPriceAward.gem), null, 120, 121);
            modal.Done = GoBuy;
        }
    }

    private static void GoBuy(ConfirmBox.Style style)
    {
        // The buy message is sent only on Yes and when UserManager.CanBuy accepts the price; the
        // reply is not handled here.
        if (style == ConfirmBox.Style.Yes &&
            UserManager.CanBuy(GameData.instance.PVEPriceAward))
        {
            var msg = new com.syvanex.fight.CsBuyPveRewardTimes();
            GsServer.Instance.Send(msg);
        }
    }

    protected override void OnDisable()
    {
        // Resetting the flag lets the next Render draw the carousel again.
        carouselRendered = false;
        UITips.HideText();
        BaseDimmer.dimmerShow -= OnDimmerShow;
        base.OnDisable();
    }

    protected override void onRoomMessage(int roleid, string content)
    {
        team.onRoomMessage(roleid, content);
    }
}
