/*
 * A read-only view of the candidate list, redrawn on each CandicateChanged. The first entry
 * renders in the captain slot and the rest fill the member slots. A StateChanged with
 * knockoutstatus 3 swaps this form for MatchWindow. marshal and unmarshal keep the label and slot
 * references in a ResourceHolder in a fixed order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.society;
using com.syvanex.io;

public class MatchCandidateView : CloseForm, IMarshalableBehavior {

    public const int MarshalId = 10;

    public UILabel labelName;
    public MatchCommonMember captain;
    public MatchCommonMember[] members;

    protected override void OnClose(GameObject go)
    {
        base.OnClose(go);
        MatchManager.Leave(CR_AWAY_TO.CR_AWAY_TO_JOINCR);
    }

    public override void OnEnable()
    {
        base.OnEnable();

        // Draws once right away, so the form is filled before any event arrives.
        OnInfoChanged();
        OnMemberChanged();

        MatchManager.CandicateChanged += OnMemberChanged;
        MatchManager.StateChanged += OnCreateSuccess;
    }

    public override void OnDisable()
    {
        base.OnDisable();

        MatchManager.CandicateChanged -= OnMemberChanged;
        MatchManager.StateChanged -= OnCreateSuccess;
    }

    private void OnInfoChanged()
    {
        labelName.text = MatchManager.Detail.detail.name;
    }

    private void OnMemberChanged()
    {
        LinkedList<com.syvanex.society.LeagueMemberInfo> candicate = MatchManager.CandicateMember;
        int i = 0;
        
        LinkedListNode<com.syvanex.society.LeagueMemberInfo> node = candicate.First;
        captain.Render(node.Value);
        node = node.Next;
        
        for (; node != null; node = node.Next) {
            members[i++].Render(node.Value);
            // Stops when i reaches the slot count, so candidates beyond the captain plus the slots
            // are not shown.
            if (i > members.Length - 1) {
                break;
            }
        }
        
        // Clears every remaining slot when fewer candidates fill the list.
        while (i < members.Length) {
            members[i++].Clear();
        }
    }

    private void OnCreateSuccess()
    {
        if (MatchManager.Detail.knockoutstatus == 3) {
            FormMgr.Hide(this);
            WindowMgr.LoadWindow("MatchWindow");
        }
    }

    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder rh = GetComponent<ResourceHolder>();
        if (rh == null) {
            rh = gameObject.AddComponent<ResourceHolder>();
        }

        // The layout is [labelName, captain, members...]. With 3 members the array has 5 entries,
        // and the members sit at indices 2 to 4.
        rh.holdedResource = new UnityEngine.Object[2 + members.Length];
        rh.holdedResource[0] = labelName;
        rh.holdedResource[1] = captain;
        
        int i = 0;
        int j = 2;
        for (; i < members.Length; ++j, ++i) {
            rh.holdedResource[j] = members[i];
        }

        // The stream comes back untouched; only the holder array is written.
        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder ro = GetComponent<ResourceHolder>();
        // Without a holder, the serialized fields stay as they are.
        if (ro == null) {
            return os;
        }

        labelName = (UILabel)ro.holdedResource[0];
        captain = (MatchCommonMember)ro.holdedResource[1];
        // The slot count comes from the array, 2 fewer than its length, which matches marshal's
        // layout.
        members = new MatchCommonMember[ro.holdedResource.Length - 2];

         int i = 0;
        int j = 2;
        for (; i < members.Length; ++j, ++i) {
            members[i] = (MatchCommonMember)ro.holdedResource[j];
        }

        return os;
    }
}
