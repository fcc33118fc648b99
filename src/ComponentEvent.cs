/// <summary>
/// Holds the two string names used for component hide and show events.
/// </summary>
public static class ComponentEvent
{

	public static string OnHide = "onHide";

	public static string OnShow = "onShow";
	
}
