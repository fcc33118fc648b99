/// <summary>
/// Asks before joining a room whose equipment limit the player does not meet; confirming joins the
/// room set in roomid.
/// </summary>
public class ConfirmJoin : ConfirmDialog
{
    public int roomid;

    public override void onConfirm()
    {
        FightManager.JoinRoom(roomid, true);
        base.onConfirm();
        DialogMgr.Hide(this);
    }
}
