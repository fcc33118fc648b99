public enum RangeStyle
{
    /// <summary>
    /// This is the reset value; the other values record why the range ended.
    /// </summary>
    None,
    NoTime,
    NoAmmo,
    NoHP,
}
