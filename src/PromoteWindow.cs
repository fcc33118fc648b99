/*
 * Window for stepping a part through research versions and promoting it. Three child views share
 * the window: common, prototype and legend. When the current part costs a legend card, OnEnable
 * picks between prototype and legend; OnWindowChanged hides all three. Refresh compares
 * Strengthener's current version with the selected version to set the slider, the performance
 * panels and the next/prev buttons. It also shows a buy button while the part's prototype shop
 * item isn't owned. Strengthener and DepotManager events trigger refreshes, audio and the end of
 * the buy flow.
 */
using com.syvanex.item;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class PromoteWindow : Window
{
    public UISlider progress;

    public GunPerformance performAfter;
    public GunPerformance performBefore;
    public GunPerformance performProgress;
    public GunPerformance performFinal;

    public GameObject info;
    public UIButton promote;
    public UILabel promoteLabel;
    public UIButton getPoints;
    public UILabel totlaPoints;

    public UIButton next;
    public UIButton prev;

    public PromoteLegend legend;

    public GameObject common;
    public LegendPrototype prototype;

    public GameObject buy;
    public UILabel price;
    public UISprite currency;
    private com.syvanex.data.Shop shopPrototype;
    /// <summary>
    /// True only while the prototype item is missing from the depot. OnBuySuccess relies on it to
    /// know a purchase is awaited.
    /// </summary>
    private bool needBuy = false;

    /// <summary>
    /// Remembers whether the legend view was chosen, so re-enabling the window keeps it. It resets
    /// when another window is opened.
    /// </summary>
    private bool legending;

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(promote.gameObject).onClick += this.OnPromote;
        UIEventListener.Get(getPoints.gameObject).onClick += this.OnGetPoints;
        UIEventListener.Get(next.gameObject).onClick += this.OnNext;
        UIEventListener.Get(prev.gameObject).onClick += this.OnPrev;
        UIEventListener.Get(prototype.upgrade).onClick += this.OnUpgrade;
        UIEventListener.Get(buy).onClick += this.OnBuy;

        legending = false;
        common.SetActive(false);
    }

    public void OnEnable()
    {
        promote.isEnabled = true;

        var current = Strengthener.CurrentPart;
        // Applies only to parts that cost a legend card. Owning the part jumps straight to the
        // legend view. Otherwise the previous choice stays, and the prototype view is the default.
        if(current != null && ResearchData.CostLegendCard(current))
        {
            common.SetActive(false);
            if(DepotManager.Contains(current.id))
            {
                prototype.gameObject.SetActive(false);
                legend.gameObject.SetActive(true);
                legending = true;
            }
            else
            {
                prototype.gameObject.SetActive(!legending);
                legend.gameObject.SetActive(legending);
            }
        }

        Strengthener.ProgressGun += this.OnProgressGun;
        Strengthener.PromoteGun += this.OnPromoteGun;
        Strengthener.StudyPoint += this.OnStudyPoint;

        WindowMgr.onWindowChanged += this.OnWindowChanged;
        DepotManager.onPackageAdded += this.OnBuySuccess;
    }

    public override void OnDisable()
    {
        Strengthener.ProgressGun -= this.OnProgressGun;
        Strengthener.PromoteGun -= this.OnPromoteGun;
        Strengthener.StudyPoint -= this.OnStudyPoint;

        WindowMgr.onWindowChanged -= this.OnWindowChanged;
        DepotManager.onPackageAdded -= this.OnBuySuccess;

        // Drops the cached shop entry and hides the buy button, so the next enable can't show a
        // stale price.
        shopPrototype = null;
        buy.SetActive(false);

        base.OnDisable();
    }

    private void OnWindowChanged(Window w)
    {
        common.SetActive(false);
        prototype.gameObject.SetActive(false);
        legend.gameObject.SetActive(false);
        legending = false;
        needBuy = false;
    }

    protected override IEnumerator RenderTask()
    {
        totlaPoints.text = Formatter.ToMiriade(Strengthener.studyPoint);
        yield break;
    }

    private void Refresh()
    {
        // Delayed calls, such as the Invoke from OnPromoteGun, may arrive after the window is
        // hidden; they are ignored here.
        if(!gameObject.activeInHierarchy) return;

        var current = Strengthener.CurrentPart;
        if(current == null) return;

        needBuy = false;
        shopPrototype = this.ShopPrototype(current);
        if(shopPrototype != null)
        {
            var has = DepotManager.Contains(shopPrototype.itemId);
            if(!has)
            {
                needBuy = true;
                var saleRate = RechargeManager.GetFinalSaleRate(shopPrototype);
                GameData.SetIconPrice(currency, price, shopPrototype, saleRate);
            }
        }
        buy.SetActive(needBuy);

        var version = Strengthener.CurrentVersion;
        var selected = Strengthener.VersionType;
        // The sign of vcmp selects the case. 0 means the current version is selected. A positive
        // value means an earlier version, and the slider is full. A negative value means a later
        // one, and the slider is empty. For example, current 2 and selected 1 give 1, which fills
        // the slider and hides promote.
        var vcmp = version - selected;

        if(vcmp == 0)
        {
            var prog = Strengthener.GetGunProgress(current.id);
            var maxprog = Strengthener.GetGunMaxProgress(current.id);
            // For example, progress 3 of 5 gives 0.6. The label uses concept 17 once progress
            // reaches the maximum and 16 before that.
            progress.sliderValue = (float)prog / maxprog;
            promoteLabel.text = TextPool.GetConcept(prog >= maxprog ? 17 : 16);
            promote.gameObject.SetActive(!Strengthener.IsMaxVersion(Strengthener.VersionType));
        }
        else
        {
            progress.Set(vcmp > 0 ? 1F : 0F, true);
            promote.gameObject.SetActive(false);
        }

        var next = Strengthener.NextPart;
        var hasnext = (next != null);
        // The before/after panels appear only when a next part exists and the current version is
        // selected. Otherwise the progress panel appears if a next part exists, and the final
        // panel appears if none does.
        var visible = hasnext && vcmp == 0;

        info.SetActive(visible);
        progress.gameObject.SetActive(visible);
        performBefore.gameObject.SetActive(visible);
        performAfter.gameObject.SetActive(visible);
        performProgress.gameObject.SetActive(hasnext && !visible);
        performFinal.gameObject.SetActive(!hasnext);

        if(visible)
        {
            performBefore.gunid = current.id;
            performAfter.unreached = true;
            performAfter.gunid = next.id;
        }
        else
        {
            if(hasnext)
            {
                // Both single panels are marked unreached when the selected version is later than
                // the current one.
                performProgress.unreached = vcmp < 0;
                performProgress.gunid = current.id;
            }
            else
            {
                performFinal.unreached = vcmp < 0;
                performFinal.gunid = current.id;
            }

        }

        this.next.isEnabled = hasnext;
        // Prev is disabled once the selected version is 0.
        this.prev.isEnabled = Strengthener.VersionType > 0;
    }

    private void OnPromote(GameObject go)
    {
        var part = Strengthener.CurrentPart;
        if(part != null)
        {
            // At full progress the part is promoted and the button locks for 1.5 s. Otherwise the
            // part's price is spent to add one progress step.
            if(Strengthener.GetGunProgress(part.id) >= Strengthener.GetGunMaxProgress(part.id))
            {
                Strengthener.GoPromote();
                if(this.enabled) StartCoroutine(ActivePromote(1.5F));
            }
            else
            {
                Strengthener.GoProgress(part.price);
            }
        }
    }

    private void OnGetPoints(GameObject go)
    {
        if(Deblocker.CheckOpen("SlotMachine", true))
            FormMgr.Load("SlotForm");
    }

    private IEnumerator ActivePromote(float delay)
    {
        promote.isEnabled = false;
        yield return new WaitForSeconds(delay);
        promote.isEnabled = true;
    }

    private void OnNext(GameObject go)
    {
        var next = Strengthener.VersionType + 1;
        // From the current version, the step skips the version right after it. For example,
        // selected 2 with current 2 becomes 4, while selected 4 becomes 5. The step is blocked
        // when the version after the current one is the maximum.
        var isDown = Strengthener.CurrentVersion == Strengthener.VersionType;
        if(isDown && Strengthener.IsMaxVersion(next))
        {
            return;
        }
        Strengthener.VersionType += isDown ? 2 : 1;
        Refresh();
    }

    private void OnPrev(GameObject go)
    {
        Strengthener.VersionType--;
        var current = Strengthener.CurrentVersion;
        // Mirrors OnNext by skipping the version just above the current one. For example, current
        // 2 and selected 4 go to 3, which equals current+1, so they go on to 2. A negative current
        // version skips this check.
        if(current >= 0)
        {
            if(current == Strengthener.VersionType - 1)
            {
                Strengthener.VersionType--;
            }
        }
        Refresh();
    }

    private void OnUpgrade(GameObject go)
    {
        var part = Strengthener.CurrentPart;
        if(part != null)
        {
            // A part that costs a legend card must be owned before the legend view opens.
            if(ResearchData.CostLegendCard(part) && !DepotManager.Contains(part.id))
            {
                Callboard.Show(574, part.name);
                return;
            }

            prototype.gameObject.SetActive(false);
            legend.gameObject.SetActive(true);
            legending = true;
        }
    }

    private void OnBuy(GameObject go)
    {
        if(shopPrototype != null)
        {
            // Below the unlock rank, the hint combines text 123 with text 166 and the level.
            // Otherwise, when UserManager.CanBuy allows it, a Yes/No box shows the item name and
            // the discounted price.
            if(UserManager.GetRank() < shopPrototype.unlockLevel)
            {
                var hint = string.Format("{0}{1}", TextPool.Get(123), TextPool.Get(166, shopPrototype.unlockLevel));
                Callboard.Show(hint);
            }
            else
            {
                var finalrate = RechargeManager.GetFinalSaleRate(shopPrototype);
                if(UserManager.CanBuy(shopPrototype, finalrate))
                {
                    var confirm = (ConfirmBox)ModalMgr.Load("ConfirmBox", false);
                    var item = GameData.instance.getItem(shopPrototype.itemId);
                    confirm.Show(TextPool.Get(463, item.name, GameData.Currency(shopPrototype, finalrate)), TextPool.GetConcept(34), ConfirmBox.Type.YesNo);
                    confirm.Done = this.OnDone;
                }
            }
        }
    }

    private void OnDone(ConfirmBox.Style ret)
    {
        if(ret == ConfirmBox.Style.Yes)
        {
            if(shopPrototype != null)
            {
                // The purchase outcome arrives later through DepotManager.onPackageAdded, which
                // calls OnBuySuccess.
                DepotManager.SendBuy(shopPrototype.id);
            }
        }
    }

    /// <summary>
    /// Maps the part's modelType to its prototype item id and returns that item's shop entry.
    /// Returns null when the part or the item is missing.
    /// </summary>
    private com.syvanex.data.Shop ShopPrototype(com.syvanex.data.Part part)
    {
        if(part != null)
        {
            var id = ResearchData.GetPrototype(part.modelType);
            var item = GameData.instance.getItem(id);
            if(item != null)
            {
                return GameData.instance.GetItemShopEx(item.id);
            }
        }
        return null;
    }

    private void OnProgressGun(int gunid, int prog)
    {
        this.Refresh();
        AudioTools.PlayAudio(41, false, false);
    }

    private void OnPromoteGun(int newgunid)
    {
        // Acts only while common is shown. It refreshes after 1.5 s, the same span as
        // ActivePromote, and plays the success sound after 0.5 s.
        if(common.activeInHierarchy)
        {
            Invoke("Refresh", 1.5F);
            if(enabled) StartCoroutine(PlayAudio(0.5F));
        }
    }

    private void OnBuySuccess(LinkedList<Item> items)
    {
        // Refreshes only when a purchased package contains the awaited prototype item.
        if(needBuy && shopPrototype != null)
        {
            foreach(var item in items)
            {
                if(item.id == shopPrototype.itemId)
                {
                    Refresh();
                    return;
                }
            }
        }
    }

    private IEnumerator PlayAudio(float delay)
    {
        yield return new WaitForSeconds(delay);
        AudioTools.PlayAudio(CV.Success, false, false);
    }

    private void OnStudyPoint(int points)
    {
        // Shows the event's points as plain ToString, while RenderTask formats the total through
        // Formatter.ToMiriade.
        totlaPoints.text = points.ToString();
    }
}
