/*
 * Runs a two-level mode picker. Picking a family fills the mode list, and picking an entry in that
 * list reports its mode and special ids through Selected and then hides the dialog. The static
 * isOnlineGame flag decides which families are shown and whether a family's online or offline mode
 * and special lists are used. Awake wires both list managers' selection events. While the dialog
 * is enabled, a click on the dimmer background goes to onClose. Selected is cleared after each
 * pick, so a caller must assign it again before each showing.
 */
using System;
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class ModeSelectNewDialog : Dialog
{
    public ModeFamilyMgr familyMgr;
    public ModeListMgr listMgr;

    public Action<int, int> Selected;
    /// <summary>
    /// Static, so every instance shares it and it keeps its value between showings; it must be set
    /// before OnShowDialog runs.
    /// </summary>
    public static bool isOnlineGame =false;

    public override void Awake()
    {
        familyMgr.onItemSelected += OnFamilySelected;
        listMgr.onItemSelected += OnModeSelected;
    }

    public void OnShowDialog()
    {
        familyMgr.isOnline = isOnlineGame;
        if (isOnlineGame)
        {
            familyMgr.SetDataSouce(CsGameRuleMgr.instance.Families.Values);
        }else
        {
            familyMgr.SetDataSouce(CsGameRuleMgr.instance.OfflineFamilies);
        }
        
        // The family list renders in a coroutine, so it fills over later frames rather than within
        // this call.
        StartCoroutine(familyMgr.RenderTask());
    }

    public override void OnEnable()
    {
        base.OnEnable();
        UIDimmer.instance.backgroundClickedDelegate = onClose;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        UIDimmer.instance.backgroundClickedDelegate = null;
    }

    private void OnFamilySelected(BaseListItem<GameModeFamily> item)
    {
        GameModeFamily family = item.data;
        LinkedList<ModeListData> ml = new LinkedList<ModeListData>();
        if (isOnlineGame)
        {
            foreach (int md in family.mode)
            {
                ml.AddLast(new ModeListData() 
                {
                    modeid = md,
                });
            }

            // Specials come after the plain modes and all carry mode id 1. For example, mode [3,
            // 4] and special [7] give three entries in that order, and the last one has mode id 1
            // and special id 7.
            foreach (int sp in family.special)
            {
                ml.AddLast(new ModeListData() 
                {
                    modeid = 1,
                    specialid = sp,
                });
            }
        }else
        {
            foreach (int md in family.mode_offline)
            {
                ml.AddLast(new ModeListData()
                {
                    modeid = md,
                });
            }

            foreach (int sp in family.special_offline)
            {
                ml.AddLast(new ModeListData()
                {
                    modeid = 1,
                    specialid = sp,
                });
            }
        }
        listMgr.SetDataSouce(ml);
        StartCoroutine(listMgr.RenderTask());
    }

    private void OnModeSelected(BaseListItem<ModeListData> item)
    {
        // The ids come from listMgr.selectedItem, not from the passed item. With no callback or no
        // selection nothing is reported, but the dialog still closes.
        if (Selected != null && listMgr.selectedItem != null)
        {
            Selected.Invoke(listMgr.selectedItem.data.modeid, listMgr.selectedItem.data.specialid);
        }
        // Cleared before hiding so one assignment fires at most once.
        Selected = null;
        DialogMgr.Hide(this, false);
    }
}
