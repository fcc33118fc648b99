/*
 * Panel for promoting a weapon part with legend chips. The chip count is kept in static state
 * shared by every instance. Sync records the server's chip count and notes whether it grew. The
 * PopAuto setter queues the LegendCard dialog once when auto popup is on and growth is pending.
 * While enabled, the panel renders the current and next parts. OnPromote checks the chip count and
 * depot ownership before calling Strengthener.GoPromote. The PromoteGun event that follows plays
 * effects on both cards and then re-renders. DialogMgr.AutoQueuePop stays off from the promote
 * click until the next render or until the panel is disabled.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.shop;

public class PromoteLegend : TweenGameObject
{
    /// <summary>
    /// -1 means no sync has arrived yet. The first Sync therefore never counts as an increase, and
    /// the label clamps the value to 0.
    /// </summary>
    public static int ChipNum = -1;
    private static bool Increase = false;
    private static bool popAuto = true;

    public LegendPart part1;
    public LegendPart part2;
    public UILabel info;
    public UILabel chipnum;
    public UILabel chipcost;
    public UIButton promote;

    public UIButton partBtn;
    public GameObject[] parts;
    public UITexture[] partTexes;
    public UISprite[] redPointSprs;

    public GameObject chipObj;
    public GameObject leftObjs;
    public GameObject rightObjs;

    public static void Sync(ScLegendCardSync sync)
    {
        // For example, 3 then 5 sets Increase, -1 then 5 doesn't, and 5 then 5 doesn't. A sync
        // without growth also clears a pending increase that hasn't popped yet.
        Increase = (ChipNum != -1 && sync.cardnum > ChipNum);
        ChipNum = sync.cardnum;
        // Assigning through the property reruns the setter, so a pending increase queues the
        // dialog right away if auto popup is already on.
        PopAuto = popAuto;
    }

    public static void Clear()
    {
        // Returns the statics to their state before any sync.
        ChipNum = -1;
        Increase = false;
        popAuto = true;
    }

    public static bool PopAuto
    {
        get { return popAuto; }
        set
        {
            popAuto = value;
            if(popAuto && Increase)
            {
                // The flag is cleared before queuing, so each growth queues LegendCard at most
                // once.
                Increase = false;
                DialogMgr.queueDialog("LegendCard", false);
            }
        }
    }

    public void Awake()
    {
        var pi = transform;
        // Any reference not assigned in the inspector falls back to a fixed child path under
        // "left" or "right".
        if(partBtn == null)
            partBtn = pi.Find("left/partBtn").GetComponent<UIButton>();
        if(leftObjs == null)
            leftObjs = pi.FindChild("left").gameObject;
        if(rightObjs == null)
            rightObjs = pi.FindChild("right").gameObject;

        if(parts == null || parts.Length == 0)
        {
            // The fallback always builds exactly five slots, part0 to part4. Arrays assigned in
            // the inspector may have another length; the loops below follow whatever length is
            // present.
            parts = new GameObject[5];
            parts[0] = pi.Find("left/parts/part0").gameObject;
            parts[1] = pi.Find("left/parts/part1").gameObject;
            parts[2] = pi.Find("left/parts/part2").gameObject;
            parts[3] = pi.Find("left/parts/part3").gameObject;
            parts[4] = pi.Find("left/parts/part4").gameObject;
        }

        if(partTexes == null || partTexes.Length == 0)
        {
            partTexes = new UITexture[5];
            partTexes[0] = pi.Find("left/parts/part0/partTex").GetComponent<UITexture>();
            partTexes[1] = pi.Find("left/parts/part1/partTex").GetComponent<UITexture>();
            partTexes[2] = pi.Find("left/parts/part2/partTex").GetComponent<UITexture>();
            partTexes[3] = pi.Find("left/parts/part3/partTex").GetComponent<UITexture>();
            partTexes[4] = pi.Find("left/parts/part4/partTex").GetComponent<UITexture>();
        }

        if(redPointSprs == null || redPointSprs.Length == 0)
        {
            redPointSprs = new UISprite[5];
            redPointSprs[0] = pi.Find("left/parts/part0/redPointSpr").GetComponent<UISprite>();
            redPointSprs[1] = pi.Find("left/parts/part1/redPointSpr").GetComponent<UISprite>();
            redPointSprs[2] = pi.Find("left/parts/part2/redPointSpr").GetComponent<UISprite>();
            redPointSprs[3] = pi.Find("left/parts/part3/redPointSpr").GetComponent<UISprite>();
            redPointSprs[4] = pi.Find("left/parts/part4/redPointSpr").GetComponent<UISprite>();
        }

        UIEventListener.Get(promote.gameObject).onClick += this.OnPromote;
        UIEventListener.Get(partBtn.gameObject).onClick += this.OnPartBtn;
        UIEventListener.Get(chipObj).onClick += this.OnChipClicked;

        // Every part texture gets the same fixed local scale of 130 by 55.
        var scale = new Vector3(130F, 55F, 1F);
        for(int i = 0; i < partTexes.Length; i++)
        {
            partTexes[i].cachedTransform.localScale = scale;
        }
    }

    public void OnEnable()
    {
        // All slots start hidden. RenderTask later passes them to PartWindow.RefreshPartList.
        foreach(var obj in parts) obj.SetActive(false);

        // Paired with the unsubscribe in OnDisable, so promotions are handled only while the panel
        // is active.
        Strengthener.PromoteGun += this.OnPromoteGun;
        StartCoroutine(RenderTask());
    }

    public void OnDisable()
    {
        Strengthener.PromoteGun -= this.OnPromoteGun;
        // Restores auto queuing in case the panel closes mid-promotion, before RenderTask could
        // turn it back on.
        DialogMgr.AutoQueuePop = true;
    }

    private void OnPromote(GameObject go)
    {
        var next = Strengthener.NextPart;
        if(next != null)
        {
            // Too few chips, e.g. ChipNum 2 against a price of 5. This shows notice 536 and a
            // Yes/No box; Yes leads to the roulette.
            if(ChipNum < next.price)
            {
                Callboard.Show(536);
                var confirmBox = (ConfirmBox)ModalMgr.Load("ConfirmBox", false);
                confirmBox.Show(TextPool.Get(580), TextPool.GetConcept(34), ConfirmBox.Type.YesNo);
                confirmBox.Done = this.GoRoulette;
                return;
            }

            // The next part must already be in the depot. Otherwise notice 574 names the current
            // part. On success, the button and the dialog auto-queue stay off until RenderTask
            // runs again after the promote effect.
            if(DepotManager.Contains(next.id))
            {
                promote.isEnabled = false;

                DialogMgr.AutoQueuePop = false;
                Strengthener.GoPromote();
            }
            else
            {
                var current = Strengthener.CurrentPart;
                if(current != null)
                    Callboard.Show(574, current.name);
            }
        }
    }

    private void OnPartBtn(GameObject go)
    {
        var partWindow = (PartWindow)WindowMgr.LoadWindow("PartWindow");
        partWindow.GunId = Strengthener.CurrentPart.id;
    }

    private void OnChipClicked(GameObject go)
    {
        var confirmBox = (ConfirmBox)ModalMgr.Load("ConfirmBox", false);
        confirmBox.Show(TextPool.Get(580), TextPool.GetConcept(34), ConfirmBox.Type.YesNo);
        confirmBox.Done = this.GoRoulette;
    }

    /// <summary>
    /// Only Yes acts. It picks the advanced plate when RoulettePanel.CheckAdvanceVip is true and
    /// the normal plate otherwise, then loads the roulette window.
    /// </summary>
    private void GoRoulette(ConfirmBox.Style style)
    {
        if(style == ConfirmBox.Style.Yes)
        {
            RoulettePanel.PlateType = RoulettePanel.CheckAdvanceVip ? RoulettePlate.Type.Advanced : RoulettePlate.Type.Normal;
            WindowMgr.LoadWindow("RouletteWindow");
        }
    }

    private IEnumerator RenderTask()
    {
        // Reset here because this also runs after a promotion, which disabled both.
        promote.isEnabled = true;
        DialogMgr.AutoQueuePop = true;

        var src = Strengthener.CurrentPart;
        if(src == null) yield break;
        var des = Strengthener.NextPart;

        var visible = true;
        // For the last part in the chain there is no next part. des falls back to src, the cost
        // and right side are hidden, promote is disabled, and the left side shifts 285 units along
        // x.
        if(des == null)
        {
            des = src;
            visible = false;
        }

        // Before the first sync, ChipNum is -1 and the label shows "x 0".
        chipnum.text = string.Format("x {0}", Mathf.Clamp(ChipNum, 0, int.MaxValue));
        chipcost.text = visible ? TextPool.Get(537, des.price) : string.Empty;
        info.text = TextPool.Get(visible ? 20003 : 20004);
        promote.isEnabled = visible;

        if(visible)
        {
            rightObjs.SetActive(true);
            leftObjs.transform.localPosition = Vector3.zero;
        }
        else
        {
            rightObjs.SetActive(false);
            leftObjs.transform.localPosition = new Vector3(285, 0, 0);
        }

        // Waits one frame before starting the card renders.
        yield return 0;
        StartCoroutine(part1.Render(GameData.instance.getItem(src.id), false, true));
        // The second card is drawn as a silhouette, which PlayEffect later fades in with Light.
        // When there is no next part, this card shows the current part with its name, stars and
        // bio bar hidden.
        StartCoroutine(part2.Render(GameData.instance.getItem(des.id), true, visible));

        // Uses CurrentPart again rather than src, so the slots reflect the part as it is when this
        // line runs.
        StartCoroutine(PartWindow.RefreshPartList(WindowMgr.current.loader, Strengthener.CurrentPart.id, parts, partTexes, redPointSprs));
    }

    private void OnPromoteGun(int newgunid)
    {
        StartCoroutine(PlayEffect());
    }

    private IEnumerator PlayEffect()
    {
        // Timeline: effect on the first card; after 1.25 s a sound, plus the second card's effect
        // and a 1.25 s fade; 1.5 s later a re-render. That totals 2.75 s before RenderTask.
        part1.PromoteEffect();
        yield return new WaitForSeconds(1.25F);
        AudioTools.PlayAudio(CV.Success, false, false);

        part2.PromoteEffect();
        part2.Light(1.25F);
        yield return new WaitForSeconds(1.5F);
        yield return StartCoroutine(RenderTask());
    }
}
