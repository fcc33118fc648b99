/// <summary>
/// Hit part numbers of TargetDamage.hitpart: 1 is the head, 2, 3 and 5 the body, 4 the legs.
/// </summary>
public static class HitPart
{
    public const int Body = 2;
}
