/*
 * Runs the chip fusion screen. The player picks a target through the ChooseChips dialog, and
 * RenderTask lists every owned chip whose fusion martial value matches the target's exchange. Each
 * count change on those chips updates exchangeNum and the derived target count, progress slider,
 * leftover label and gem cost. Confirming sends the target, the whole-target count and every
 * chip's picked count to the server. The reply arrives through
 * DepotManager.OnChipExchangeFinished, subscribed only while the window is enabled, and starts a
 * delayed reset and re-render of the same target.
 */
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.equip;
using com.syvanex.item;
using UnityEngine;
using Item = com.syvanex.item.Item;

public class FusionWindow : Window
{
    public GameObject goalchipBtn;
    public ChipsList chipList;
    public UITexture goalChipTexture;
    public UILabel goalChipNameLabel;
    public UILabel goalChipCountLabel;
    public UISlider subChipCountSlider;
    public UILabel subchipCountLabel;
    public UILabel costLabel;

    /// <summary>
    /// Null until RenderTask loads a target, and Reset clears it again; the handlers that divide by
    /// goal.exchangeNum need it set.
    /// </summary>
    Fusion goal;
    /// <summary>
    /// Sum of all picked chip counts, kept in step by the deltas from OnChipCountChanged rather
    /// than recomputed.
    /// </summary>
    int exchangeNum;
    /// <summary>
    /// Selected target id; 0 means none, which RenderTask shows as a prompt. Reset leaves it alone
    /// so DelayRefresh re-renders the same target, and OnDisable clears it.
    /// </summary>
    int id;

    public GameObject confirmChange;

    UIButton confirmBtn;
    public UILabel chatLabel;
    public GameObject wordObj;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(goalchipBtn).onClick += OnGoalChip;
        UIEventListener.Get(confirmChange).onClick += OnConfirmChange;
        confirmBtn = confirmChange.GetComponent<UIButton>();
        ((ChooseGoalchip)DialogMgr.Get("ChooseChips")).goalSelected = OnGoalSelected;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        Reset();
        id = 0;
        DepotManager.OnChipExchangeFinished -= OnChipExchanged;
    }

    void OnChipExchanged(bool ret)
    {
        if (!ret)
        {
            Callboard.Show(30009);
        }
        else
        {
            var item = GameData.instance.getItem(id);
            if (item!=null && goal.exchangeNum > 0)
            {
                // Reports how many targets came from exchangeNum before the refresh resets it,
                // e.g. 7 picked chips at 3 per target gives 2.
                chatLabel.text = TextPool.Get(689, item.name, exchangeNum / goal.exchangeNum);
                TweenScale.Begin(wordObj, 0.5f, Vector3.one * 0.5f, Vector3.one);
            }
        }

        StartCoroutine(DelayRefresh());
    }


    IEnumerator DelayRefresh()
    {
        // Dims the screen for half a second, then rebuilds the list from fresh depot counts.
        UIDimmer.instance.Show(true, true);
        yield return new WaitForSeconds(0.5f);
        UIDimmer.instance.Hide();
        StopCoroutine("RenderTask");
        Reset();
        StartCoroutine("RenderTask");
    }

    public void OnEnable()
    {
        Reset();
        DepotManager.OnChipExchangeFinished += OnChipExchanged;
        wordObj.transform.localScale = Vector3.zero;
        // Stays off until a count change yields at least one whole target.
        confirmBtn.isEnabled = false;
    }



    void OnConfirmChange(GameObject go)
    {
        if (goal == null)
            return;
        // Integer division drops leftover chips, e.g. 7 picked at 3 per target gives 2; the pairs
        // below still carry every picked count, the leftover included.
        var goalCount = exchangeNum/goal.exchangeNum;
        if (goalCount == 0)
            return;
        var cost = goalCount*goal.exchangeGem;
        // Too few gems opens the recharge window instead of sending.
        if (UserManager.GetGem() < cost)
        {
            RechargeManager.ShowRechargeWindow(false);
            return;
        }

        var pairs = new List<Pairs>();
        // Rows with a count of 0 are sent as well.
        foreach (var id in chipList.dataArray)
        {
            pairs.Add(new Pairs {first = id.id, second = id.curCount});
        }
        GsServer.Instance.Send(new CsExchangeParts(goal.partsId, goalCount, pairs));
    }

    void OnGoalChip(GameObject go)
    {
        DialogMgr.Load("ChooseChips", false);
    }

    void Reset()
    {
        chipList.Reset(true);
        goalChipTexture.mainTexture = null;
        goalChipNameLabel.text = string.Empty;
        goalChipCountLabel.text = string.Empty;
        subChipCountSlider.sliderValue = 0;
        costLabel.text = "-";
        subchipCountLabel.text = string.Empty;
        exchangeNum = 0;
        goal = null;
    }

    void OnGoalSelected(int id)
    {
        chatLabel.text = TextPool.Get(688);
        TweenScale.Begin(wordObj, 0.5f, Vector3.one * 0.5f, Vector3.one);
        // Stops any render still running for the previous target before resetting, so it cannot
        // continue into the new target's state.
        StopCoroutine("RenderTask");
        Reset();
        this.id = id;
        StartCoroutine("RenderTask");
    }

    protected override IEnumerator RenderTask()
    {
        if (id == 0)
        {
            chatLabel.text = TextPool.Get(687);
            TweenScale.Begin(wordObj, 0.5f, Vector3.one * 0.5f, Vector3.one);
            yield break;
        }
        goal = GameData.instance.GetFusion(id);

        var availChips = new List<ChipListInfo>();

        var allFusions = GameData.instance.fusions;
        foreach (var fusion in allFusions.Values)
        {
            // Offers only chips whose martial value matches the target's exchange and that the
            // depot actually holds.
            if (fusion.martial != goal.exchange) continue;
            var count = DepotManager.GetItemCount(fusion.partsId);
            if (count == 0)
            {
                continue;
            }

            // curCount is set here before the handler is attached, so the initial 0 raises no
            // event.
            var chipListInfo = new ChipListInfo
            {
                curCount = 0,
                id = fusion.partsId,
                total = count,
            };
            chipListInfo.OnCountChange += OnChipCountChanged;
            availChips.Add(chipListInfo);
        }

        exchangeNum = 0;
        // With exchangeNum just zeroed, these lines show 0 targets, an empty slider, "0/n"
        // leftovers and a cost of 0.
        var goalCount = exchangeNum/goal.exchangeNum;
        goalChipCountLabel.text = goalCount.ToString();
        subChipCountSlider.sliderValue = exchangeNum/(float) goal.exchangeNum - goalCount;
        subchipCountLabel.text = string.Format("{0}/{1}", exchangeNum - goalCount*goal.exchangeNum,
                                               goal.exchangeNum);
        costLabel.text = (goalCount*goal.exchangeGem).ToString();
        chipList.SetDataSouce(availChips);
        var item = GameData.instance.getItem(goal.partsId);
        goalChipNameLabel.text = item.name;
        var iconName = GameData.instance.GetIconPath(item);
        yield return WindowMgr.current.loader.Load(iconName, true, true);
        goalChipTexture.mainTexture = AssetLoader.getResource<Texture2D>(iconName);
        yield return StartCoroutine(chipList.RenderTask());
    }


    void OnChipCountChanged(int id, int countChange)
    {
        exchangeNum += countChange;
        // Example: exchangeNum 7 with 3 per target gives goalCount 2, slider 7/3 - 2 ≈ 0.33, label
        // "1/3" and cost 2 × exchangeGem.
        var goalCount = exchangeNum/goal.exchangeNum;
        goalChipCountLabel.text = goalCount.ToString();
        subChipCountSlider.sliderValue = exchangeNum/(float) goal.exchangeNum - goalCount;
        subchipCountLabel.text = string.Format("{0}/{1}", exchangeNum - goalCount*goal.exchangeNum,
                                               goal.exchangeNum);
        var cost = goalCount*goal.exchangeGem;
        costLabel.text = cost.ToString();

        // The prompt switches to the gem-shortage text when cost exceeds the balance; the button
        // below depends only on goalCount, and the gem check runs again on confirm.
        chatLabel.text = TextPool.Get(cost > UserManager.GetGem() ? 690 : 688);

        confirmBtn.isEnabled = goalCount > 0;
    }
}
