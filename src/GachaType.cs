/// <summary>
/// GachaPrizeDialog.OnAgain maps Low to honor draws, Mid to gem draws and High to big draws.
/// </summary>
public enum GachaType
{
    Low,
    Mid,
    High,
}
