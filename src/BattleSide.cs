/*
 * Shows one team's slots in a battle room as a row of MemberSideItem entries. Render fills slots
 * from the given players. On PvP sides it also pads with empty slots up to half the room limit,
 * then hides whatever is left. Clicks either ask to move the local player to this side or open a
 * dialog about another player. Hiding loops stop at the first inactive slot, so active slots must
 * form an unbroken run from index 0.
 */
using UnityEngine;

using GFight = global::com.syvanex.fight;
using GRoom = global::com.syvanex.room;

public class BattleSide:MonoBehaviour
{
    public MemberSideItem[] members;
	public	int				sideid;
    const int side = 2;
    public void Awake()
    {
        foreach (MemberSideItem item in members)
        {
            UIEventListener.Get(item.addPlayer.gameObject).onClick += onChangeSide;
            UIEventListener.Get(item.playerCard.gameObject).onClick += onSetPlayer;
        }

        // Starts every slot hidden. Render later reactivates only the slots it needs.
        int i = 0;
        while (i < members.Length)
        {
            if (!members[i].gameObject.activeSelf)
                break;

            NGUITools.SetActive(members[i++].gameObject, false);
        }
    }

    public void Reset() {
        foreach (MemberSideItem item in members) {
            if (item != null) {
                NGUITools.SetActive(item.gameObject, false);
            }
        }
    }
	
	void 	onSetPlayer(GameObject sender)
    {
        // The click comes from the card, whose parent object carries the MemberSideItem.
        MemberSideItem item = sender.transform.parent.GetComponent<MemberSideItem>();
        int userid = UserManager.GetUserId();
        // Clicking your own card does nothing; only other players open the dialog.
        if (item.roleid != userid)
        {
            BattleRoomDialog dialog = (BattleRoomDialog)DialogMgr.Load("BattleRoomDialog");
            if (dialog != null)
			{
			    dialog.SetTarget(item.roleid, false, item.serverid);
			}
        }
	}
	
	void 	onChangeSide(GameObject sender)
	{
        int curSide = CurrentRoom.instance.selfSide;
        // Asks the server only when the player is not already on this side.
        if (curSide != this.sideid)
        {
            FightManager.ChangeSide(this.sideid, CurrentRoom.instance.id);
        }
	}

	public void Render(BattleSidePlayer[] players)
	{
        int limit = CurrentRoom.instance.playerLimits;
        if (!CurrentRoom.instance.IsPvE)
        {
            // In PvP each side gets half the room, for example a limit of 8 gives 4 slots per
            // side.
            limit /= 2;
        }

        int idx = 0;
        foreach (BattleSidePlayer player in players)
        {
            if (idx >= members.Length)
                break;

            MemberSideItem member = members[idx++];
            if (!member.gameObject.activeSelf)
                NGUITools.SetActive(member.gameObject, true);

            member.StartCoroutine(member.Render(player));
        }

        // PvP sides show empty open slots, rendered with null, up to the per-side limit; PvE sides
        // get none.
        if (!CurrentRoom.instance.IsPvE)
        {
            while (idx < limit && idx < members.Length)
            {
                MemberSideItem member = members[idx++];
                if (!member.gameObject.activeSelf)
                    NGUITools.SetActive(member.gameObject, true);

                member.StartCoroutine(member.Render(null));
            }
        }

        // Hides leftover slots from an earlier, larger render.
        while (idx < members.Length)
        {
            if (!members[idx].gameObject.activeSelf)
                break;
            NGUITools.SetActive(members[idx++].gameObject, false);
        }
    }

    /// <summary>
    /// Returns true only when one of this side's slots belongs to the sender and shows the text in
    /// its chat bubble.
    /// </summary>
    public bool onRoomMessage(int roleId, string content)
    {
        foreach (MemberSideItem item in members)
        {
            if (item.roleid == roleId)
            {
                item.chatObject.SetText(content);
                return true;
            }
        }
        return false;
    }

    public void OnDisable()
    {
        int count = 0;
        while (count < members.Length)
        {
            if (!members[count].gameObject.activeSelf)
                break;
            NGUITools.SetActive(members[count++].gameObject, false);
        }
    }
}

/// <summary>
/// One player's data as passed to Render and to each slot.
/// </summary>
public class BattleSidePlayer
{
    public int roleid;
    public GFight.PlayerInfo playerInfo;
    public GRoom.PlayerGunPartsInfo gunparts;
}
