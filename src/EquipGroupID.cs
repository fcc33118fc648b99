/// <summary>
/// Depot and store groups; the subjoins (goods type 24) sit in the goods group.
/// </summary>
public static class EquipGroupID
{
    public const int Subjoin = GameData.EQUIP_GROUP_AMMO;
}
