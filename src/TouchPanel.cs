/*
 * Draws an IMGUI toolbar with two tabs on every OnGUI call and dispatches to the draw method of
 * the selected tab. Awake copies the float fields into their string counterparts.
 */
using UnityEngine;

public class TouchPanel : MonoBehaviour
{
	int selectedIndex;
	float fscope;
	float fspeed;
	float ftime;
	float fsize;
	float fdelay;
	string sscope;
	string sspeed;
	string stime;
	string ssize;
	string sdelay;
	readonly static string[] ToolBar = { "自动瞄准", "射击参数" };
	/// <summary>
	/// Computed once, at type initialisation, from the screen size at that moment.
	/// </summary>
	readonly static Rect ContentRect = new Rect(10, 90, Screen.width - 100, Screen.height);

	public void Awake()
	{
		sscope = fscope.ToString();
		sspeed = fspeed.ToString();
		stime = ftime.ToString();
		ssize = fsize.ToString();
		sdelay = fdelay.ToString();
	}

	public void Start()
	{
		selectedIndex = 0;
	}

	public void OnGUI()
	{
		// GUI.Toolbar returns the clicked index, or the index passed in, so the selection persists
		// across frames.
		selectedIndex = GUI.Toolbar(new Rect(10, 50, 160, 30), selectedIndex, ToolBar);
		switch (selectedIndex)
		{
			case 0:
				DrawAiming();
				break;
			case 1:
				DrawTrigger();
				break;
		}
	}

	void DrawAiming()
	{

	}

	void DrawTrigger()
	{

	}
}
