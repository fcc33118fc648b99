public class EntityRoom
{
    /// <summary>
    /// ECAPTAIN is 0, the default value of this enum.
    /// </summary>
    public enum gamePlayMode
    {
        ECAPTAIN,
    }
}
