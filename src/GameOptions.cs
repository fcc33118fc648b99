/*
 * Keeps the player's control and HUD settings in Unity PlayerPrefs behind static properties. The
 * static constructor reads the integer options once into private fields. Each integer setter
 * assigns its field and writes the same value back under the same key, so the integer getters
 * never touch PlayerPrefs. The boolean toggles compare against PlayerPrefs in their setters and
 * raise their own event only when the stored value changes. GetIndex, SetIndex and IsVisible let a
 * layout UI read and write these options by LTitle, and DeleteAll restores the integer defaults.
 */
using System;
using UnityEngine;

public class GameOptions
{

	/// <summary>
	/// Not raised by any setter here; code that changes options must call SendChanged itself to
	/// notify listeners.
	/// </summary>
	public static event Action Changed;
	public static void SendChanged() { if (Changed != null) Changed(); }

	public static event Action<bool> VoiceConfigDelegate;
	public static event Action<bool> MiniMapConfigDelegate;
	public static event Action<bool> LerpRotConfigDelegate;
	/// <summary>
	/// The initializers of 1 are overwritten by the static constructor before any member is used.
	/// </summary>
	private static int shortcut_Grenade = 1, red_Pack = 1, shortcut_Flash = 1, shortcut_Switch = 1,locate=1;

	/// <summary>
	/// Runs once before first use of the class; the default constants apply to any key that was
	/// never saved.
	/// </summary>
	static GameOptions()
	{
		fireMode = PlayerPrefs.GetInt("FireMode", Const_FireMode);
		crouch = PlayerPrefs.GetInt("Crouch", Const_Crouch);
		jumpTwins = PlayerPrefs.GetInt("JumpTwins", Const_JumpTwins);
		shortcut_Grenade = PlayerPrefs.GetInt("ShortcutGrenade", Const_Grenade);
		red_Pack = PlayerPrefs.GetInt("RedPack", Const_Pack);
		shortcut_Flash = PlayerPrefs.GetInt("ShortcutFlash", Const_Flash);
		shortcut_Switch = PlayerPrefs.GetInt("ShortcutSwitch", Const_Switch);
		locate= PlayerPrefs.GetInt("Locate", Const_Locate);

	}

	private const int Const_FireMode = 0;
	private const int Const_Fire_Three = 2;
	private const int Const_Crouch = 0;
	private const int Const_JumpTwins = 0;
	private const int Const_Grenade = 1;
	private const int Const_Pack = 1;
	private const int Const_Flash = 1;
	private const int Const_Switch = 1;
	private const int Const_Locate = 1;
	private static int fireMode, crouch, jumpTwins;

	public static int FireMode
	{
		get { return fireMode; }
		// The assignment runs inside the argument, so the cached field and the stored pref get the
		// same value in one step; the other integer setters follow this pattern.
		set { PlayerPrefs.SetInt("FireMode", fireMode = value); }
	}

	public static int Crouch
	{
		get { return crouch; }
		set { PlayerPrefs.SetInt("Crouch", crouch = value); }
	}

	public static int JumpTwins
	{
		get { return jumpTwins; }
		set { PlayerPrefs.SetInt("JumpTwins", jumpTwins = value); }
	}

	/// <summary>投掷武器快捷使用</summary>
	public static int ShortcutGrenade
	{
		get { return shortcut_Grenade; }
		set { PlayerPrefs.SetInt("ShortcutGrenade", shortcut_Grenade = value); }
	}

	/// <summary>红包快捷使用</summary>
	public static int RedPack
	{
		get { return red_Pack; }
		set { PlayerPrefs.SetInt("RedPack", red_Pack = value); }
	}

	/// <summary>闪光灯快捷使用</summary>
	public static int ShortcutFlash
	{
		get { return shortcut_Flash; }
		set { PlayerPrefs.SetInt("ShortcutFlash", shortcut_Flash = value); }
	}

	/// <summary>能量调配快捷使用</summary>
	public static int ShortcutSwitch
	{
		get { return shortcut_Switch; }
		set { PlayerPrefs.SetInt("ShortcutSwitch", shortcut_Switch = value); }
	}

	/// <summary>位置标记快捷使用</summary>
	public static int Locate
	{
		get { return locate; }
		set { PlayerPrefs.SetInt("Locate", locate = value); }
	}

	public static bool VoiceOn
	{
		get { return false; }
		set
		{
			// Compares with the stored value (default 1) so the event fires only on a real change;
			// setting the same value twice writes and notifies once.
			bool v = PlayerPrefs.GetInt("VoiceOn", 1) == 1;
			if (v != value)
			{
				PlayerPrefs.SetInt("VoiceOn", value ? 1 : 0);
				if (VoiceConfigDelegate != null) VoiceConfigDelegate(value);
			}
		}
	}

	public static bool MiniMapOn
	{
		get { return PlayerPrefs.GetInt("MiniMapOn", 1) == 1; }
		set
		{
			bool v = PlayerPrefs.GetInt("MiniMapOn", 1) == 1;
			if (v != value)
			{
				PlayerPrefs.SetInt("MiniMapOn", value ? 1 : 0);
				if (MiniMapConfigDelegate != null) MiniMapConfigDelegate(value);
			}
		}
	}

	public static bool LerpRotationSwitchOn
	{
		// Defaults to 0 when the key is absent, unlike the voice and minimap toggles, which
		// default to 1.
		get { return PlayerPrefs.GetInt("LerpRot", 0) == 1; }
		set {
            bool v = PlayerPrefs.GetInt("LerpRot", 0) == 1;
			if (v != value)
            {
                PlayerPrefs.SetInt("LerpRot", value ? 1 : 0);
				if (LerpRotConfigDelegate != null) LerpRotConfigDelegate(value);
			}
		}
	}

	/// <summary>
	/// True only for FireMode 0, while IsThreeFinger is true only for 2, so a stored 1 makes both
	/// false.
	/// </summary>
	public static bool IsMovable { get { return FireMode == Const_FireMode; } }

	public static bool IsThreeFinger { get { return FireMode == Const_Fire_Three; } }

	/// <summary>
	/// True when Crouch is 0, the default.
	/// </summary>
	public static bool IsCrouch { get { return Crouch == Const_Crouch; } }

	/// <summary>
	/// Inverted test: true for any nonzero JumpTwins, so the default 0 reads as false.
	/// </summary>
	public static bool IsJumpTwins { get { return !(JumpTwins == Const_JumpTwins); } }

	/// <summary>
	/// The shortcut checks are true only for exactly 1, the default; 0 or any other stored value
	/// gives false.
	/// </summary>
	public static bool IsGrenade { get { return ShortcutGrenade == Const_Grenade; } }

	public static bool IsRedPack { get { return RedPack == Const_Pack; } }

	public static bool IsFlash { get { return ShortcutFlash == Const_Flash; } }

	public static bool IsSwitch { get { return ShortcutSwitch == Const_Switch; } }

	/// <summary>
	/// Any title without a case here, such as Trigger, Pose or Locate, is always shown.
	/// </summary>
	public static bool IsVisible(LTitle title)
	{
		switch (title)
		{
			case LTitle.Grenade: return IsGrenade;
			case LTitle.Flash: return IsFlash;
			case LTitle.Switch: return IsSwitch;
			case LTitle.Jump2: return IsJumpTwins;
            case LTitle.RedPack: return IsRedPack;
		}
		return true;
	}

	/// <summary>
	/// Returns 0 for titles without a stored option, which is also the default for FireMode, Crouch
	/// and JumpTwins.
	/// </summary>
	public static int GetIndex(LTitle title)
	{
		switch (title)
		{
			case LTitle.Trigger: return FireMode;
			case LTitle.Pose: return Crouch;
			case LTitle.Grenade: return ShortcutGrenade;
            case LTitle.RedPack: return RedPack;
			case LTitle.Flash: return ShortcutFlash;
			case LTitle.Switch: return ShortcutSwitch;
			case LTitle.Jump2: return JumpTwins;
            case LTitle.Locate: return Locate;
		}
		return 0;
	}

	/// <summary>
	/// Titles without a case are ignored; each handled case persists through its property setter.
	/// </summary>
	public static void SetIndex(LTitle title, int index)
	{
		switch (title)
		{
			case LTitle.Trigger: FireMode = index; break;
			case LTitle.Pose: Crouch = index; break;
			case LTitle.Grenade: ShortcutGrenade = index; break;
			case LTitle.Flash: ShortcutFlash = index; break;
			case LTitle.Switch: ShortcutSwitch = index; break;
			case LTitle.Jump2: JumpTwins = index; break;
            case LTitle.RedPack:
                Debug.Log("index：" + index);
                RedPack = index; break;
            case LTitle.Locate: Locate = index; break;
		}
	}

	/// <summary>
	/// Resets only the eight integer options; the three toggles, DutyEmptyTip and LoadingPicIndex
	/// keep their stored values, and no event is raised.
	/// </summary>
	public static void DeleteAll()
	{
		FireMode = Const_FireMode;
		Crouch = Const_Crouch;
		JumpTwins = Const_JumpTwins;
		ShortcutGrenade = Const_Grenade;
		RedPack = Const_Pack;
		ShortcutFlash = Const_Flash;
		ShortcutSwitch = Const_Switch;
		Locate = Const_Locate;
	}

	public static bool DutyEmptyTip
	{
		// Any nonzero stored value counts as true, and an absent key defaults to true.
		get { return PlayerPrefs.GetInt("DutyEmptyTip", 1) != 0; }
		set { PlayerPrefs.SetInt("DutyEmptyTip", value ? 1 : 0); }
	}

	public static int LoadingPicIndex
	{
		// Stored as given, with no range check.
		get { return PlayerPrefs.GetInt("LoadingPicIndex", 0); }
		set { PlayerPrefs.SetInt("LoadingPicIndex", value); }
	}
}
