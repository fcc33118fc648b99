/// <summary>
/// Low 3 bits of Warrior.curPosIdx, which starts at 1 (standing).
/// </summary>
public enum EPose
{
    Stand = 1,
    Crouch,
    Jump,
}
