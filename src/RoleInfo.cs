public class RoleInfo
{
    /// <summary>
    /// Role ids.
    /// </summary>
    public enum Id
    {
        娜塔莎,
        米歇尔,
    }
}
