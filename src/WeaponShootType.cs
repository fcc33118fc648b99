/// <summary>
/// Values of AWeapon.shootType; 2 keeps firing while pressed and recovers on release (GamePad).
/// </summary>
public static class WeaponShootType
{
    public const int Keep = 2;
}
