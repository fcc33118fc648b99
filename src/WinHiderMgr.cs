/// <summary>
/// List component typed for WinHiderData rows; it adds no behaviour.
/// </summary>
public class WinHiderMgr : ListComponent<WinHiderData> {
}
