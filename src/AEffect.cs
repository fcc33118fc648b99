/// <summary>
/// Only holds the Layer enum; the class has no members of its own.
/// </summary>
public class AEffect
{
    public enum Layer
    {
        Fighter,
    }
}
