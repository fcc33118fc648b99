using UnityEngine;

/// <summary>
/// This script can be attached to the Window panel in order for the game type and
/// new game windows to be shown again on every start after the first one.
/// </summary>

public class UIWindowSelector : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by all instances and kept across scene loads. Only the very first
	/// Start skips reopening the windows.
	/// </summary>
	static bool mFirstTime = true;

	void Start ()
	{
		if (!mFirstTime)
		{
			UIWindow.Show(gameType);
			UIWindow.Show(newGame);
		}

		mFirstTime = false;
	}

	public UIPanel gameType;
	public UIPanel newGame;
}
