/// <summary>
/// Chart kinds of CsGetChart.charttype.
/// </summary>
public enum ChartType
{
    LevelRanking = com.syvanex.chart.CsGetChart.TYPE_RANK,
    RobotKills = com.syvanex.chart.CsGetChart.TYPE_KILL,
    MedalRanking = com.syvanex.chart.CsGetChart.TYPE_MEDAL,
}
