/*
 * Holds the recharge and honor exchange price tables, the shop discount table and first-recharge
 * state, and starts purchases through the third-party payment delegate. The static constructor
 * fills both price tables from config; server lists and updates later overwrite the gem table.
 * Discount messages keep saleitems in step, and GetSaleRate, IsSale and SortItems read it.
 * Recharge sends a cash request, and order info, as a typed message or a raw Octets buffer,
 * reaches TriggerBuy. TriggerBuy picks a price and hands it to ThirdPartyDelegate, and
 * ScAddCashRes reports the completed charge.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

using com.syvanex.io;
using com.syvanex.shop;
using com.syvanex.data;

public static class RechargeManager {

    public static event Action FirstRechargeChanged;
    /// <summary>
    /// A plain public delegate field rather than an event, so outside code can assign or invoke it
    /// directly. It is raised after the gem table changes.
    /// </summary>
    public static Action rechargeInfoChanged;

    public static event Action SaleNoticed;
    public static event Action<int> SaleChanged;

    public static RechargeInfo[] rechargeGems;
    public static RechargeInfo[] rechargeHonor;

    /// <summary>
    /// Keyed by shop item id, with one discount entry per item.
    /// </summary>
    private static readonly Dictionary<int, ShopDiscountInfo> saleitems = new Dictionary<int, ShopDiscountInfo>();
    
    static RechargeManager() {
        IList<RechargeGem> _gems = Config.getCfgData<RechargeGemMgr>().RechargeGem;
        // The first seven config entries fill a fixed seven-slot table, and ScCashList later
        // writes into the same slots.
        rechargeGems = new RechargeInfo[7];
        for (int index = 0; index < 7; ++index) {
            RechargeGem sourceData = _gems[index];
            rechargeGems[index] = new RechargeInfo {
                destGift = sourceData.giftGem,
                destValue = sourceData.gem,
                hot = sourceData.hot,
                payValue = sourceData.rmb,
                id = sourceData.id,
                isDouble = sourceData.isDouble 
            };
        }

        IList<RechargeHonor> _honors = Config.getCfgData<RechargeHonorMgr>().RechargeHonor;
        // The honor table is sized to the full config list.
        rechargeHonor = new RechargeInfo[_honors.Count];
        for (int index = 0; index < _honors.Count; ++index) {
            RechargeHonor sourceData = _honors[index];
            rechargeHonor[index] = new RechargeInfo {
                destGift = sourceData.giftHonor,
                destValue = sourceData.honor,
                hot = sourceData.hot,
                payValue = sourceData.gem,
                id = sourceData.id
            };
        }
    }

    public static void Initialize() {
        RechargeData.firstRecharge = 0;
        RechargeData.recharged.Clear();
        
        RechargeData.accumulateValue = 0;

        RechargeData.vipLevelCurrent = -1;
        RechargeData.vipLevelPrevious = -1;

        // GetFinalSaleRate applies its cap only when DiscountStatus is 1, so 2 leaves the cap off.
        RechargeData.DiscountStatus = 2;
    }

    /// <summary>
    /// The discount is read as a percentage, so 80 gives 0.8. Items with no entry, or when
    /// VipStatus is below needvip, get 1, meaning full price.
    /// </summary>
    public static float GetSaleRate(int itemid) {
        ShopDiscountInfo info;
        if (saleitems.TryGetValue(itemid, out info)) {
            if (UserManager.VipStatus >= info.needvip) {
                return info.discount * 0.01f;
            }
        }
        return 1f;
    }

    public static float GetFinalSaleRate(Shop shop) {
        float discount = GetSaleRate(shop.id);
        // When the shop entry has discount 1 and DiscountStatus is 1, the rate is capped at 0.5:
        // 0.8 becomes 0.5, while 0.3 stays 0.3.
        if (shop.discount == 1 && RechargeData.DiscountStatus == 1) {
            return discount > 0.5f ? 0.5f : discount;
        }
        return discount;
    }

    public static bool containsSaleItems() {
        return saleitems.Count > 0;
    }

    /// <summary>
    /// Only group 8 with a non-empty list is reordered; anything else returns the same list object.
    /// Sale items under 100 with a gem price go first, looked up in GameData whether or not they
    /// are in shops. The remaining shops follow in their order. Find uses default equality, so an
    /// already added shop is not repeated.
    /// </summary>
    public static LinkedList<Shop> SortItems(LinkedList<Shop> shops, int group) {
        if (group != 8 || shops.Count == 0) {
            return shops;
        }

        LinkedList<Shop> result = new LinkedList<Shop>();
        foreach (var item in saleitems) {
            if (item.Value.discount >= 100) {
                continue;
            }
            Shop shop = GameData.instance.getShop(item.Key);
            if (shop != null) {
                if (shop.gem > 0) {
                    result.AddLast(shop);
                }
            }
        }

        foreach (var shop in shops) {
            if (result.Find(shop) == null) {
                result.AddLast(shop);
            }
        }
        return result;
    }

    /// <summary>
    /// Any rate below 1 counts as a sale, so an item whose VIP requirement is unmet is not on sale
    /// for this user.
    /// </summary>
    public static bool IsSale(int itemid) {
        return GetSaleRate(itemid) < 1f;
    }

    public static bool HasFirstRecharge {
        get { return RechargeData.firstRecharge != 0; }
    }

    public static bool CanPlayRoulette {
        get { return RechargeData.accumulateValue > 0; }
    }

    /// <summary>
    /// Returns true only after a first recharge, for an index inside the table, when the entry
    /// allows doubling and its id is not yet in the recharged list.
    /// </summary>
    public static bool IsDouble(int index) {
        if (HasFirstRecharge && index >= 0 && index < rechargeGems.Length) {
            RechargeInfo info = rechargeGems[index];
            return info.isDouble > 0 && RechargeData.recharged.IndexOf(info.id) == -1;
        }
        return false;
    }

    #region Responses
    public static void Response(ScFirstAddCashSync firstAddCash) {
        RechargeData.firstRecharge = firstAddCash.status;
        RechargeData.recharged.Clear();
        // The used list replaces recharged, which IsDouble checks.
        RechargeData.recharged.AddRange(firstAddCash.used);

        if (FirstRechargeChanged != null) {
            FirstRechargeChanged();
        }
    }

    public static void Response(ScAddCashRes cashRes) {
        // With cashitemid 0, a charge request is reported first, using result / 100 as the amount
        // (600 gives 6.0) and result as the raw value. Success is reported after that.
        if (cashRes.cashitemid == 0) {
            TDGAVirtualCurrency.OnChargeRequest(cashRes.orderid, "Ext", cashRes.result / 100f, "rmb", cashRes.result, "defaultPay");
        }

        TDGAVirtualCurrency.OnChargeSuccess(cashRes.orderid);
        Callboard.Show(153);
        IDK.onCharge(UserManager.GetUserId(), UserManager.GetRank(), cashRes.result);

        ThirdPartyDelegate.Instance.OnChargeComplete(cashRes.result, cashRes.orderid);
    }

    /// <summary>
    /// Server entries overwrite the table slot by slot from index 0. Entries beyond its length are
    /// ignored, and if fewer arrive, the later slots keep their old values.
    /// </summary>
    public static void Response(ScCashList cashList) {
        int index = 0;
        foreach (var citem in cashList.cashs) {
            rechargeGems[index++] = new RechargeInfo {
                destGift = citem.giftgold,
                destValue = citem.gold,
                hot = citem.hot,
                payValue = citem.needrmb,
                id = citem.itemid,
                isDouble = citem.firstdouble
            };

            if(index >= rechargeGems.Length) {
                break;
            }
        }

        if(rechargeInfoChanged != null) {
            rechargeInfoChanged();
        }
    }

    public static void Response(ScCashListUpdate cashUpdate) {
        if(rechargeGems != null) {
            CashItem cashitem = cashUpdate.cashitem;
            // Replaces every slot whose id matches the updated item, then notifies listeners.
            for(int i=0; i<rechargeGems.Length; i++) {
                if(rechargeGems[i].id == cashitem.itemid) {
                    rechargeGems[i] = new RechargeInfo {
                        destGift = cashitem.giftgold,
                        destValue = cashitem.gold,
                        hot = cashitem.hot,
                        payValue = cashitem.needrmb,
                        id = cashitem.itemid,
                        isDouble = cashitem.firstdouble                        
                    };
                }
            }
            if(rechargeInfoChanged != null) {
                rechargeInfoChanged();
            }
        }
    }

    public static void Response(ScShopDiscountInfo info) {
        // The full list replaces the table. Because it uses Add, a shopitemid repeated within one
        // message throws.
        saleitems.Clear();

        foreach (var item in info.items) {
            saleitems.Add(item.shopitemid, item);
        }

        if (SaleNoticed != null) {
            SaleNoticed();
        }
    }

    public static void Response(ScShopDiscountAdd add) {
        // Indexer assignment adds or overwrites, so a repeated add just updates the entry.
        saleitems[add.iteminfo.shopitemid] = add.iteminfo;
        if (SaleChanged != null) {
            SaleChanged(add.iteminfo.shopitemid);
        }
    }

    public static void Response(ScShopDiscountRemove remove) {
        if (saleitems.ContainsKey(remove.shopitemid)) {
            saleitems.Remove(remove.shopitemid);
        }

        // SaleChanged fires even when the id was not in the table.
        if (SaleChanged != null) {
            SaleChanged(remove.shopitemid);
        }
    }

    public static void Response(Octets cashInfo) {
        // Fields are read in sender order: item id, order id, IAP order id, then a third-party
        // order id present only when bytes remain. The delegate is cast to AndroidDelegate to
        // store the order ids before the purchase starts.
        OctetsStream buffer = new OctetsStream(cashInfo);
        int itemId = buffer.unmarshal_int();
        string orderId = buffer.unmarshal_String(Encoding.UTF8);
        string iapOrderId = buffer.unmarshal_String(Encoding.UTF8);

        if (!buffer.eos()) {
            string thirdpartyOrder = buffer.unmarshal_String(Encoding.UTF8);
            ((AndroidDelegate)ThirdPartyDelegate.Instance).SetOrderInfo(iapOrderId, thirdpartyOrder);
        } else {
            ((AndroidDelegate)ThirdPartyDelegate.Instance).SetOrderInfo(iapOrderId);            
        }
       

        Debug.Log("itemID=" + itemId);

        TriggerBuy(itemId, orderId); 
    }

    public static void Response(ScAddCashOrderInfo addCashInfo) {
        Debug.Log("itemID=" + addCashInfo.cashitemid);

        // The order id is the reply's order id followed by the server id padded to four digits:
        // 123 with server 7 gives "1230007".
        string orderId = string.Format("{0}{1:D4}", addCashInfo.orderid, GsServer.Instance.serverId);
        TriggerBuy(addCashInfo.cashitemid, orderId);
    }
   
    /// <summary>
    /// -1 buys card 1, and -2 or -3 buys card 2 or 3 (the negated id), each at the card price.
    /// Other ids are matched against rechargeGems by id and use its payValue; an unknown id returns
    /// without starting a purchase.
    /// </summary>
    public static void TriggerBuy(int cashitemid, string orderId) {
        if (cashitemid == -1) {
            Card monthCard = GameData.instance.GetCard(1);

            ThirdPartyDelegate.Instance.TriggerBuy("月卡", monthCard.price, orderId, GsServer.Instance.serverId);
        } else if (cashitemid == -2 || cashitemid == -3) {
            Card weekCard = GameData.instance.GetCard(-cashitemid);

            ThirdPartyDelegate.Instance.TriggerBuy("周卡", weekCard.price, orderId, GsServer.Instance.serverId);
        } else {
            int rechargeIndex = -1;
            for (int index = 0; index < rechargeGems.Length; ++index) {
                if (rechargeGems[index].id == cashitemid) {
                    rechargeIndex = index;
                    break;
                }
            }
            if (rechargeIndex == -1) {
                return;
            }
            RechargeInfo rechargeInfo = rechargeGems[rechargeIndex];
            ThirdPartyDelegate.Instance.TriggerBuy("钻石", rechargeInfo.payValue, orderId, GsServer.Instance.serverId);
        }
    }

    #endregion

    #region Actions
    /// <summary>
    /// Sends the cash request using the entry's id, not the table index.
    /// </summary>
    public static void Recharge(int index) {
        int itemId = rechargeGems[index].id;
        GsServer.Instance.Send(new CsAddCashReq(itemId));
    }
    #endregion

    #region Honor
    public static void Response(ScRechargeHonor res) {
        Callboard.Show(156);
    }
    /// <summary>
    /// Checks the gem cost locally against UserManager.GetGem and shows message 155 instead of
    /// sending when the player is short.
    /// </summary>
    public static void ExchangeHonor(int index) {
        RechargeInfo info = rechargeHonor[index];
        if (info.payValue > UserManager.GetGem()) {
            Callboard.Show(155);
            return;
        }

        int itemid = info.id;
        GsServer.Instance.Send(new CsRechargeHonor(itemid));
    }
    #endregion

    public static void ShowRechargeWindow(bool needFirstRecharge) {
        GoRecharge goRecharge = (GoRecharge)DialogMgr.Load("GoRecharge", false);
        if (goRecharge != null) {
            // Text 187 is shown when a first recharge is needed, and 212 otherwise.
            goRecharge.content.text = (needFirstRecharge ? TextPool.Get(187) : TextPool.Get(212));
        }
    }

    public static void GoRecharge(bool tip = false) {
        // With tip set and no first recharge yet, the first-recharge dialog opens instead of the
        // window.
        if (tip && !HasFirstRecharge) {
            DialogMgr.Load("FirstRechargeInfo", false);
            return;
        }
        RechargeWindow window = (RechargeWindow)WindowMgr.GetWindow("RechargeWindow");
        window.tab = RechargeWindow.Tab.Recharge;
        WindowMgr.Show(window);
    }

    public static void ShowRecharge(RechargeWindow.Tab tab) {
        ConfirmBox confirmBox = (ConfirmBox)ModalMgr.Load("ConfirmBox", false);
        if (confirmBox != null) {
            bool bGem = (tab == RechargeWindow.Tab.Recharge);
            confirmBox.Show(TextPool.Get(bGem ? 636 : 637), null, ConfirmBox.Type.YesNo);
            // Done is set to the gem handler, then replaced for any tab other than Recharge, so
            // only one handler stays attached.
            confirmBox.Done = GoGemRecharge;
            if (!bGem) {
                confirmBox.Done = GoExchangeHonor;
            }
        }
    }

    /// <summary>
    /// On Yes, the gacha is completed and the current dialog closed, then the recharge window opens
    /// on the Recharge tab; other answers do nothing.
    /// </summary>
    private static void GoGemRecharge(ConfirmBox.Style style) {
        if (style == ConfirmBox.Style.Yes) {
            ActivityManager.CompleteGacha();
            DialogMgr.HideAndClear(DialogMgr.currentDialog);
            RechargeWindow window = (RechargeWindow)WindowMgr.GetWindow("RechargeWindow");
            window.tab = RechargeWindow.Tab.Recharge;
            WindowMgr.Show(window);
        }
    }

    /// <summary>
    /// Same steps as GoGemRecharge, but opens the ExchangeHonor tab.
    /// </summary>
    private static void GoExchangeHonor(ConfirmBox.Style style) {
        if (style == ConfirmBox.Style.Yes) {
            ActivityManager.CompleteGacha();
            DialogMgr.HideAndClear(DialogMgr.currentDialog);
            RechargeWindow window = (RechargeWindow)WindowMgr.GetWindow("RechargeWindow");
            window.tab = RechargeWindow.Tab.ExchangeHonor;
            WindowMgr.Show(window);
        }
    }
}
