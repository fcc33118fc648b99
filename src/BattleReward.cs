/*
 * A reward window that renders its five panels in sequence, each one's coroutine finishing before
 * the next starts. Awake sets the static instance and OnDestroy clears it; Show and Hide toggle
 * that instance's GameObject, so they need the window to exist. BattleRewardToolbar implements
 * IToolbar with empty handlers.
 */
using System.Collections;
using com.syvanex;
using com.syvanex.fight;
using com.syvanex.user;
using UnityEngine;

public class BattleReward : Window
{
    public BattleRecordPanel recordPanel;
    public BattleRewardPanel rewardPanel;
    public EquipLossPanel equipLossPanel;
    public RewardRepairPanel repairPanel;
    public RewardHead rewardHead;
    public static BattleReward instance { get; private set; }

    public override void Awake()
    {
        base.Awake();
        instance = this;
    }

    protected override IEnumerator RenderTask()
    {
        yield return StartCoroutine(recordPanel.Render());
        yield return StartCoroutine(rewardPanel.Render());
        yield return StartCoroutine(equipLossPanel.Render());
        yield return StartCoroutine(repairPanel.Render());
        yield return StartCoroutine(rewardHead.Render());
    }

    public static void Show()
    {
        NGUITools.SetActive(BattleReward.instance.gameObject, true);
    }

    public static void Hide()
    {
        NGUITools.SetActive(BattleReward.instance.gameObject, false);
    }

    public override void OnDestroy()
    {
        instance = null;
    }
}

public class BattleRewardToolbar : IToolbar
{
    public void onEquipLoss()
    {
    }

    public void onRecord()
    {
    }

    public void onBack()
    {

    }

    public void onRepair()
    {

    }
}
