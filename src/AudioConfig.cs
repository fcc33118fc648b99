public class AudioConfig
{
    /// <summary>
    /// AudioProperty.From takes these as ints, so member order sets their meaning.
    /// </summary>
    public enum Gender
    {
        Male,
        Female,
    }

    public enum Language
    {
        English,
        Chinese,
    }
}
