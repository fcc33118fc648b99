/// <summary>
/// Special rule ids (room equip limit); 3 is the endless-grenade rule (ALauncher.IsInfinite).
/// </summary>
public enum EquipMode
{
    dagger = 1,
    pistol,
    grenade,
    gunshot,
    onshot,
}
