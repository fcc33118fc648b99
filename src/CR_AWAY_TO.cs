/// <summary>
/// Leave codes for CsLeagueLeave; 3 is the candidate list (MatchManager.Leave).
/// </summary>
public static class CR_AWAY_TO
{
    public const int CR_AWAY_TO_JOINCR = 3;
}
