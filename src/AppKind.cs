/// <summary>
/// Concept text ids.
/// </summary>
public enum AppKind
{
    PickEquipText,
    UnloadEquipText,
}
