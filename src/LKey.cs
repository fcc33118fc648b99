/// <summary>
/// Keys of the layout store; LLayout.DeleteAll covers 0 to 6.
/// </summary>
public enum LKey
{
    Anchor,
    Region,
    Scale,
    X,
    Y,
    Z,
    W,
}
