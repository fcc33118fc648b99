/*
 * Keeps the gifts waiting for the player in presents, keyed by present id: a full server list
 * replaces it, receive results remove entries, and auto-delivered gifts add them. PresentChanged
 * is raised with -1 after a full refresh and with a present id after a single change. HasPresent
 * gates sending a gift, and GoPresent is the confirm-box callback that opens DepotWindow on its
 * gift view.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.syvanex.shop;

public static class GiftManager
{
    public static event Action<int> PresentChanged;

    public static readonly Dictionary<int, PresentInfo> presents = new Dictionary<int, PresentInfo>();

    /// <summary>
    /// Checks run in order and the first failure shows its notice: no remaining gives, then the VIP
    /// check (skipped when limitVip is false), then a daily index of 5 or more.
    /// </summary>
    public static bool HasPresent( bool limitVip = true )
    {
        if (PresentRemains < 1)
        {
            Callboard.Show(472);  // 没有赠送次数
            return false;
        }

        if (limitVip && !RechargeData.CanPresent)
        {
            Callboard.Show(461, 5);   // vip5
            return false;
        }

        if (RechargeData.PresentIndex >= 5)
        {
            Callboard.Show(462, 5);   // 每日最多5本
            return false;
        }

        return true;
    }

    /// <summary>
    /// 0 until the first ScGiveTimesSync, so HasPresent fails before then.
    /// </summary>
    public static int PresentRemains
    {
        get;
        private set;
    }

    // 服务器发来所有礼物的信息
    public static void Response(ScPresentList presentList)
    {
        presents.Clear();   // 刷新后，以前的记录就没有了
        foreach (var present in presentList.presents)
        {
            // Dictionary.Add throws ArgumentException if the list repeats a present id.
            presents.Add(present.presentid, present);
        }

        if (presents.Count > 0)
        {
            // 有礼物可领取，要显示这个提示
            ConfirmBox confirm = (ConfirmBox)ModalMgr.Load("ConfirmBox", false);
            if (confirm == null)
            {
                // Returning here also skips PresentChanged, so listeners hear nothing of the
                // refresh when no box loads.
                return;
            }
            confirm.Show(TextPool.Get(485), TextPool.GetConcept(34), ConfirmBox.Type.YesNo);
            confirm.Done = GoPresent;
        }

        if (PresentChanged is Action<int>)
        {
            PresentChanged(-1);
        }
    }

    // 接收礼物的响应
    public static void Response(ScReceivePresent receive)
    {
        // Results 0 and 1 both remove a known present and raise PresentChanged with its id; other
        // results change nothing.
        switch (receive.result)
        {
            case 0:    // 接收礼物成功
                PresentInfo present;
                if (presents.TryGetValue(receive.presentid, out present))
                {
                    if (present.presenttype == 3)
                    {
                        // 只买一次的话才记录，首月2元购的记录，只是为了统计数据
                        ActivityManager.BuyGift(present.itemid);
                    }
                    presents.Remove(receive.presentid);

                    if (PresentChanged is Action<int>)
                    {
                        PresentChanged(receive.presentid);
                    }
                }
                break;
            case 1:     // 全部通过失败
                Callboard.Show(471);  // 领取礼物失败
                if (presents.TryGetValue(receive.presentid, out present))
                {
                    presents.Remove(receive.presentid);
                    if (PresentChanged is Action<int>)
                    {
                        PresentChanged(receive.presentid);
                    }
                }
                break;
        }
    }

    // 有礼物有自动领取的
    public static void Response( ScGetItemPresent getitem )
    {
        // Known ids are ignored. A new gift raises PresentChanged when it has subscribers; the
        // confirm box appears only when none are subscribed.
        if (presents.ContainsKey(getitem.present.presentid) == false)
        {
            presents.Add( getitem.present.presentid, getitem.present );

            if (PresentChanged is Action<int>)
            {
                PresentChanged( getitem.present.presentid );
            }
            else  // 读档界面不显示这个提示
            {
                ConfirmBox confirm = (ConfirmBox)ModalMgr.Load("ConfirmBox", false);
                if (confirm == null)
                {
                    return;
                }

                var info = TextPool.Get(484, getitem.present.givername);

                confirm.Show(info, TextPool.GetConcept(483), ConfirmBox.Type.YesNo);
                confirm.Done = GoPresent;
            }
        }
    }

    private static void GoPresent(ConfirmBox.Style style)
    {
        // Acts only on Yes, and only if DepotWindow is obtained; its flags are set before
        // LoadWindow.
        if (style == ConfirmBox.Style.Yes)
        {
            var window = (DepotWindow)WindowMgr.GetWindow("DepotWindow");
            if (window != null)
            {
                window.isShowGift = true;
                window.isPickingEquip = false;
                WindowMgr.LoadWindow("DepotWindow");
            }
        }
    }

    // 赠送礼物的响应
    public static void Response(ScGiveItem give)
    {
        switch (give.result)
        {
            case 0:    // 赠送礼物成功
                Callboard.Show(470);  // 赠送礼物成功
                break;
            case 1:    // 不是好友
                Callboard.Show(471);  // 领取礼物失败
                break;
            case 2:    // 次数已经使用完
                Callboard.Show(472);  // 没有赠送次数
                break;
        }
    }

    // 更新礼物相关信息
    public static void Response(ScGiveTimesSync give)
    {
        PresentRemains = give.times;
    }
}
