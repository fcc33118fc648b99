/// <summary>
/// Audio ids; 42 is the promote success sound also played by PromoteWindow and PromoteLegend.
/// </summary>
public static class CV
{
    public const int Success = 42;
}
