/*
 * Dialog for spending talent points on a layered list of talents. OnShowDialog builds the rows
 * from GameData and renders them, row items call Highlight through Instance, and the add button
 * spends a point on the focused talent. While enabled it tracks TalentChanged to update the total
 * and set a changed flag. On disable it reports that flag once through Closed, which the opener
 * assigns after loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TalentDlg : Dialog
{
	public UIButton btnAddPoint;
    public UIButton btnClose;
    public UILabel totalPoints;
    public UILabel talentName;
    public UILabel talentDesc;
    public GameObject highLight;
    public TalentLayerMgr talentList;
    public static TalentDlg Instance { get; private set; }

    private TalentListItem focusItem;

    /// <summary>
    /// Called with whether any talent changed while the dialog was open, then cleared in OnDisable,
    /// so each assignment fires at most once.
    /// </summary>
    public Action<bool> Closed;

    private bool changed = false;

    public override void Awake()
    {
        Instance = this;
        UIEventListener.Get(btnAddPoint.gameObject).onClick += OnAddPoint;
        UIEventListener.Get(btnClose.gameObject).onClick += OnClose;
        if (talentList == null)
        {
            talentList = transform.FindChild("List").GetComponent<TalentLayerMgr>();
        }
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Clear resets the changed flag and the focus, so each opening reports only its own
        // changes.
        Clear();
        totalPoints.text = TalentManager.VisibleTalentPoint.ToString();
        TalentManager.TalentChanged += OnTalentChanged;
    }

    public void OnShowDialog()
    {
        if (talentList != null)
        {
            StartCoroutine(RenderListTask());
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        TalentManager.TalentChanged -= OnTalentChanged;
        if (Closed != null)
        {
            Closed(changed);
            Closed = null;
        }
    }

    public void Highlight(TalentListItem item)
    {
        this.focusItem = item;
        highLight.SetActive(true);
        highLight.transform.position = item.transform.position;
        Vector3 p = highLight.transform.localPosition;
        // Zeroing z before the -0.5 offset keeps the marker at a fixed depth whatever the item's
        // own z.
        p.z = 0;
        highLight.transform.localPosition = p + new Vector3(0, 0, -0.5f);
        com.syvanex.data.Talent t = GameData.instance.GetTalent(item.talentid);
        if (t != null)
        {
            talentName.text = t.name;
            talentDesc.text = t.info;
        }
    }

    private void Clear()
    {
        highLight.SetActive(false);
        changed = false;
        this.focusItem = null;
        talentName.text = string.Empty;
        talentDesc.text = string.Empty;
    }

    private void OnTalentChanged(int point)
    {
        changed = true;
        totalPoints.text = point.ToString();
    }

	private void OnAddPoint(GameObject go)
	{
        // -1 is sent when no talent is focused.
        TalentManager.GoAddTalent(focusItem != null ? focusItem.talentid : -1);
	}

	private void OnClose(GameObject go)
	{
		DialogMgr.Hide(this, false);
	}

    private IEnumerator RenderListTask()
    {
        List<TalentLayerData> listData = new List<TalentLayerData>();
        Dictionary<int, List<int>> talents = GameData.instance.UnlockTalents;
        // Each key becomes a row's unlock level and its list the row's talent ids; empty lists are
        // skipped, as are rows whose first talent is unknown or needs more points than
        // TalentPointMax.
        foreach (var unlocks in talents)
        {
            if (unlocks.Value.Count > 0)
            {
                com.syvanex.data.Talent t = GameData.instance.GetTalent(unlocks.Value[0]);
                if (t == null || t.unlockPoints > GameData.instance.TalentPointMax)
                {
                    continue;
                }

                TalentLayerData data = new TalentLayerData();
                data.Init(unlocks.Key, unlocks.Value);
                listData.Add(data);
            }
        }
        talentList.SetDataSouce(listData);
        yield return StartCoroutine(talentList.RenderTask());
    }
}
