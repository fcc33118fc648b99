/// <summary>
/// Store tabs, numbered as the item groups GameData.getGroupItems reads.
/// </summary>
public enum ShopType
{
    WEAPONS = GameData.EQUIP_GROUP_WEAPON,
    ARMOR = GameData.EQUIP_GROUP_ARMOR,
    GRENADEGROUP = GameData.EQUIP_GROUP_GRENADE,
    GOODS = GameData.EQUIP_GROUP_AMMO,
    CHARCTERS = GameData.EQUIP_GROUP_ROLE,
    HOT = GameData.EQUIP_GROUP_HOT,
}
