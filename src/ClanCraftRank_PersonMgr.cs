
/// <summary>
/// List component that renders personal craft ranking rows.
/// </summary>
public class ClanCraftRank_PersonMgr : ListComponent<ClanCraftRank_PersonItemData>
{
}
