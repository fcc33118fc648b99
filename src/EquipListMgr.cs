/// <summary>
/// List component specialised for EquiplistItemData, adding no members.
/// </summary>
public class EquipListMgr : ListComponent<EquiplistItemData> {
}
