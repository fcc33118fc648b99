public class IDCSPVP
{
    /// <summary>
    /// Game modes; 2 is the bomb mode.
    /// </summary>
    public static class Gamemode
    {
        public const int CTF = 2;
    }
}
