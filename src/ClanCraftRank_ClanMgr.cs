
/// <summary>
/// List component that renders clan craft ranking rows.
/// </summary>
public class ClanCraftRank_ClanMgr : ListComponent<ClanCraftRank_ClanItemData>
{
}
