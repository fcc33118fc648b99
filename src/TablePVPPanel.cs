/*
 * Table panel for two-sided rooms. It tags its two BattleSide views with side ids 1 and 2 and
 * renders each one from CurrentRoom's player list for that side. Room messages go to whichever
 * side accepts them first. The change-camp button asks FightManager to move the player to the
 * opposite side when that side has room.
 */
using UnityEngine;
using System;

public class TablePVPPanel : TablePanel
{
    public UIDraggablePanel panel;
    public BattleSide police;
    public BattleSide terrist;
    public GameObject titlePersonal;
    public GameObject titleCamp;
    public GameObject changeCamp;

    protected override void Awake()
    {
        base.Awake();
        police.sideid = 1;
        terrist.sideid = 2;
        UIEventListener.Get(changeCamp).onClick += OnChangeCamp;
    }

    public override void Render()
    {
        base.Render();

        var isSingle = CurrentRoom.instance.IsSingle;
        // The camp title shows for team rooms and the personal title for single rooms.
        titleCamp.SetActive(!isSingle);
        titlePersonal.SetActive(isSingle);

        var policeGroup = CurrentRoom.instance.GetPlayers(1);
        var p1 = new BattleSidePlayer[policeGroup.Count];
        policeGroup.CopyTo(p1, 0);
        police.Render(p1);

        var terristGroup = CurrentRoom.instance.GetPlayers(2);
        var p2 = new BattleSidePlayer[terristGroup.Count];
        terristGroup.CopyTo(p2, 0);
        terrist.Render(p2);

        if (panel != null)
        {
            panel.ClearMove();
        }
    }

    protected override void onRoomMessage(int roleid, string content)
    {
        // police.onRoomMessage returns whether it handled the message; only unhandled ones reach
        // terrist.
        if (!police.onRoomMessage(roleid, content))
        {
            terrist.onRoomMessage(roleid, content);
        }
    }

    protected void OnChangeCamp(GameObject go)
    {
        int oppSide = CurrentRoom.ReverseSide(CurrentRoom.instance.selfSide);
        // A ReverseSide result of 4 means no move is attempted, so the click does nothing.
        if (oppSide != 4)
        {
            var playercount = CurrentRoom.instance.GetPlayers(oppSide).Count;
            // If the opposite side is already at or above playerLimits, a notice is shown and no
            // request is sent.
            if (playercount >= CurrentRoom.instance.playerLimits)
            {
                Callboard.Show(310);
                return;
            }
            FightManager.ChangeSide(oppSide, CurrentRoom.instance.id);
        }
    }
}
