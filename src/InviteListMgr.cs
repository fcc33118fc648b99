/// <summary>
/// A list component for BattleInvitationItemData items that adds nothing to ListComponent.
/// </summary>
public class InviteListMgr : ListComponent<BattleInvitationItemData> {
}
