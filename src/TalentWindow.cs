/*
 * Talent window with three tab panels (talent levels, research, chip bonuses) and buttons that
 * open the talent, research, reset and upgrade screens. Tabs switch panels through TabPanel and
 * RenderPanel, which keep one pressed tab and one active panel, and RenderTask shows the
 * remembered panel each time the window renders. While enabled it follows TalentManager events to
 * update the point labels and flags and to refresh the graph and income rows after a reset or full
 * sync. Closing the talent dialog with changes spawns an effect over the graph.
 */
using System.Collections;
using UnityEngine;

public class TalentWindow : Window
{

    public GameObject talentLevel;
    public GameObject talentResearch;
    public GameObject chipAddition;
    public UIImageButton tabTalentLevel;
    public UIImageButton tabTalentResearch;
    public UIImageButton tabChipAddition;
    public UIButton btnLevelUpgrade;
    public UILabel lblLevelUpgrade;
    public TalentGraph talentGraph;
    public TalentIncome[] talentIncomes;
    public GameObject resetTalentPoints;
    public UIButton btnEquipUpgrade;
    public UIButton btnStrengthen;
    public UILabel lblEquipUpgrade;
    public ResearchIncome[] researchIncomes;
    public GameObject resetResearchPoints;
    public GameObject graphEffect;
    public Transform graphTransform;
    private GameObject graphFvx;
    public ChipAdditionMgr chipAdditions;

    private FlagHolder talengFlag;
    private FlagHolder researchFlag;

	public override void Awake () {
        base.Awake();
        // When no ChipAdditionMgr is assigned, it is found under Buff/ChipList, whose SideRecord
        // first unmarshals its stored octets.
        if (chipAdditions == null)
        {
            var chipList = transform.FindChild("Buff/ChipList");
            if (chipList != null)
            {
                SideRecord sr = chipList.GetComponent<SideRecord>();
                if (sr != null)
                {
                    sr.DoMarshal().unmarshal(sr.octets);
                }
                chipAdditions = chipList.GetComponent<ChipAdditionMgr>();
            }
        }

        UIEventListener.Get(btnLevelUpgrade.gameObject).onClick += OnLevelUpdate;
        UIEventListener.Get(btnEquipUpgrade.gameObject).onClick += OnEquipUpdate;
        UIEventListener.Get(btnStrengthen.gameObject).onClick += OnStrengthen;
        UIEventListener.Get(resetTalentPoints.gameObject).onClick += OnResetTalent;
        UIEventListener.Get(resetResearchPoints.gameObject).onClick += OnResetResearch;

        talengFlag = btnLevelUpgrade.GetComponent<FlagHolder>();
        researchFlag = btnEquipUpgrade.GetComponent<FlagHolder>();

        tabTalentLevel.openSelect = tabTalentResearch.openSelect = tabChipAddition.openSelect = true;

        UIEventListener.Get(tabTalentLevel.gameObject).onPress += OnTabTalentLevel;
        UIEventListener.Get(tabTalentResearch.gameObject).onPress += OnTabTalentResearch;
        UIEventListener.Get(tabChipAddition.gameObject).onPress += OnTabChipAddition;

        // All panels start hidden; RenderPanel activates one.
        talentLevel.SetActive(false);
        talentResearch.SetActive(false);
        chipAddition.SetActive(false);
	}

    public void OnEnable()
    {
        // Labels and flags are filled from current values first, so they are right before any
        // event arrives.
        OnTalentChanged(TalentManager.VisibleTalentPoint);
        OnResearchChanged(TalentManager.researchPoint);
        TalentManager.TalentChanged += OnTalentChanged;
        TalentManager.ResearchChanged += OnResearchChanged;
        TalentManager.AllSync += OnAllSync;
        TalentManager.TalentReset += OnReset;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        TalentManager.TalentChanged -= OnTalentChanged;
        TalentManager.ResearchChanged -= OnResearchChanged;
        TalentManager.AllSync -= OnAllSync;
        TalentManager.TalentReset -= OnReset;
        ClearEffect();
        // Clearing the selection on disable lets the next RenderTask activate the remembered panel
        // again.
        ClearSelected();
    }

    protected override IEnumerator RenderTask()
    {
        RenderPanel(panelType);
        yield break;
    }

    public enum PanelType : int
    {
        Talent_Level,
        Talent_Research,
        Chip_Addition,
    }

    /// <summary>
    /// Defaults to Talent_Level, the enum's first value, and is kept across enable cycles.
    /// </summary>
    private PanelType panelType;
    private UIImageButton selectedBtn;
    private GameObject selectdPanel;

    private void RenderPanel(PanelType type)
    {
        // The previous tab is released and its panel hidden before the new pair is chosen, so only
        // one stays active.
        ClearSelected();
        switch (type)
        {
            case PanelType.Talent_Level:
                selectedBtn = tabTalentLevel;
                selectdPanel = talentLevel;
                break;
            case PanelType.Talent_Research:
                selectedBtn = tabTalentResearch;
                selectdPanel = talentResearch;
                break;
            case PanelType.Chip_Addition:
                selectedBtn = tabChipAddition;
                selectdPanel = chipAddition;
                break;
        }

        selectedBtn.isPressed = true;
        selectdPanel.SetActive(true);
        // Any graph effect is removed on every panel switch.
        ClearEffect();

        if (type == PanelType.Chip_Addition)
        {
            // The chip panel is refilled from GameData.GiftChips each time it is shown.
            chipAdditions.SetDataSouce(GameData.instance.GiftChips);
            StartCoroutine(chipAdditions.RenderTask());
        }
    }

    private void ClearEffect()
    {
        if (graphFvx != null)
        {
            GameObject.Destroy(graphFvx);
            graphFvx = null;
        }
    }

    private void ClearSelected()
    {
        if (selectedBtn != null)
        {
            selectedBtn.isPressed = false;
            selectedBtn = null;
        }
        if (selectdPanel != null)
        {
            selectdPanel.SetActive(false);
            selectdPanel = null;
        }
    }

    private void OnTalentChanged(int point)
    {
        lblLevelUpgrade.text = TextPool.Get(TextEnum.TALENT_CAN_UP, point);
        // The flag shows when any talent point is spendable: 0 hides it and 3 shows it.
        FlagHolder.Changed(talengFlag, point > 0);
    }

    private void OnResearchChanged(int point)
    {
        lblEquipUpgrade.text = TextPool.Get(TextEnum.TALENT_CAN_UP, point);
        // Unlike the talent flag, this one follows TalentManager.VisibleResearchPoint rather than
        // the value passed in.
        FlagHolder.Changed(researchFlag, TalentManager.VisibleResearchPoint > 0);
    }

    private void OnAllSync()
    {
        // A full sync refreshes both the talent and the research parts.
        OnReset(1);
        OnReset(2);
    }

    /// <summary>
    /// Type 1 refreshes the talent label, graph and incomes, and type 2 the research label and
    /// incomes; other values do nothing.
    /// </summary>
    private void OnReset(int type)
    {
        switch (type)
        {
            case 1:
                OnTalentChanged(TalentManager.VisibleTalentPoint);
                talentGraph.Refresh();
                for (int i = 0; i < talentIncomes.Length; ++i)
                {
                    talentIncomes[i].Refresh();
                }
                break;
            case 2:
                OnResearchChanged(TalentManager.researchPoint);
                for (int i = 0; i < researchIncomes.Length; ++i)
                {
                    researchIncomes[i].Refresh();
                }
                break;
        }
    }

    private void OnLevelUpdate(GameObject go)
    {
        TalentDlg dlg = (TalentDlg)DialogMgr.Load("TalentDialog", false);
        if (dlg != null)
        {
            // TalentDlg calls this once when it is disabled, passing whether any talent changed
            // while it was open.
            dlg.Closed = TalentDlgClosed;
        }
    }

    private void TalentDlgClosed(bool changed)
    {
        // A previous effect is destroyed before a new one is spawned.
        if (graphFvx != null)
        {
            GameObject.Destroy(graphFvx);
        }
        if (changed)
        {
            graphFvx = (GameObject)GameObject.Instantiate(graphEffect);
            graphFvx.transform.parent = this.graphTransform;
            // The effect is parented to graphTransform and placed one unit toward the camera with
            // identity rotation and unit scale in that space.
            graphFvx.transform.localPosition = Vector3.back;
            graphFvx.transform.localRotation = Quaternion.identity;
            graphFvx.transform.localScale = Vector3.one;
        }
    }

    private void OnEquipUpdate(GameObject go)
    {
        DialogMgr.Load("ResearchTalent", false);
    }

    private void OnStrengthen(GameObject go)
    {
		// The upgrade list opens only when Deblocker reports Enhance as open.
		if (Deblocker.CheckOpen("Enhance", true))
        {
	        WindowMgr.LoadWindow("UpgradeListWindow");
		}
    }

    /// <summary>
    /// Both reset buttons share one ResetTalent dialog and differ only in the price id passed to
    /// Show.
    /// </summary>
    private void OnResetTalent(GameObject go)
    {
        TalentResetDlg dlg = (TalentResetDlg)DialogMgr.Load("ResetTalent", false);
        if (dlg != null)
        {
            dlg.Show(TalentResetDlg.Price_Talent);
        }
    }

    private void OnResetResearch(GameObject go)
    {
        TalentResetDlg dlg = (TalentResetDlg)DialogMgr.Load("ResetTalent", false);
        if (dlg != null)
        {
            dlg.Show(TalentResetDlg.Price_Research);
        }
    }

    /// <summary>
    /// Tabs react on press-down only; a release passes false and is ignored.
    /// </summary>
    private void OnTabTalentLevel(GameObject go, bool press)
    {
        if (press)
        {
            TabPanel(PanelType.Talent_Level);
        }
    }

    private void OnTabTalentResearch(GameObject go, bool press)
    {
        if (press)
        {
            TabPanel(PanelType.Talent_Research);
        }
    }

    private void OnTabChipAddition(GameObject go, bool press)
    {
        if (press)
        {
            TabPanel(PanelType.Chip_Addition);
        }
    }

    private void TabPanel(PanelType type)
    {
        // Pressing the current tab again does nothing, so the panel is not rebuilt.
        if (type == panelType)
            return;
        panelType = type;
        RenderPanel(panelType);
    }
}
