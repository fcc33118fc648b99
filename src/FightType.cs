/// <summary>
/// Battle types of BattleManager.Type; quitting an aggressive (ranked) battle warns of a penalty.
/// </summary>
public static class FightType
{
    public const BattleType Aggressive = BattleType.Rank;
}
