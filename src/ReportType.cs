/// <summary>
/// Reasons of CsReport; standing on a hack layer is reported as a wrong position.
/// </summary>
public static class ReportType
{
    public const int CheatForTest = com.syvanex.fight.CsReport.REASON_WRONGPOS;
}
