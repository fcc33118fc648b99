/// <summary>
/// Actions of CsAction, as Warrior.OnAction handles them.
/// </summary>
public enum ActionId
{
    CROUCH = com.syvanex.gclient.CsAction.ACT_CROUCH,
}
