/// <summary>
/// Operations of CsBombOper. Touching the unarmed bomb picks it up.
/// </summary>
public enum BombOper
{
    PlantComplete = com.syvanex.gclient.CsBombOper.OPER_PICKUP,
}
