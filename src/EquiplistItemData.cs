//每个Item的数据 
public class EquiplistItemData {
    /// <summary>
    /// Sole field, a plain public int that is zero until assigned.
    /// </summary>
    public int tab;
}
