/// <summary>
/// Percent bonuses of the worn subjoins on the take-in and reload times.
/// </summary>
public class GunBuff
{
    public int takeinAcc;
    public int reloadAcc;
}
