/*
 * Room operation panel for clan-craft rooms, adding a help button and an endless-mode invite. Its
 * Ready override stops the room owner from readying while the left side is below the configured
 * minimum player count.
 */
using UnityEngine;

public class ClanCraftOperPanel : OperPanel
{
    public UIImageButton help;

    protected override void Awake()
    {
        base.Awake();
        UIEventListener.Get(this.help.gameObject).onClick += this.OnHelp;
    }

    void OnHelp(GameObject go)
    {
        HelpDialog.Help(HelpDialog.Type.ClanCraft);
    }

    protected override void OnInvite(GameObject sender)
    {
        GiftPersonDialog.Show(GiftPersonDialog.Style.Invite_Endless);
    }

    protected override void Ready(bool state)
    {
        var curRoom = CurrentRoom.instance;
        // Blocks only the owner's final ready, when everyone else is ready. For example, with
        // endPlayerCount 3 and two players on the left side, a message shows instead of readying.
        if (state && curRoom.isOwner(UserManager.GetUserId()) && curRoom.IsReadyExcept(UserManager.GetUserId())
            && curRoom.GetPlayers((int)CurrentRoom.Side.Left).Count < CsGlobalConfig.instance.endPlayerCount)
        {
            Callboard.Show(30013, CsGlobalConfig.instance.endPlayerCount);
            return;
        }

        base.Ready(state);
    }
}
