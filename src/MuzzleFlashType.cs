/// <summary>
/// None is the first value, so an unset field means no flash.
/// </summary>
public enum MuzzleFlashType
{
    None,
    Type_1,
    Type_2,
}
