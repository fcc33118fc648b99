/// <summary>
/// Four regions, numbered 0 to 3 in declared order.
/// </summary>
public enum RectType
{
    wholeScreen,
    leftHalf,
    rightHalf,
    leftBottom,
}
