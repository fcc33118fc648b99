public class Itemconf
{
    /// <summary>
    /// Equip slots: 21 and 22 the ammo of the main and minor gun, 50 the knife.
    /// </summary>
    public enum EquipPos
    {
        Bullet = 21,
        Chip = 22,
        Knife = 50,
    }

    public enum Subtype
    {
        Part = GameData.TYPE_GOODS_PART,
    }
}
