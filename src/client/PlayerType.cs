namespace client
{
    /// <summary>
    /// Sides in the biochem modes: humans are side 1, zombies side 2.
    /// </summary>
    public static class PlayerType
    {
        public const int Human = 1;
        public const int Zombie = 2;
    }
}
