/*
 * Shows the post-fight result: the win or loss title, a score count-up, the record or
 * equipment-loss tab, rewards, the repair panel and an effect. Rendering starts in OnEnable when
 * the player's fight detail is present, or waits for FightManager's detail event. OnDisable clears
 * the shared fight result, detail, repair costs and point delta, resets the panels and calls
 * FightManager.CountDown, so each showing uses its data once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using com.syvanex.item;
using com.syvanex.fight;

public class RewardDialog : Dialog
{
	public UILabel mode;
    public CountAnimation score;
	public BattleRecordPanel recordPanel;
	public BattleRewardPanel rewardPanel;
	public EquipLossPanel equipLossPanel;
	public RewardRepairPanel repairPanel;
    public UIImageButton record;
    public UIImageButton equipLoss;
    public UIImageButton back;
    public UIImageButton repair;
    public ParticleSystemController effects;
    public GameObject effectPosProvider;
    public UISprite resultIcon;
    public UIButton btnBeVip;
    public TabEffectHolder EffectHolder;
    public GameObject winHuman;
    public GameObject winZombie;

    /// <summary>
    /// Nearly transparent white, used for the defeat icon in single games.
    /// </summary>
    static readonly Color InVisible = new Color(1f, 1f, 1f, 0.01f);
	// Use this for initialization
    public override void Awake()
    {
        UIEventListener.Get(record.gameObject).onClick += OnRecord;
        UIEventListener.Get(equipLoss.gameObject).onClick += OnEquipLoss;
        UIEventListener.Get(back.gameObject).onClick += OnClose;
        UIEventListener.Get(repair.gameObject).onClick += OnRepair;
        UIEventListener.Get(btnBeVip.gameObject).onClick += OnBeVip;
        // Both tabs keep their pressed look, forming a two-way toggle that OnRecord and
        // OnEquipLoss switch.
        record.holdPressed = equipLoss.holdPressed = true;
        // One loader belongs to the dialog; it is released on every disable and again on destroy.
        loader = gameObject.GetComponent<AssetLoader>();
        if (loader == null) loader = gameObject.AddComponent<AssetLoader>();
    }

	public override void OnEnable()
	{
        base.OnEnable();
        GlobalStatus.rewarding = true;
        equipLoss.isPressed = false;
        // Each showing starts on the record tab.
        record.isPressed = true;

        this.recordPanel.gameObject.SetActive(true);
        this.equipLossPanel.gameObject.SetActive(false);
		if (CurrentRoom.selfFightDetail != null)
		{
			StartCoroutine(RenderTask());
		}
		else
		{
			// Unsubscribed in OnDisable, so a detail that arrives after hiding does not start a
			// render.
			FightManager.onSelfFightDetail += onSelfDetail;
		}
	}

	public override void OnDisable()
	{
        base.OnDisable();
		loader.Release();
        NGUITools.SetActive(this.recordPanel.gameObject, true);
        NGUITools.SetActive(this.equipLossPanel.gameObject, false);
		FightManager.onSelfFightDetail -= onSelfDetail;
        // Cleared here so the next showing waits for fresh data.
        CurrentRoom.fightResult = null;
        CurrentRoom.selfFightDetail = null;
        CurrentRoom.equipRepairCost.Clear();
		UserManager.PointDelta = 0;
        if (effects != null)
        {
            effects.gameObject.SetActive(false);
        }
        if (EffectHolder != null)
        {
            EffectHolder.Active(false);
        }
        rewardPanel.rendered = false;
        recordPanel.Clear();
        GlobalStatus.rewarding = false;
        FightManager.CountDown();
	}
    public void OnDestroy()
    {
        loader.Release();
        loader = null;
    }
	void onSelfDetail()
	{
		StartCoroutine(RenderTask());
	}

    void SetTitle()
    {
        if (CurrentRoom.instance.IsBiochemMode)
        {
            // In this mode, winside 1 is treated as the human side.
            bool isHuman = CurrentRoom.fightResult.winside == 1;
            winHuman.SetActive(isHuman);
            winZombie.SetActive(!isHuman);
            resultIcon.gameObject.SetActive(false);
        }
        else
        {
            winHuman.SetActive(false);
            winZombie.SetActive(false);
            bool win = CurrentRoom.instance.isMyWin;
            resultIcon.gameObject.SetActive(true);
            resultIcon.spriteName = win ? "Icon_Victory" : "Icon_Defeat";
            // Example: a loss in a single game gets the nearly transparent color, while a loss in
            // any other game keeps the icon white.
            resultIcon.color = win || !CurrentRoom.instance.IsSingle ? Color.white : InVisible;
        }
		mode.text = EquipCondition.GetModeName(CurrentRoom.instance.gamemode, CurrentRoom.instance.equiplimitid);
		var fsd = CurrentRoom.selfFightDetail;
		
		// Without detail, the score count-up keeps its previous values.
		if (fsd == null)
			return;
        score.startValue = 0;
        score.valueToChange = fsd.score;
    }

	IEnumerator RenderTask()
	{
        // Waits one frame before drawing.
        yield return 0;
        SetTitle();
        // Only the visible tab is rendered here; the other one renders when its tab is clicked.
        if (recordPanel.gameObject.activeInHierarchy)
        {
            yield return recordPanel.StartCoroutine(recordPanel.Render(loader));
        }
        else if (equipLossPanel.gameObject.activeInHierarchy)
        {
            yield return equipLossPanel.StartCoroutine(equipLossPanel.Render(-1));
        }
        
        // Rewards and then the repair panel render in sequence, after the tab.
        yield return StartCoroutine(rewardPanel.Render());

        yield return StartCoroutine(repairPanel.Render());

        // The effect plays only when no modal is open.
        if (effects != null && effectPosProvider != null && ModalMgr.IsEmpty)
        {
            if (!effects.gameObject.activeInHierarchy)
            {
                effects.gameObject.SetActive(true);
            }
            effects.Play(effectPosProvider.transform.position);
        }
	}
    
    void OnRecord(GameObject go)
    {
        equipLoss.isPressed = false;
        record.isPressed = true;
        NGUITools.SetActive(equipLossPanel.gameObject, false);
        NGUITools.SetActive(recordPanel.gameObject, true);
        recordPanel.StartCoroutine(recordPanel.Render(loader));
        if (EffectHolder != null)
        {
            EffectHolder.Play(go);
        }
    }

    void OnEquipLoss(GameObject go)
    {
        record.isPressed = false;
        equipLoss.isPressed = true;
        NGUITools.SetActive(recordPanel.gameObject, false);
        NGUITools.SetActive(equipLossPanel.gameObject, true);
        equipLossPanel.StartCoroutine(equipLossPanel.Render(-1));
        if (EffectHolder != null)
        {
            EffectHolder.Play(go);
        }
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);

        // TryRepair runs after this dialog is hidden.
        RepairListDialog.TryRepair();
    }
    
	void OnRepair(GameObject go)
	{
		var fsd = CurrentRoom.selfFightDetail;
        if (fsd == null)
            return;
        // A zero cost shows a notice instead of starting a repair.
        if (fsd.reparecost == 0)
        {
            Callboard.Show(317);
            return;
        }
        if (UserManager.CanRepair(fsd.reparecost))
			FightManager.RepairLastEquips();
	}

    void OnBeVip(GameObject go)
    {
        ModalMgr.Load("GoToBuy");
    }
}
