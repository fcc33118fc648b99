/// <summary>
/// Values count from 0 in declaration order, so Gun is 0 and Prop is 7.
/// </summary>
public enum ItemType
{
    Gun,
    Honor,
    Gold,
    AmmoBox,
    BiochemBox,
    HealMe,
    Bomb,
    Prop,
}
