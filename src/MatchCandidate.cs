/*
 * A form where the captain assembles a candidate list in MatchManager.CandicateMember. Enabling
 * the form seeds the list with the first detail member, CandicateChanged events redraw the slots,
 * clicking an empty slot opens an invite dialog, and send submits once at least four candidates
 * are listed. Closing leaves via CR_AWAY_TO_JOINCR, and disabling unsubscribes and clears both the
 * list and the slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.society;

public class MatchCandidate : CloseForm {

    public UILabel Name;
    public UILabel Rule;
    public MatchCommonMember[] members;
    public GameObject send;

    protected override void OnClose(GameObject go)
    {
        FormMgr.Hide(this);
        MatchManager.Leave(CR_AWAY_TO.CR_AWAY_TO_JOINCR);
    }

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(send).onClick += OnSend;

        for (int i = 0; i < members.Length; i++) {
            UIEventListener.Get(members[i].gameObject).onClick += OnMember;
        }

        Name.text = MatchManager.ExtendName;
        Rule.text = TextPool.Get(30018);
    }

    public override void OnEnable()
    {
        base.OnEnable();

        // Clearing first means each opening starts from one entry, the first member of
        // Detail.members.
        MatchManager.CandicateMember.Clear();
        MatchManager.CandicateMember.AddLast(MatchManager.Detail.members.First.Value);

        MatchManager.CandicateChanged += OnCandicateChanged;
    }

    public override void OnDisable()
    {
        base.OnDisable();

        MatchManager.CandicateChanged -= OnCandicateChanged;
        MatchManager.CandicateMember.Clear();

        for (int i = 0; i < members.Length; i++) {
            members[i].Clear();
        }
    }

    private void OnSend(GameObject go)
    {
        // Fewer than 4 candidates, e.g. 3, shows a notice and keeps the form open.
        if (MatchManager.CandicateMember.Count < 4) {
            Callboard.Show(30085);
        } else {
            MatchManager.ApplyCandicate();
            FormMgr.Hide(this);
        }
    }

    private void OnMember(GameObject go)
    {
        MatchCommonMember mmb = go.GetComponent<MatchCommonMember>();
        // A RoleId of 0 or below marks an empty slot; clicks on filled slots do nothing.
        if (mmb != null && mmb.RoleId <= 0) {
            GiftPersonDialog.Show(GiftPersonDialog.Style.Invite_Match_Candidate);
        }
    }

    private void OnCandicateChanged()
    {
        LinkedList<com.syvanex.society.LeagueMemberInfo> candicate = MatchManager.CandicateMember;

        int i = 0;
        // Candidates fill the slots in list order, and any leftover slots are cleared.
        foreach (com.syvanex.society.LeagueMemberInfo info in candicate) {
            members[i++].Render(info);
        }

        while (i < members.Length) {
            members[i++].Clear();
        }
    }
}
