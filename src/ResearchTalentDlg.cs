/*
 * Dialog for spending research points. EquipTalentMgr fills the talent panel, and a clicked item
 * calls Highlight through the static Instance to select itself and show its name and description.
 * The add button then asks TalentManager to spend a point on that selection. The point total
 * follows ResearchChanged while the dialog is enabled.
 */
using UnityEngine;

public class ResearchTalentDlg : Dialog
{
	public UIButton btnAddPoint;
    public UIButton btnClose;
    public UILabel totalPoints;
    public UILabel talentName;
    public UILabel talentDesc;
    public GameObject highLight;
    public static ResearchTalentDlg Instance { get; private set; }

    private EquipTalentMgr equipTalentMgr;

    /// <summary>
    /// -1 means nothing is selected; it is restored on every disable, so a reopened dialog starts
    /// with no choice and the add button sends -1.
    /// </summary>
    private int selectedTalentId = -1;

    public override void Awake()
    {
        Instance = this;
        UIEventListener.Get(btnAddPoint.gameObject).onClick += OnAddPoint;
        UIEventListener.Get(btnClose.gameObject).onClick += OnClose;
        equipTalentMgr = transform.Find("Talents/Panel").GetComponent<EquipTalentMgr>();
    }

    public void OnShowDialog()
    {
        equipTalentMgr.Show();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        highLight.SetActive(false);
        totalPoints.text = TalentManager.researchPoint.ToString();
        TalentManager.ResearchChanged += OnResearchChanged;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        selectedTalentId = -1;
        highLight.SetActive(false);
        TalentManager.ResearchChanged -= OnResearchChanged;
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    public void Highlight(EquipTalentItem item)
    {
        selectedTalentId = item.talentid;
        com.syvanex.data.ResearchTalent t = GameData.instance.GetResearchTalent(selectedTalentId);
        if (t != null)
        {
            talentName.text = t.name;
            talentDesc.text = t.info;
        }
        else
        {
            talentName.text = talentDesc.text = string.Empty;
        }
        highLight.SetActive(true);
        highLight.transform.position = item.transform.position;
        // The position is first set in world space, then pushed 0.5 toward the camera in local z
        // so the marker draws over the item.
        highLight.transform.localPosition += new Vector3(0, 0, -0.5f);
    }

    private void OnResearchChanged(int point)
    {
        totalPoints.text = point.ToString();
    }

    private void OnAddPoint(GameObject go)
	{
        TalentManager.GoAddResearchTalent(selectedTalentId);
	}

	private void OnClose(GameObject go)
	{
		DialogMgr.Hide(this, false);
	}
}
