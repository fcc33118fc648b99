public enum Layers
{
    /// <summary>
    /// Robot takes the next value, Config.DropLayer plus 1.
    /// </summary>
    Gun = Config.DropLayer,
    Robot,
}
