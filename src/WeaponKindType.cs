/// <summary>
/// Weapon act types, numbered as Locomation.WeaponType.
/// </summary>
public enum WeaponKindType
{
    C4 = (int)Locomation.WeaponType.C4,
}
