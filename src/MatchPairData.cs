/*
 * Value bag filled from a LeagueMatchPairInfo plus the season, then passed to MatchPair.Render.
 */
using UnityEngine;

using com.syvanex.society;

public class MatchPairData
{
    public int season;
    public int team1Id;
    public string team1Name;
    public int team2Id;
    public string team2Name;
    public int desttime;
    public int winner;
}
