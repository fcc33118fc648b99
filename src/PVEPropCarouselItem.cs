/*
 * Drives one page of prop cells in the PVE room. Render fills the cells in order from the props of
 * a tab and clears the rest. A click on a cell toggles that prop as a buff through FightManager. A
 * prop the room already holds is removed. Any other prop must pass the balance check in CanBuy and
 * the team or personal count limits before AddBuff is sent. Each cell updates its own owned look
 * when FightManager reports the change, so this class never redraws cells after a click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;

public class PVEPropCarouselItem : MonoBehaviour
{
    public PVEPropCarouselItemCell[] cells;

    public void Awake()
    {
        // Every cell shares the one handler; the clicked GameObject tells OnPropClicked which
        // cell, and so which prop, was hit.
        foreach (var c in cells)
        {
            UIEventListener.Get(c.gameObject).onClick += OnPropClicked;
        }
    }

    void OnPropClicked(GameObject go)
    {
        var cell = go.GetComponent<PVEPropCarouselItemCell>();
        // Cleared cells have null Data, so clicks on empty slots do nothing.
        if (cell != null && cell.Data != null)
        {
            // Holding the buff already makes the click a toggle-off; removal goes through no
            // balance or count check.
            if (CurrentRoom.instance.ContainBuff(cell.Data.Id))
            {
                FightManager.RemoveBuff(cell.Data.Id);
            }
            else if (CanBuy(cell.Data))
            {
                // A non-zero isTeam marks a team prop: only one may be held, checked through
                // UserTeamBuff, and team props skip the personal count checks below.
                if (cell.Data.isTeam != 0)
                {
                    if (CurrentRoom.instance.UserTeamBuff() != null)
                    {
                        Callboard.Show(676); // 您已购买了团队药剂
                        return;
                    }
                }
                else
                {
                    var buffcount = CurrentRoom.instance.UserBuffCount;
                    // Personal props stop at four per room. A user with VipStatus below 1 is
                    // stopped at three, so with buffcount 3 only a VIP user can add the fourth.
                    if (buffcount >= 4)
                    {
                        Callboard.Show(705); // 每局最多购买4种道具
                        return;
                    }
                    else if (UserManager.VipStatus < 1 && buffcount == 3)
                    {
                        Callboard.Show(706); // 最后一种道具是Vip特权
                        return;
                    }
                }

                FightManager.AddBuff(cell.Data.Id);
            }
        }
    }

    /// <summary>
    /// Checks only the first non-zero price, in the order gem, bloodGem, gold. The balance must
    /// cover that price plus the amount already recorded for that currency in
    /// CurrentRoom.instance.Account. For example, GetGem 100 with account gems 80 and prop gem 30
    /// needs 110, so it fails and shows the notice. A prop with no price returns true.
    /// </summary>
    static bool CanBuy(InitialProp prop)
    {
        if (prop.gem > 0)
        {
            if (UserManager.GetGem() >= prop.gem + CurrentRoom.instance.Account.gems)
            {
                return true;
            }
            else
            {
                Callboard.Show(30); // 您的余额不足
                return false;
            }
        }
        else if (prop.bloodGem > 0)
        {
            if (UserManager.GetHornor() >= prop.bloodGem + CurrentRoom.instance.Account.honors)
            {
                return true;
            }
            else
            {
                Callboard.Show(29); // 您的余额不足
                return false;
            }
        }
        else if (prop.gold > 0)
        {
            if (UserManager.GetMoney() >= prop.gold + CurrentRoom.instance.Account.golds)
            {
                return true;
            }
            else
            {
                Callboard.Show(31); // 您的余额不足
                return false;
            }
        }

        return true;
    }

    public IEnumerator Render(int tab)
    {
        // 确保 cell 会填满
        int propIdx = 0;
        LinkedList<InitialProp> props = GameData.instance.GetInitProps(tab);
        if (props != null)
        {
            foreach (InitialProp prop in props)
            {
                cells[propIdx++].Render(prop);
            }
        }
        // Cells past the last prop are cleared, so props from a previously shown tab never stay
        // visible.
        while (propIdx < cells.Length)
        {
            cells[propIdx].Clear();
            propIdx++;
        }
        // All the work runs on the first step of the coroutine; nothing waits across frames.
        yield break;
    }
}
