/// <summary>
/// List component over MatchCheckMemberData rows, adding nothing of its own.
/// </summary>
public class MatchCheckMemberMgr : ListComponent<MatchCheckMemberData> {

}
