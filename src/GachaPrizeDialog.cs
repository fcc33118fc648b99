/*
 * Shows the results of a gacha draw from the static lists itemids and itemstates, revealing one
 * result card at a time. OnShowDialog resets the reveal and starts AnimationTask, which optionally
 * shows a points banner and then renders either the single large card or the first group card.
 * Each card's Complete callback goes to OnItemComplete, which may open a GachaSuspend popup whose
 * Complete calls ShowConfirm to advance gachaIndex and render the next card. After the last card,
 * UpdateAgain fills in the repeat-draw price, and DelayComfirm shows the buttons and passes this
 * draw's fusable pieces to Strengthener.TryFusion. The againing flag blocks confirm and further
 * repeat clicks while a repeat draw is pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.syvanex.data;
using UnityEngine;

public class GachaPrizeDialog : Dialog
{
    #region Constants

    /// <summary>
    /// Duration of the scale-in tween on the confirm and again buttons in DelayComfirm.
    /// </summary>
    private const float TimeScale = 0.4f;

    #endregion

    #region Fields

    public GameObject confirm;

    public GachaItem itemOnly;
    public GameObject itemPanel;
    /// <summary>
    /// Slots for multi-result draws; ShowConfirm stops revealing when gachaIndex reaches this
    /// length, even if itemids holds more entries.
    /// </summary>
    public GachaItem[] itemGroup;

    public EffectCharger effectOnly;
    public EffectCharger effectGroup;

    public GameObject again;
    public UILabel againLabel;
    public UISprite againCurrency;
    public UILabel againPrize;

    public GameObject discount;

    public GachaSuspend suspend;
    public GameObject suspendNoRemind;
    public GachaSuspend suspendRole;

    public GameObject gainPointObj;
    public UILabel gainPointLbl;

    private Transform share;

    /// <summary>
    /// The six prices are read once in Awake; UpdateAgain displays and OnAgain checks the single
    /// price when itemids has one entry and the ten-draw price otherwise.
    /// </summary>
    private Price priceCommon;//普通道具
    private Price priceAdvance;//豪华道具
    private Price priceCommon10;//普通道具
    private Price priceAdvance10;//豪华道具
    private Price priceBig1;//典藏道具
    private Price priceBig10;//典藏道具

    private Color oldColor;
    private EffectCharger effectCharger;
    /// <summary>
    /// Set when OnAgain sends a repeat draw; while true, OnConfirm and more repeat requests are
    /// ignored. OnEnable and OnDisable clear it.
    /// </summary>
    private bool againing;
    /// <summary>
    /// Index into itemids, itemstates and itemGroup of the card being revealed; ShowConfirm
    /// advances it.
    /// </summary>
    private int gachaIndex = 0;
    /// <summary>
    /// When false, OnItemComplete skips the detail popups and goes straight to the next card.
    /// OnShowDialog and OnDisable set it back to true.
    /// </summary>
    private bool suspendRemind = true;
    /// <summary>
    /// Base offset added to a card's position to place the popup over that card.
    /// </summary>
    private readonly Vector3 localPosition = new Vector3(0.0f, -50.0f, 0.0f);
    /// <summary>
    /// Shared by all instances; whether its count is 1 picks the single or group layout and the
    /// single or ten-draw price.
    /// </summary>
    public static IList<int> itemids = new List<int>();
    /// <summary>
    /// Matched to itemids by index; for a part item, value 1 or 2 picks the hint text, and any
    /// other value leaves the hint empty.
    /// </summary>
    public static IList<int> itemstates = new List<int>();
    /// <summary>
    /// Distinct item ids from this draw that have fusion data, handed to Strengthener.TryFusion.
    /// </summary>
    private readonly LinkedList<int> pieceIds = new LinkedList<int>();

    #endregion

    #region Unity interfaces

    public override void Awake()
    {
        InitLoader();

        // Processing events
        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(again).onClick += OnAgain;
        UIEventListener.Get(suspendNoRemind).onClick += OnNoRemind;

        //进来 读本地
        //进来读本地数据
        priceCommon = GameData.instance.GachaPriceCommon;
        priceAdvance = GameData.instance.GachaPriceAdvance;
        priceCommon10 = GameData.instance.GachaPriceCommon10;
        priceAdvance10 = GameData.instance.GachaPriceAdvance10;
        priceBig1 = GameData.instance.GachaPriceBig1;
        priceBig10 = GameData.instance.GachaPriceBig10;

        effectCharger = gameObject.GetComponent<EffectCharger>();
        effectGroup.offset = Vector3.zero;

        // Default settings
        suspend.gameObject.SetActive(false);
        suspendRole.gameObject.SetActive(false);
        suspendNoRemind.SetActive(false);
        gainPointObj.SetActive(false);
        effectOnly.normlized = true;
        // Falls back to a child named "Tag" under the again button; discount can still end up
        // null, so every later use checks it.
        if (discount == null)
        {
            Transform tag = again.transform.FindChild("Tag");
            if (tag != null)
            {
                discount = tag.gameObject;
            }
        }

        share = transform.Find("Share");
        if (share != null)
        {
            GameObject shareObj = share.gameObject;

            // The share button stays hidden when sharing is unavailable. ClearProps also hides
            // it, and DelayComfirm shows it only when sharing is available.
            if (!ThirdPartyDelegate.Instance.enableShare())
            {
                shareObj.SetActive(false);
            }
            else
            {
                UIEventListener.Get(shareObj).onClick += OnShare;
            }
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();

        againing = false;

        pieceIds.Clear();

        UISprite bg = UIDimmer.instance.background.GetComponent<UISprite>();
        oldColor = bg.color;
        // Tints the shared dimmer background; the colour is saved first so OnDisable can restore
        // it.
        bg.color = new Color(1.0f, 1.0f, 1.0f, 0.859375f);

        ClearProps();

        // The handler is only attached while the dialog is enabled; OnDisable removes it, so a
        // hidden dialog does not open fusion dialogs.
        Strengthener.GunFusion += OnGunFusion;
    }

    public override void OnDisable()
    {
        // There no need to kill effect, since they will be destroyed
        effectOnly.Detach();
        effectGroup.Detach();

        // The only effect
        EffectCharger.Changed(effectCharger, false);

        base.OnDisable();

        UISprite bg = UIDimmer.instance.background.GetComponent<UISprite>();
        bg.color = oldColor;

        suspendRemind = true;
        againing = false;

        pieceIds.Clear();

        Strengthener.GunFusion -= OnGunFusion;
    }

    #endregion

    #region Events

    /// <summary>
    /// Restarts the reveal from the first result. itemids needs at least one entry, because
    /// AnimationTask reads itemids[0].
    /// </summary>
    public void OnShowDialog()
    {
        // Initializing show range
        gachaIndex = 0;
        suspendRemind = true;

        ClearProps();

        StartCoroutine(AnimationTask());
    }

    #endregion

    #region Functions

    /// <summary>
    /// Hides the buttons, share and every card while leaving the group panel active, so nothing
    /// from a previous draw shows before the animation runs.
    /// </summary>
    private void ClearProps()
    {
        confirm.SetActive(false);
        again.SetActive(false);
        itemOnly.gameObject.SetActive(false);
        itemPanel.SetActive(true);
        gainPointObj.SetActive(false);
        if (share != null)
        {
            share.gameObject.SetActive(false);
        }

        for (int idx = 0; idx < itemGroup.Length; ++idx)
        {
            itemGroup[idx].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Waits one second, plus half a second when the points banner appears, then reveals only the
    /// first card; the other cards follow through the Complete chain.
    /// </summary>
    IEnumerator AnimationTask()
    {
        EffectCharger.Changed(effectCharger, true);
        AudioTools.PlayAudio(57, false, false);

        yield return new WaitForSeconds(1.0f);

        // 紫装开始才开放gacha积分
        if (UserManager.isGreenEquipCleared)
        {
            // The point award is looked up by the current draw type and the number of results.
            GachaRP rp = GameData.instance.GetGachaRP(ActivityManager.GachaTypeing, itemids.Count);
            gainPointLbl.text = TextPool.Get(635, rp.rPoint);
            gainPointObj.SetActive(true);
            gainPointObj.transform.localScale = Vector3.zero;
            TweenScale.Begin(gainPointObj, 0.25f, Vector3.zero, Vector3.one);
            yield return new WaitForSeconds(0.5f);
        }

        // Updating range of items
        if (itemids.Count == 1)
        {
            effectOnly.Attach();
            itemPanel.SetActive(false);
            if (discount != null)
            {
                discount.gameObject.SetActive(false);
            }
            itemOnly.gameObject.SetActive(true);
            itemOnly.Render(itemids[0], 0.0f);
            itemOnly.Complete = OnItemComplete;
        }
        else
        {
            itemPanel.SetActive(true);
            itemOnly.gameObject.SetActive(false);
            if (discount != null)
            {
                discount.gameObject.SetActive(true);
            }
            for (int idx = 0; idx < itemGroup.Length; ++idx)
            {
                itemGroup[idx].gameObject.SetActive(false);
            }

            // Start the animation
            itemGroup[0].gameObject.SetActive(true);
            itemGroup[0].Render(itemids[0], 0.0f);
            itemGroup[0].Complete = OnItemComplete;
        }
    }

    /// <summary>
    /// Runs when a card finishes animating. An item with research part data gets the item popup,
    /// and otherwise a type 3 result with a known role gets the role popup. A popup calls
    /// ShowConfirm when it closes; with no popup, ShowConfirm runs here.
    /// </summary>
    private void OnItemComplete(GachaItem gachaitem, GemGacha gacha)
    {
        if (suspendRemind && gacha != null)
        {
            //这里根据两个状态在判断,해금和양산
            Item itemInfo = GameData.instance.getItem(gacha.itemId);
            if (itemInfo != null)
            {
                Part part = ResearchData.GetPart(itemInfo.id);
                if (part != null)
                {
                    string tips = String.Empty;

                    // itemstates may be shorter than itemids; tips then stays empty and
                    // GachaSuspend.Render skips the description step.
                    if (gachaIndex >= 0 && gachaIndex < itemstates.Count)
                    {
                        switch (itemstates[gachaIndex])
                        {
                            case 1://도면 늘어난 강화
                                tips = TextPool.Get(633, itemInfo.star, itemInfo.name);
                                break;

                            case 2://설계도 개방
                                tips = TextPool.Get(632, itemInfo.star, itemInfo.name, part.outPutParts);
                                break;
                        }
                    }

                    suspend.gameObject.SetActive(true);
                    suspend.Complete = ShowConfirm;
                    // For example, a card at (100, 20, 0) puts the popup at (100, -30, 0); Render
                    // then tweens it to the centre.
                    StartCoroutine(suspend.Render(localPosition + gachaitem.cachTrans.localPosition, gacha.itemId, tips));
                    return;
                }
            }

            // Also reached when the item is not found or has no part data.
            if (gacha.type == 3)
            {
                Role role = CsRoleMgr.instance.GetRoleById(gacha.roleId);
                if (role != null)
                {
                    suspendRole.gameObject.SetActive(true);
                    suspendRole.Complete = ShowConfirm;
                    StartCoroutine(suspendRole.RenderRole(localPosition + gachaitem.cachTrans.localPosition, role));
                    return;
                }
            }
        }

        ShowConfirm();
    }

    /// <summary>
    /// With ten results and ten slots, calls one to nine render cards 1 to 9 and the tenth call
    /// ends the reveal; with one result, the first call ends it at once.
    /// </summary>
    private void ShowConfirm()
    {
        gachaIndex += 1;

        if (gachaIndex < itemids.Count && gachaIndex < itemGroup.Length)
        {
            itemGroup[gachaIndex].gameObject.SetActive(true);
            itemGroup[gachaIndex].Render(itemids[gachaIndex], 0.0f);
            itemGroup[gachaIndex].Complete = OnItemComplete;
        }
        else
        {
            UpdateAgain();
            StartCoroutine(DelayComfirm(0.15f));
        }
    }

    private IEnumerator DelayComfirm(float delay)
    {
        yield return new WaitForSeconds(delay);
        confirm.SetActive(true);
        again.SetActive(true);
        if (share != null)
        {
            // Share visibility is checked again each time, in line with Awake.
            share.gameObject.SetActive(ThirdPartyDelegate.Instance.enableShare());
        }
        TweenScale.Begin(confirm, TimeScale, Vector3.one * 2.0f, Vector3.one);
        TweenScale.Begin(again, TimeScale, Vector3.one * 2.0f, Vector3.one);

        pieceIds.Clear();

        // The Find check keeps duplicates out, so an item drawn twice is passed to TryFusion only
        // once.
        foreach (int id in itemids)
        {
            GemGacha gacha = GameData.instance.GetGacha(id);
            if (null != gacha && gacha.itemId != 0 && pieceIds.Find(gacha.itemId) == null)
            {
                if (GameData.instance.GetFusion(gacha.itemId) != null)
                {
                    pieceIds.AddLast(gacha.itemId);
                }
            }
        }

        Strengthener.TryFusion(pieceIds);
    }

    /// <summary>
    /// Hides the dialog before CompleteGacha runs; nothing happens while a repeat draw is pending.
    /// </summary>
    private void OnConfirm(GameObject go)
    {
        if (againing)
        {
            return;
        }

        DialogMgr.Hide(this, false);
        ActivityManager.CompleteGacha();

        UserManager.CheckTriggerEquip();
    }

    /// <summary>
    /// Does nothing until UserManager.isGreenEquipCleared. A count other than 1 or 10 fails both
    /// price checks and opens the recharge window.
    /// </summary>
    private void OnAgain(GameObject go)
    {
        if (!UserManager.isGreenEquipCleared)
        {
            return;
        }

        int tenCount = itemids.Count;

        switch (ActivityManager.GachaTypeing)
        {
            case GachaType.Low:
                //检测荣誉点是否充足
                if ((tenCount == 1 && UserManager.CanBuy(priceCommon, 1u, true))
                    || (tenCount == 10 && UserManager.CanBuy(priceCommon10, 1u, true)))
                {
                    // againing is only checked after the price check, so an unaffordable tap still
                    // opens the recharge window.
                    if (againing)//锁死ぬ,防止恶意点
                    {
                        return;
                    }
                    againing = true;

                    ActivityManager.HonorGacha(tenCount, true);
                }
                else
                {
                    RechargeManager.ShowRecharge(RechargeWindow.Tab.ExchangeHonor);
                }
                break;
            case GachaType.Mid:
                //检测华璀点是否充足
                if ((tenCount == 1 && UserManager.CanBuy(priceAdvance, 1u, true))
                    || (tenCount == 10 && UserManager.CanBuy(priceAdvance10, 1u, true)))
                {
                    if (againing)//锁死ぬ,防止恶意点
                    {
                        return;
                    }
                    againing = true;

                    ActivityManager.GemGacha(tenCount, true);
                }
                else
                {
                    RechargeManager.ShowRecharge(RechargeWindow.Tab.Recharge);
                }
                break;
            case GachaType.High:
                //检测钻石是否充足
                if ((tenCount == 1 && UserManager.CanBuy(priceBig1, 1u, true))
                    || (tenCount == 10 && UserManager.CanBuy(priceBig10, 1u, true)))
                {
                    if (againing)//锁死ぬ,防止恶意点
                    {
                        return;
                    }
                    againing = true;

                    ActivityManager.BigGacha(tenCount, true);
                }
                else
                {
                    RechargeManager.ShowRecharge(RechargeWindow.Tab.Recharge);
                }
                break;
        }
    }

    /// <summary>
    /// Turns off popups for the rest of this reveal and closes any open popup; Finished runs that
    /// popup's Complete, so the reveal goes on through ShowConfirm.
    /// </summary>
    private void OnNoRemind(GameObject go)
    {
        suspendRemind = false;
        suspend.Finished();
        suspendRole.Finished();
    }

    /// <summary>
    /// Mirrors OnAgain: one result shows the single price and label, any other count the ten-draw
    /// ones.
    /// </summary>
    private void UpdateAgain()
    {
        againLabel.text = TextPool.Get(itemids.Count == 1 ? 628 : 629);

        int tenCount = itemids.Count;

        switch (ActivityManager.GachaTypeing)
        {
            case GachaType.Low:
                GameData.SetIconPrice(againCurrency, againPrize, (tenCount == 1) ? priceCommon : priceCommon10);
                break;
            case GachaType.Mid:
                GameData.SetIconPrice(againCurrency, againPrize, (tenCount == 1) ? priceAdvance : priceAdvance10);
                break;
            case GachaType.High:
                GameData.SetIconPrice(againCurrency, againPrize, (tenCount == 1) ? priceBig1 : priceBig10);
                break;
        }
    }

    /// <summary>
    /// Opens the fusion dialog for the item that the fused piece maps to.
    /// </summary>
    private void OnGunFusion(int pieceid)
    {
        Fusion fusion = GameData.instance.GetFusion(pieceid);

        GunFusionDialog dialog = (GunFusionDialog)ModalMgr.Load("Fusion", false);
        if (dialog != null)
        {
            dialog.Append(fusion.itemId);
        }
    }

    private void OnShare(GameObject go)
    {
        ThirdPartyDelegate.Instance.ShareScreen(TextPool.Get(820));
    }

    #endregion
}
