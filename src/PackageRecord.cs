public class PackageRecord
{
    /// <summary>
    /// Change codes of DepotManager.onPackageChanged; 1 is an added item.
    /// </summary>
    public enum ChangeType
    {
        PCT_ACQUIRE = 1,
    }
}
