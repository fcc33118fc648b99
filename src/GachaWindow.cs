/*
 * Runs three gacha kinds (common, super and big), each with a single-draw and a ten-draw button.
 * Awake wires every button, caches six prices from GameData and labels the buttons; OnEnable
 * subscribes to ActivityManager events and OnDisable removes the same handlers. A paid click
 * disables the buttons, and RequestGacha shows the dimmer and sends the request. The prize event
 * then either restores the window or runs Renderer, which plays the charge effect and opens the
 * GachaPrize dialog. Free-draw countdowns run as coroutines, and the big-gacha capsule shows only
 * from a VIP level read from text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;

public class GachaWindow : Window
{
    /// <summary>
    /// Picks which ActivityManager call RequestGacha makes.
    /// </summary>
    enum Type
    {
        Honor,
		Gem,
		Big
    }

    public UILabel       commonDesc;
    public UILabel       commonFree;
    public GameObject    commonCheck;

    public UISprite      commonPriceIcon;
    public UILabel       commonPriceValue;
    public GameObject    commonDraw;

    public UISprite      commonPriceIcon10;
    public UILabel       commonPriceValue10;
    public GameObject    commonDraw10;
    
    public UILabel       superDesc;
    public UILabel       superFree;
    public GameObject    superCheck;

    public UISprite      superPriceIcon1;
    public UILabel       superPriceValue1;
    public GameObject    superDraw1;

    public UISprite      superPriceIcon10;
    public UILabel       superPriceValue10;
    public GameObject    superDraw10;

    public UITexture topMonth;
    public UITexture topDaily;

    public UISprite      bigPriceIcon1;
    public UILabel       bigPriceValue1;
    public GameObject    bigDraw1;

    public UISprite      bigPriceIcon10;
    public UILabel       bigPriceValue10;
    public GameObject    bigDraw10;

    public EffectCharger charger;
    public BigGachaEffect bigGachaEffect;
    public Transform dragPanelTrans;
    public GameObject bigMonth;
    public GameObject bigDaily;
    public SlipGroup slipGroup;
    private UIGrid dragGrid;
    /// <summary>
    /// Starts at 8 and is replaced in Awake from concept text 60000 when that text is non-empty. A
    /// value that fails to parse sets it to 0, since TryParse writes 0 on failure. Because it is
    /// static, every instance shares it.
    /// </summary>
    private static int VIP_BIG_GACHA = 8;
    
    private Price priceCommon;
    private Price priceAdvance;
    private Price priceCommon10;
    private Price priceAdvance10;
    private Price priceBig1;
    private Price priceBig10;

    private static String free;
    /// <summary>
    /// Cached lazily and fetched again while the lookup returns an empty string. Its text also
    /// serves as a marker: the draw clicks compare a price label to it to detect a free draw.
    /// </summary>
    private static string Free
    {
        get
        {
            if (String.IsNullOrEmpty(free))
            {
                free = TextPool.GetConcept(107);
            }
            return free;
        }
    }


    /// <summary>
    /// Effects on the two single-draw buttons, switched on when that draw is free.
    /// </summary>
    private EffectCharger commonFreeEffect;
    private EffectCharger superFreeEffect;

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(commonCheck).onClick    += OnCommonCheck;
        UIEventListener.Get(commonDraw).onClick     += OnCommonDraw;
        UIEventListener.Get(commonDraw10).onClick += OnCommonDraw10;
        UIEventListener.Get(superCheck).onClick     += OnSuperCheck;
        UIEventListener.Get(superDraw1).onClick += OnSuperDraw1;
        UIEventListener.Get(superDraw10).onClick += OnSuperDraw10;
        UIEventListener.Get(bigDraw1).onClick       += OnBigDraw1;
        UIEventListener.Get(bigDraw10).onClick      += OnBigDraw10;
        UIEventListener.Get(bigMonth).onClick += OnBigMonth;
        UIEventListener.Get(bigDaily).onClick += OnBigDaily;
        UIEventListener.Get(slipGroup.prev).onClick += OnPrev;
        UIEventListener.Get(slipGroup.next).onClick += OnNext;

        commonFreeEffect    = commonDraw.GetComponent<EffectCharger>();
        superFreeEffect = superDraw1.GetComponent<EffectCharger>();

        // Page changes on the grid call OnDragFinished with the new page index.
        dragGrid = dragPanelTrans.GetComponentInChildren<UIGrid>();
        dragGrid.dragNewContentAround += OnDragFinished;
        Transform capsule3trans = dragPanelTrans.Find("Table/Capsule3");
        if (capsule3trans != null)
        {
            capsule3 = capsule3trans.gameObject;
            // This check uses the default threshold, because the text value is read further down;
            // OnEnable sets the visibility again with the parsed value.
            capsule3.SetActive(UserManager.VipStatus >= VIP_BIG_GACHA);
        }

        priceCommon     = GameData.instance.GachaPriceCommon;
        priceAdvance    = GameData.instance.GachaPriceAdvance;
        priceCommon10   = GameData.instance.GachaPriceCommon10;
        priceAdvance10  = GameData.instance.GachaPriceAdvance10;
        priceBig1       = GameData.instance.GachaPriceBig1;
        priceBig10      = GameData.instance.GachaPriceBig10;

        GameData.SetIconPrice(commonPriceIcon,      commonPriceValue,   priceCommon);
        GameData.SetIconPrice(commonPriceIcon10, commonPriceValue10, priceCommon10);
        GameData.SetIconPrice(superPriceIcon1,   superPriceValue1, priceAdvance);
        GameData.SetIconPrice(superPriceIcon10, superPriceValue10, priceAdvance10);
        GameData.SetIconPrice(bigPriceIcon1, bigPriceValue1, priceBig1);
        GameData.SetIconPrice(bigPriceIcon10, bigPriceValue10, priceBig10);

        charger.normlized = true;

        // The two list buttons stay hidden, although Enable still toggles them.
        commonCheck.SetActive(false);
        superCheck.SetActive(false);

        String one = TextPool.Get(619);
        String ten = TextPool.Get(620);
        Transform label1Trans = commonDraw.transform.FindChild("Label");
        if (label1Trans != null)
        {
            label1Trans.GetComponent<UILabel>().text = one;
        }
        Transform label2Trans = commonDraw10.transform.FindChild("Label");
        if (label2Trans != null)
        {
            label2Trans.GetComponent<UILabel>().text = ten;
        }
        Transform label3Trans = superDraw1.transform.FindChild("Label");
        if (label3Trans != null)
        {
            label3Trans.GetComponent<UILabel>().text = one;
        }
        Transform label4Trans = superDraw10.transform.FindChild("Label");
        if (label4Trans != null)
        {
            label4Trans.GetComponent<UILabel>().text = ten;
        }
        Transform label5Trans = bigDraw1.transform.FindChild("Label");
        if (label5Trans != null)
        {
            label5Trans.GetComponent<UILabel>().text = one;
        }
        Transform label6Trans = bigDraw10.transform.FindChild("Label");
        if (label6Trans != null)
        {
            label6Trans.GetComponent<UILabel>().text = ten;
        }

        String valueStr = TextPool.GetConcept(60000);
        if (!string.IsNullOrEmpty(valueStr))
            Int32.TryParse(valueStr, out VIP_BIG_GACHA);

        // Optional; ShowDimmer does nothing when this child is absent.
        Transform dimmer = transform.FindChild("Foreground");
        if(dimmer != null)
            dimmerObj = dimmer.gameObject;
    }

    /// <summary>
    /// Page 0 stops the big-gacha effect and any other page plays it. The slip indicator then
    /// follows the grid's current and last index.
    /// </summary>
    public void OnDragFinished(int contentIndex)
    {
        if (contentIndex == 0)
        {
            bigGachaEffect.Stop();
        }
        else 
        {
            bigGachaEffect.Play();
        }
        slipGroup.Set(dragGrid.CurIndex, dragGrid.MaxIndex);
    }

    /// <summary>
    /// The free states are set before the events are subscribed, and Enable(true) clears any
    /// disabled state left from an earlier draw. GachaFreeSuperChanged gets two handlers, so one
    /// super change both refreshes the free label and re-renders the top textures.
    /// </summary>
    public void OnEnable()
    {
        bool capsuleActive =UserManager.VipStatus >= VIP_BIG_GACHA;
        capsule3.SetActive(capsuleActive);
        slipGroup.gameObject.SetActive(capsuleActive);
        slipGroup.Set(dragGrid.CurIndex, dragGrid.MaxIndex);

        CheckFreeCommon();
        CheckFreeSuper();

        charger.Detach();
        Enable(true);

        ActivityManager.GachaPrize         += OnGachaPrize;
        ActivityManager.GachaFreeCommonChanged += CheckFreeCommon;
        ActivityManager.GachaFreeSuperChanged  += CheckFreeSuper;
        ActivityManager.RequestBigGach();
        ActivityManager.GachaFreeSuperChanged += GachTopDailyChanged;

        WindowMgr.onWindowChanged       += OnWindowChanged;

        ShowDimmer(false);
    }

    public override void OnDisable()
    {
        base.OnDisable();

        ActivityManager.GachaPrize         -= OnGachaPrize;
        ActivityManager.GachaFreeCommonChanged -= CheckFreeCommon;
        ActivityManager.GachaFreeSuperChanged  -= CheckFreeSuper;
        ActivityManager.GachaFreeSuperChanged -= GachTopDailyChanged;
        WindowMgr.onWindowChanged       -= OnWindowChanged;

        // Turns off both free effects; the checks in OnEnable set them again.
        EffectCharger.Changed(commonFreeEffect, false, true);
        EffectCharger.Changed(superFreeEffect,   false, true);

        topMonth.mainTexture = null;
        topDaily.mainTexture = null;

        ShowDimmer(false);
    }

    /// <summary>
    /// Any window change calls CompleteGacha while this window is subscribed.
    /// </summary>
    void OnWindowChanged(Window w)
    {
        ActivityManager.CompleteGacha();
    }

    /// <summary>
    /// A drag panel x above -256 stops the big effect; otherwise the effect plays. When the capsule
    /// is shown and the grid is not on its last page, the grid scrolls there. The two top textures
    /// then load one after the other, each assigned once its load finishes.
    /// </summary>
    protected override IEnumerator RenderTask()
    {
        if (dragPanelTrans.localPosition.x > -256)
        {
            bigGachaEffect.Stop();
        }
        else
        {
            bigGachaEffect.Play();
        }

        if (capsule3.activeInHierarchy && dragGrid.CurIndex != dragGrid.MaxIndex)
        {
            dragGrid.ScrollSmooth(dragGrid.MaxIndex);
        }

        String topmonth = GetGachaPath(GameData.TopMonthGachaId);
        yield return loader.Load(topmonth, true);
        topMonth.mainTexture = AssetLoader.getResource<Texture2D>(topmonth);

        String daily = GetGachaPath(GameData.TopDailyGachaId);
        yield return loader.Load(daily, true);
        topDaily.mainTexture = AssetLoader.getResource<Texture2D>(daily);
    }

    /// <summary>
    /// A gacha with a nonzero itemId shows that item's image; otherwise it shows its role's bust.
    /// </summary>
    static String GetGachaPath(int gachaid)
    {
        GemGacha data = GameData.instance.GetGacha(gachaid);
        if (data.itemId != 0)
        {
            return SuperWeapon.GetPath(GameData.instance.getItem(data.itemId));
        }

        Role role = CsRoleMgr.instance.GetRoleById(data.roleId);
        return CsRoleMgr.instance.GetBigBustPath(role);
    }

    /// <summary>
    /// Resetting the price label here overwrites any Free marker, so a free draw is offered again
    /// only once CommonCountDown finishes. With no frees left, the text shows 0 of the total and no
    /// countdown starts.
    /// </summary>
    void CheckFreeCommon()
    {
        GameData.SetIconPrice(commonPriceIcon, commonPriceValue, priceCommon);
        EffectCharger.Changed(commonFreeEffect, false, true);

        if (ActivityManager.GachaCommonFrees < 1)
        {
            commonFree.text = TextPool.Get(627, 0, ActivityManager.GachaCommonTotal);
        }
        else
        {
            StartCoroutine(CommonCountDown());
        }
    }

    /// <summary>
    /// Unlike the common check, a remaining time under 1 makes the super draw free at once.
    /// Otherwise the countdown marks it free when the time runs out.
    /// </summary>
    void CheckFreeSuper()
    {
        GameData.SetIconPrice(superPriceIcon1, superPriceValue1, priceAdvance);
        int remain = ActivityManager.GachaSuperRemain;

        if (remain < 1)
        {
            superPriceValue1.text = Free;
            superFree.text = TextPool.GetConcept(112);
            EffectCharger.Changed(superFreeEffect, true, true);
            
        }
        else
        {
            EffectCharger.Changed(superFreeEffect, false, true);
            StartCoroutine(SuperCountDown());
        }
    }

    /// <summary>
    /// Skips the reload while a render is already in progress.
    /// </summary>
    void GachTopDailyChanged()
    {
        if (IsRendering == false)
        {
            StartCoroutine(RenderTask());
        }
    }

    /// <summary>
    /// The incremented commonIndex acts as a token: starting a new countdown makes any older one
    /// stop at its next check without touching the labels. For example, two calls take tokens 1 and
    /// 2; the first then compares 1 with 2 and exits. The time left is read again each second, and
    /// the draw is marked free only if this run is still current and the time has reached 0.
    /// </summary>
    IEnumerator CommonCountDown()
    {
        int tmpIndex = ++commonIndex;
        int remain = ActivityManager.GachaCommonRemain;
        while (tmpIndex == commonIndex && remain > 0)
        {
            commonFree.text = TextPool.Get(626, ActivityManager.FormatShortTime(remain));
            yield return new WaitForSeconds(1);
            remain = ActivityManager.GachaCommonRemain;
        }

        if (tmpIndex == commonIndex && remain < 1)
        {
            commonPriceValue.text = Free;
            commonFree.text = TextPool.Get(627, ActivityManager.GachaCommonFrees, ActivityManager.GachaCommonTotal);
            EffectCharger.Changed(commonFreeEffect, true, true);
        }
    }

    /// <summary>
    /// Uses the same token scheme with superIndex; once the draw is free, the label shows concept
    /// 112 instead of a count.
    /// </summary>
    IEnumerator SuperCountDown()
    {
        int tmpIndex = ++superIndex;
        int remain = ActivityManager.GachaSuperRemain;
        while (tmpIndex == superIndex && remain > 0)
        {
            superFree.text = TextPool.Get(626, ActivityManager.FormatShortTime(remain));
            yield return new WaitForSeconds(1);
            remain = ActivityManager.GachaSuperRemain;
        }

        if (tmpIndex == superIndex && remain < 1)
        {
            superPriceValue1.text = Free;
            superFree.text = TextPool.GetConcept(112);
            EffectCharger.Changed(superFreeEffect, true, true);
        }
    }


    void OnCommonCheck(GameObject go)
    {
        GachaListDialog.type = GachaListDialog.Type.Common;
        DialogMgr.Load("GachaListDialog");
    }

    private GameObject capsule3;
	private GameObject dimmerObj;
    private int commonIndex;
    private int superIndex;

    /// <summary>
    /// Returns silently unless the green-equip flag is set. A free draw sends times 0 and leaves
    /// the buttons enabled, while a paid draw sends 1 and disables them until the prize event.
    /// Without enough funds, the honor exchange tab opens.
    /// </summary>
    void OnCommonDraw(GameObject go)
    {
		if (!UserManager.isGreenEquipCleared) 
			return;

        if (commonPriceValue.text.Equals(Free))
        {
            RequestGacha(Type.Honor, 0);
        }
        else if (UserManager.CanBuy(priceCommon, 1))
        {
            RequestGacha(Type.Honor, 1);
            Enable(false);
        }
        else
        {
            RechargeManager.ShowRecharge(RechargeWindow.Tab.ExchangeHonor);
        }
    }

    void OnCommonDraw10(GameObject go)
    {
        // The ten-draw has no free path and no green-equip check, and it passes false as the third
        // argument to CanBuy.
        if (UserManager.CanBuy(priceCommon10, 1,false))
        {
            RequestGacha(Type.Honor, 10);
            Enable(false);
        }
        else
        {
            RechargeManager.ShowRecharge(RechargeWindow.Tab.ExchangeHonor);
        }
    }

    void OnSuperCheck(GameObject go)
    {
        GachaListDialog.type = GachaListDialog.Type.Super;
        DialogMgr.Load("GachaListDialog");
    }

    void OnSuperDraw1(GameObject go)
    {
        // Follows the same scheme as the common single draw, falling back to the recharge tab;
        // there is no green-equip check.
        if (superPriceValue1.text.Equals(Free))
        {
            RequestGacha(Type.Gem, 0);
        }
        else if (UserManager.CanBuy(priceAdvance, 1))
        {
            RequestGacha(Type.Gem, 1);
            Enable(false);
        }
        else
        {
            RechargeManager.ShowRecharge(RechargeWindow.Tab.Recharge);
        }
    }

    void OnSuperDraw10(GameObject go)
    {
        if (UserManager.CanBuy(priceAdvance10, 1))
        {
            RequestGacha(Type.Gem, 10);
            Enable(false);
        }
        else
        {
            RechargeManager.ShowRecharge(RechargeWindow.Tab.Recharge);
        }
    }

    void OnBigDraw1(GameObject go)
    {
        BigDraw(priceBig1, 1);
    }

    void OnBigDraw10(GameObject go)
    {
        BigDraw(priceBig10, 10);
    }

    /// <summary>
    /// Shared by both big-draw buttons; times is 1 or 10.
    /// </summary>
    void BigDraw(Price price, int times)
    {
        if (UserManager.CanBuy(price, 1))
        {
            RequestGacha(Type.Big, times);
            Enable(false);
        }
        else
        {
            RechargeManager.ShowRecharge(RechargeWindow.Tab.Recharge);
        }
    }

    void RequestGacha(Type type, int times)
    {
        // The dimmer stays up until the prize reply arrives, or until the window is disabled.
        ShowDimmer(true);
        // The times value passes straight through: 0 from a free click, 1 or 10 otherwise.
        switch (type)
        {
            case Type.Honor:
                ActivityManager.HonorGacha(times);
                break;
            case Type.Gem:
                ActivityManager.GemGacha(times);
                break;
            case Type.Big:
                ActivityManager.BigGacha(times);
                break;
        }
    }

    void OnBigMonth(GameObject go)
    {
        GachPrizeItem.ShowDetails(GameData.TopMonthGachaId);
    }

    void OnBigDaily(GameObject go)
    {
        GachPrizeItem.ShowDetails(GameData.TopDailyGachaId);
    }

    void OnPrev(GameObject go)
    {
        if (dragGrid != null)
        {
            // The index goes to ScrollSmooth unclamped, and OnNext does the same in the other
            // direction.
            dragGrid.ScrollSmooth(dragGrid.CurIndex - 1);
        }

    }

    void OnNext(GameObject go)
    {
        if (dragGrid != null)
        {
            dragGrid.ScrollSmooth(dragGrid.CurIndex + 1);
        }
    }

    private void OnGachaPrize(IList<int> prizes)
    {
        // An empty or null prize list turns the buttons back on and hides the dimmer; no prize
        // dialog opens.
        if (prizes == null || prizes.Count < 1)
        {
            Enable(true);
            ShowDimmer(false);
        }
        else
        {
            // The buttons stay disabled during the effect, because Renderer turns them back on
            // only at its end.
            StartCoroutine(Renderer(prizes));
        }
    }

    /// <summary>
    /// Covers all eight buttons, including the two hidden list buttons.
    /// </summary>
    void Enable(bool enable)
    {
        commonCheck.GetComponent<UIButton>().isEnabled = enable;
        commonDraw.GetComponent<UIButton>().isEnabled = enable;
        commonDraw10.GetComponent<UIButton>().isEnabled = enable;
        superCheck.GetComponent<UIButton>().isEnabled = enable;
        superDraw1.GetComponent<UIButton>().isEnabled = enable;
        superDraw10.GetComponent<UIButton>().isEnabled = enable;
        bigDraw1.GetComponent<UIButton>().isEnabled = enable;
        bigDraw10.GetComponent<UIButton>().isEnabled = enable;
    }

    private void ShowDimmer(bool show)
    {
        if(dimmerObj != null)
            dimmerObj.SetActive(show);
    }

    /// <summary>
    /// Hides any open dialog, polls each fixed update until it is inactive, then waits 0.1s. Unless
    /// GachaAgaining is set, the charger runs for 1.2s with a sound 0.2s in. The buttons come back
    /// and the dimmer hides only after GachaPrize has been asked to load.
    /// </summary>
    IEnumerator Renderer(IList<int> itemids)
    {
        ShowDimmer(true);
        Dialog dlg = DialogMgr.currentDialog;
        if (dlg != null)
        {
            DialogMgr.HideAndClear(dlg);
            while (dlg.gameObject.activeInHierarchy)
            {
                yield return new WaitForFixedUpdate();
            }
            yield return new WaitForSeconds(0.1f);
        }

        if (ActivityManager.GachaAgaining == false)
        {
            charger.Attach();
            yield return new WaitForSeconds(0.2f);
			AudioTools.PlayAudio(61);
            yield return new WaitForSeconds(1f);
            charger.Detach();
        }
        Enable(true);
        DialogMgr.Load("GachaPrize");
        ShowDimmer(false);
    }
}
