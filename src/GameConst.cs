/// <summary>
/// Equip slot keys of PlayerData.equips and the ammo types of PlayerData.mainAmmoType and
/// minorAmmoType (1 and 3 normal, 2 and 4 the VIP ammo).
/// </summary>
public static class GameConst
{
    public const int EquipPos_MainGun = 11;
    public const int EquipPos_VeriationGun = 12;
    public const int EquipPos_Grenade = 41;
    public const int EquipPos_Flash = 42;
    public const int EquipPos_Melee = 50;

    public const int AmmoType_Normal = 1;
    public const int AmmoType_FullOfG = 2;
    public const int AmmoType_FullOfD = 4;
}
