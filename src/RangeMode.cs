/// <summary>
/// Range run styles compared with RangeServer.RangeStyle.
/// </summary>
public static class RangeMode
{
    public const RangeStyle Exam = RangeStyle.None;
}
