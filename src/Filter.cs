/// <summary>
/// FilterPanel.Show matches these values against each FilterControl's filter field.
/// </summary>
public enum Filter
{
    Currency,
    Weapon,
    Greande,
    Armor,
    Goods,
}
