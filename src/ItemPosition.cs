/// <summary>
/// Equip slots: 41 grenade, 42 flash.
/// </summary>
public enum ItemPosition
{
    POSITION_SUB = 41,
    POSITION_AUX = 42,
    POSITION_PROP,
}
