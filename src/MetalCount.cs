/// <summary>
/// Medal counts by kind.
/// </summary>
public class MetalCount
{
    public int gold;
    public int silver;
    public int tong;
}
