/// <summary>
/// Game modes.
/// </summary>
public enum MapMode
{
    /// <summary>
    /// The values skip numbers, so a mode's value cannot be derived from its position in the list.
    /// </summary>
    group = 1,
    boom = 2,
    kill = 3,
    dot = 4,
    biomestry = 5,
    dark = 9,
    props = 11,
    pve_survival = 12,
    glass = 13,
    evil = 14,
    terminator = 20,
}
