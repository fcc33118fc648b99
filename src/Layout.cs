/*
 * Stores each on-screen control's anchor, region, position, scale and size in PlayerPrefs under
 * "Title_Key" names, with compiled defaults. It converts between those values and scene positions
 * in a virtual space whose height is UIRoot.ManualHeight. Layout places a transform from the
 * stored values. LMove lets the player drag an element and writes back through Position, the
 * inverse of Layout, while LZoom pinch-scales an element and stores its Scale. The Rect helpers
 * turn stored values into pixel rectangles, and a cached trigger width is kept current by
 * Initialize, SetFloat and DeleteAll.
 */
using UnityEngine;
using System.Collections.Generic;

public static class LLayout
{
	public const float Margin = 44f;

	/// <summary>
	/// Anchor and region values are bit sets of these four sides, and All sets every side.
	/// </summary>
	public const int T = 1;
	public const int R = 2;
	public const int B = 4;
	public const int L = 8;
	public const int All = 15;

	/// <summary>
	/// Anchor 12 is B|L, so Rocker X/Y are offsets from the bottom-left corner. Region 13 lacks R,
	/// so LMove keeps the rocker in the left half.
	/// </summary>
	const int Rocker_Anchor = 12;
	const int Rocker_Region = 13;
	const float Rocker_Scale = 1.0f;
	const float Rocker_X = 220f;
	const float Rocker_Y = 210f;
	const float Rocker_Z = 2f;
	
	/// <summary>
	/// Anchor 6 is R|B. Region 7 lacks L, which keeps the trigger in the right half.
	/// </summary>
	const int Trigger_Anchor= 6;
	const int Trigger_Region = 7;
	const float Trigger_Scale = 1.0f;
	const float Trigger_X = -220f;
	const float Trigger_Y = 210f;
	const float Trigger_Z = 2f;
	
	const float Trigger_W = 70f;

	const int Pose_Anchor = 12;
	const int Pose_Region = 13;
	const float Pose_Scale = 1.0f;
	const float Pose_X = 64f;
	const float Pose_Y = 64f;
	const float Pose_W = 84f;

	const int Jump_Anchor = 6;
	const float Jump_Scale = 1.0f;
	const float Jump_X = -64f;
	const float Jump_Y = 64f;
	
	const int Weapon_Anchor = 6;
	const float Weapon_Scale = 1.0f;
	const float Weapon_X = -466f;
	const float Weapon_Y = 56f;
	
	const int Reload_Anchor = 6;
	const float Reload_Scale = 1.0f;
	const float Reload_X = -314f;
	const float Reload_Y = 56f;
	
	const int Bullet_Anchor= 6;
	const float Bullet_Scale = 1.0f;
	const float Bullet_X = -618f;
	const float Bullet_Y = 56f;
	
	const int Intro_Anchor = 12;
	const float Intro_Scale = 1.0f;
	const float Intro_X = 270f;
	const float Intro_Y = 56f;
	
	/// <summary>
	/// Anchor 2 sets only R, so X is measured from the right edge and Y from the vertical center.
	/// </summary>
	const int Pick_Anchor = 2;
	const float Pick_Scale = 1.0f;
	const float Pick_X = -240f;
	const float Pick_Y = 100f;
	
	const int Sight_Anchor = 2;
	const float Sight_Scale = 1.0f;
	const float Sight_X = -56f;
	const float Sight_Y = 32f;
	
	const int FireAuto_Anchor = 8;
	const float FireAuto_Scale = 1.0f;
	const float FireAuto_X = 100f;
	const float FireAuto_Y = -16f;
	
	const int Chop_Anchor = 2;
	const float Chop_Scale = 1.0f;
	const float Chop_X = -56f;
	const float Chop_Y = -76f;
	
	const int Telescope_Anchor = 8;
	const float Telescope_Scale = 1.0f;
	const float Telescope_X = 56f;
	const float Telescope_Y = 48f;
	
	const int Grenade_Anchor = 2;
	const int Grenade_Region = 7;
	const float Grenade_Scale = 1.0f;
	const float Grenade_X = -56f;
	const float Grenade_Y = 144f;
	
	const float Grenade_W = 90f;

	const int Flash_Anchor = 2;
	const int Flash_Region = 7;
	const float Flash_Scale = 1.0f;
	const float Flash_X = -56f;
	const float Flash_Y = 254f;
	
	const float Flash_W = 90f;
	
	const int Switch_Anchor = 6;
	const float Switch_Scale = 1.0f;
	const float Switch_X = -196f;
	const float Switch_Y = 64f;
	
	const int Jump2_Anchor = 12;
	const float Jump2_Scale = 1.0f;
	const float Jump2_X = 64f;
	const float Jump2_Y = 250f;
	
	/// <summary>
	/// Anchor 9 is T|L, so offsets are measured from the top-left corner.
	/// </summary>
	const int NavMap_Anchor = 9;
	const float NavMap_Scale = 1.0f;
	const float NavMap_X = 220f;
	const float NavMap_Y = -165f;

	/// <summary>
	/// Keys must match LayName output exactly (title, underscore, key name), or lookups fall back
	/// to 0.
	/// </summary>
	static Dictionary<string, int> intDefaults = new Dictionary<string, int>()
	{
		{ "Rocker_Anchor", LLayout.Rocker_Anchor },
		{ "Trigger_Anchor", LLayout.Trigger_Anchor },
		{ "Pose_Anchor", LLayout.Pose_Anchor },
		{ "Jump_Anchor", LLayout.Jump_Anchor },
		{ "Weapon_Anchor", LLayout.Weapon_Anchor },
		{ "Reload_Anchor", LLayout.Reload_Anchor },
		{ "Bullet_Anchor", LLayout.Bullet_Anchor },
		{ "Intro_Anchor", LLayout.Intro_Anchor },
		{ "Pick_Anchor", LLayout.Pick_Anchor },
		{ "Sight_Anchor", LLayout.Sight_Anchor },
		{ "FireAuto_Anchor", LLayout.FireAuto_Anchor },
		{ "Chop_Anchor", LLayout.Chop_Anchor },
		{ "Telescope_Anchor", LLayout.Telescope_Anchor },
		{ "Grenade_Anchor", LLayout.Grenade_Anchor },
		{ "Flash_Anchor", LLayout.Flash_Anchor },
		{ "Switch_Anchor", LLayout.Switch_Anchor },
		{ "Jump2_Anchor", LLayout.Jump2_Anchor },
		{ "NavMap_Anchor", LLayout.NavMap_Anchor },
		
		{ "Rocker_Region", LLayout.Rocker_Region },
		{ "Trigger_Region", LLayout.Trigger_Region },
		{ "Pose_Region", LLayout.Pose_Region },
		{ "Grenade_Region", LLayout.Grenade_Region },
		{ "Flash_Region", LLayout.Flash_Region },
		
		{ "Jump_Region", LLayout.All },
		{ "Weapon_Region", LLayout.All },
		{ "Reload_Region", LLayout.All },
		{ "Bullet_Region", LLayout.All },
		{ "Intro_Region", LLayout.All },
		{ "Pick_Region", LLayout.All },
		{ "Sight_Region", LLayout.All },
		{ "Telescope_Region", LLayout.All },
		{ "Switch_Region", LLayout.All },
		{ "Jump2_Region", LLayout.All },
		{ "FireAuto_Region", LLayout.All },
		{ "Chop_Region", LLayout.All },
		{ "NavMap_Region", LLayout.All },
	};
	
	/// <summary>
	/// Names absent here, such as Rocker_W, read as 0 unless PlayerPrefs holds a value.
	/// </summary>
	static Dictionary<string, float> floatDefaults = new Dictionary<string, float>()
	{
		{ "Rocker_Scale", LLayout.Rocker_Scale },
		{ "Rocker_X", LLayout.Rocker_X },
		{ "Rocker_Y", LLayout.Rocker_Y },
		{ "Rocker_Z", LLayout.Rocker_Z },
		{ "Trigger_Scale", LLayout.Trigger_Scale },
		{ "Trigger_X", LLayout.Trigger_X },
		{ "Trigger_Y", LLayout.Trigger_Y },
		{ "Trigger_Z", LLayout.Trigger_Z },
		{ "Trigger_W", LLayout.Trigger_W },
		{ "Pose_Scale", LLayout.Pose_Scale },
		{ "Pose_X", LLayout.Pose_X },
		{ "Pose_Y", LLayout.Pose_Y },
		{ "Pose_W", LLayout.Pose_W },
		{ "Jump_Scale", LLayout.Jump_Scale },
		{ "Jump_X", LLayout.Jump_X },
		{ "Jump_Y", LLayout.Jump_Y },
		{ "Weapon_Scale", LLayout.Weapon_Scale },
		{ "Weapon_X", LLayout.Weapon_X },
		{ "Weapon_Y", LLayout.Weapon_Y },
		{ "Reload_Scale", LLayout.Reload_Scale },
		{ "Reload_X", LLayout.Reload_X },
		{ "Reload_Y", LLayout.Reload_Y },
		{ "Bullet_Scale", LLayout.Bullet_Scale },
		{ "Bullet_X", LLayout.Bullet_X },
		{ "Bullet_Y", LLayout.Bullet_Y },
		{ "Intro_Scale", LLayout.Intro_Scale },
		{ "Intro_X", LLayout.Intro_X },
		{ "Intro_Y", LLayout.Intro_Y },
		{ "Pick_Scale", LLayout.Pick_Scale },
		{ "Pick_X", LLayout.Pick_X },
		{ "Pick_Y", LLayout.Pick_Y },
		{ "Sight_Scale", LLayout.Sight_Scale },
		{ "Sight_X", LLayout.Sight_X },
		{ "Sight_Y", LLayout.Sight_Y },
		{ "FireAuto_Scale", LLayout.FireAuto_Scale },
		{ "FireAuto_X", LLayout.FireAuto_X },
		{ "FireAuto_Y", LLayout.FireAuto_Y },
		{ "Chop_Scale", LLayout.Chop_Scale },
		{ "Chop_X", LLayout.Chop_X },
		{ "Chop_Y", LLayout.Chop_Y },
		{ "Telescope_Scale", LLayout.Telescope_Scale },
		{ "Telescope_X", LLayout.Telescope_X },
		{ "Telescope_Y", LLayout.Telescope_Y },
		{ "Grenade_Scale", LLayout.Grenade_Scale },
		{ "Grenade_X", LLayout.Grenade_X },
		{ "Grenade_Y", LLayout.Grenade_Y },
		{ "Grenade_W", LLayout.Grenade_W },
		{ "Flash_Scale", LLayout.Flash_Scale },
		{ "Flash_X", LLayout.Flash_X },
		{ "Flash_Y", LLayout.Flash_Y },
		{ "Flash_W", LLayout.Flash_W },
		{ "Switch_Scale", LLayout.Switch_Scale },
		{ "Switch_X", LLayout.Switch_X },
		{ "Switch_Y", LLayout.Switch_Y },
		{ "Jump2_Scale", LLayout.Jump2_Scale },
		{ "Jump2_X", LLayout.Jump2_X },
		{ "Jump2_Y", LLayout.Jump2_Y },
		{ "NavMap_Scale", LLayout.NavMap_Scale },
		{ "NavMap_X", LLayout.NavMap_X },
		{ "NavMap_Y", LLayout.NavMap_Y },
	};
	
	/// <summary>
	/// Cached copy of the stored trigger width. It holds the compiled default until Initialize, a
	/// SetFloat on Trigger, or DeleteAll rereads it.
	/// </summary>
	static float triggerW = LLayout.Trigger_W; 

// ============================

	public static float Width
	{
		get
		{
			// Screen width in virtual units. For example, 1280x720 with a height of 640 gives
			// about 1137.8.
			return Screen.width * LLayout.Height / Screen.height;
		}
	}

	public static float Height
	{
		get
		{
			return UIRoot.ManualHeight;
		}
	}

// ============================

	public static Vector3 Rocker
	{
		get
		{
			// Z is always the constant and is never read from PlayerPrefs.
			return new Vector3(
				LLayout.GetFloat(LTitle.Rocker, LKey.X),
				LLayout.GetFloat(LTitle.Rocker, LKey.Y),
				LLayout.Rocker_Z
			);
		}
	}
	
	public static float TriggerW
	{
		// Returns the cache, so no PlayerPrefs read happens per call.
		get { return triggerW; }
	}
	
	public static Rect TriggerRect
	{
		get
		{
			return GetRBRect(LTitle.Trigger);
		}
	}
	
	public static Rect GrenadeRect
	{
		get
		{
			return GetRightRect(LTitle.Grenade);
		}
	}
	
	public static Rect FlashRect
	{
		get
		{
			return GetRightRect(LTitle.Flash);
		}
	}
	
	public static Rect PoseRect
	{
		get
		{
			return GetLBRect(LTitle.Pose);
		}
	}

	/// <summary>
	/// Builds a pixel rectangle centered at a point whose X is measured from the right screen edge
	/// and Y from zero, with offsets scaled by s from virtual units to pixels. Example: at 1280x720
	/// with height 640, s is 1.125. With trigger W 70 and scale 1, size is 78.75, x = -39.375 +
	/// 1280 - 247.5 = 993.125, and y = -39.375 + 236.25 = 196.875.
	/// </summary>
	private static Rect GetRBRect(LTitle title)
	{
		float lrd = LLayout.GetFloat(title, LKey.X);
		float tbd = LLayout.GetFloat(title, LKey.Y);
		
		Rect rect = GetTitleRect(title);
		
		float s = (float)Screen.height / LLayout.Height;
		rect.x += Screen.width + lrd * s;
		rect.y += tbd * s;
		return rect;
	}
	
	/// <summary>
	/// Same as GetRBRect, except X is measured from the left screen edge.
	/// </summary>
	private static Rect GetLBRect(LTitle title)
	{
		float lrd = LLayout.GetFloat(title, LKey.X);
		float tbd = LLayout.GetFloat(title, LKey.Y);
		
		Rect rect = GetTitleRect(title);
		
		float s = (float)Screen.height / LLayout.Height;
		rect.x += lrd * s;
		rect.y += tbd * s;
		return rect;
	}
	
	/// <summary>
	/// Like GetRBRect, except Y is measured from half the screen height.
	/// </summary>
	private static Rect GetRightRect(LTitle title)
	{
		float lrd = LLayout.GetFloat(title, LKey.X);
		float tbd = LLayout.GetFloat(title, LKey.Y);
		
		Rect rect = GetTitleRect(title);
		
		float s = (float)Screen.height / LLayout.Height;
		rect.x += Screen.width + lrd * s;
		rect.y += Screen.height * 0.5F + tbd * s;
		return rect;
	}
	
	/// <summary>
	/// Returns a square of side W times Scale, converted to pixels and centered on the origin, so
	/// callers only add the center point. A title with no W value gets zero size.
	/// </summary>
	private static Rect GetTitleRect(LTitle title)
	{
		float s = (float)Screen.height / LLayout.Height;
		float size = LLayout.GetFloat(title, LKey.W) * LLayout.GetFloat(title, LKey.Scale);
		size *= s;
		return new Rect(- size * 0.5F, - size * 0.5F, size, size);
	}
	
	public static float GrenadeW
	{
		get
		{
			// Returns the raw stored W, without Scale or pixel conversion, unlike the rectangles.
			return LLayout.GetFloat(LTitle.Grenade, LKey.W);
		}
	}


	public static float FlashW
	{
		get
		{
			return LLayout.GetFloat(LTitle.Flash, LKey.W);
		}
	}

// ============================

	public static int GetInt(LTitle title, LKey key)
	{
		string name = LayName(title, key);
		// Returns the stored value if present, otherwise the compiled default, otherwise 0.
		return PlayerPrefs.GetInt(name, GetDefaultInt(name));
	}
	
	public static float GetFloat(LTitle title, LKey key)
	{
		string name = LayName(title, key);
		return PlayerPrefs.GetFloat(name, GetDefaultFloat(name));
	}
	
	public static void SetFloat(LTitle title, LKey key, float value)
	{
		PlayerPrefs.SetFloat(LayName(title, key), value);

		// Any key written for Trigger refreshes the cached width, so TriggerW follows W edits made
		// through this method.
		switch (title)
		{
		case LTitle.Trigger:
			triggerW = LLayout.GetFloat(LTitle.Trigger, LKey.W);
			break;
		}
	}

// ============================
	
	public static void DeleteAll()
	{
		// Removes the keys for title values 0 through 19 and key values 0 through 6, so those
		// settings revert to defaults. The trigger cache is reread afterwards.
		for (int i = 0; i <= 19; ++i)
		{
			for (int j = 0; j <= 6; ++j)
			{
				PlayerPrefs.DeleteKey(LayName((LTitle)i, (LKey)j));
			}
		}
		
		triggerW = LLayout.GetFloat(LTitle.Trigger, LKey.W);
	}
	
	public static void Initialize()
	{
		// Loads any saved trigger width into the cache.
		triggerW = LLayout.GetFloat(LTitle.Trigger, LKey.W);
	}

	/// <summary>
	/// Converts stored anchor-relative offsets into a local position measured from the screen
	/// center, in virtual units. L is checked before R and T before B, so when both bits are set
	/// the first one wins. Example: Rocker (anchor B|L) with X 220, Y 210, half width 568.9 and
	/// half height 320 gives (-348.9, -110). Scale applies to x and y only.
	/// </summary>
	public static void Layout(Transform trans, LTitle title)
	{
		int anchor = LLayout.GetInt(title, LKey.Anchor);
		
		float scale = LLayout.GetFloat(title, LKey.Scale);
		float lrd = LLayout.GetFloat(title, LKey.X);
		float tbd = LLayout.GetFloat(title, LKey.Y);
		
		float hw = LLayout.HalfWidth;
		float hh = LLayout.HalfHeight;

		if ((anchor & LLayout.L) != 0)
			lrd -= hw;
		else if ((anchor & LLayout.R) != 0)
			lrd += hw;
					
		if ((anchor & LLayout.T) != 0)
			tbd += hh;
		else if ((anchor & LLayout.B) != 0)
			tbd -= hh;
		
		trans.localPosition = new Vector3(lrd, tbd, 0f);
		trans.localScale = new Vector3(scale, scale, 1f);
	}
	
	private static float HalfWidth
	{
		get
		{
			// Equal to Width divided by 2.
			return Screen.width * LLayout.Height / Screen.height * 0.5f;
		}
	}
	
	private static float HalfHeight
	{
		get
		{
			return LLayout.Height * 0.5f;
		}
	}
	
	private static string LayName(LTitle title, LKey key)
	{
		// Enum values format as their names, so Rocker and X give "Rocker_X".
		return string.Format("{0}_{1}", title, key);
	}
	
	private static int GetDefaultInt(string name)
	{
		if (intDefaults.ContainsKey(name))
			return intDefaults[name];
		
		return 0;
	}
	
	private static float GetDefaultFloat(string name)
	{
		if (floatDefaults.ContainsKey(name))
			return floatDefaults[name];
		
		return 0;
	}
}

/// <summary>
/// Drag handler that lets the player reposition a layout element and saves where it ends up.
/// </summary>
public class LMove : MonoBehaviour
{
	[HideInInspector]
	public LTitle title;

	[HideInInspector]
	public int region = LLayout.All;

	public void Awake()
	{
		// Registers with the NGUI event listener, whose drag events carry a pixel delta.
		UIEventListener.Get(gameObject).onDrag += OnElementDrag;
	}

	void OnElementDrag(GameObject go, Vector2 delta)
	{
		// Multi-touch belongs to LZoom's pinch, so dragging stops while two fingers are down.
		if (Input.touchCount > 1)
			return;

		float hh = LLayout.Height * 0.5f;
		float hw = LLayout.Width * 0.5f;

		Vector3 d = delta;
		if (!d.Equals(Vector3.zero))
		{
			// Converts pixels to virtual units. For example, 720 rows with height 640 is 1.125
			// pixels per unit, so a 9-pixel drag becomes 8 units.
			d = d * LLayout.Height / Screen.height;

			Vector3 p = transform.localPosition + d;
			// Without T the element stays at least Margin below center; without B, at least Margin
			// above. Without L it stays at least Margin right of center; without R, at least
			// Margin left of it.
			if (((LLayout.T & region) == 0) && (p.y > - LLayout.Margin))
				p.y = -LLayout.Margin;
			if (((LLayout.B & region) == 0) && (p.y < LLayout.Margin))
				p.y = LLayout.Margin;
			if (((LLayout.L & region) == 0) && (p.x < LLayout.Margin))
				p.x = LLayout.Margin;
			if (((LLayout.R & region) == 0) && (p.x > -LLayout.Margin))
				p.x = -LLayout.Margin;
			// Finally keeps the element Margin inside the screen edges, in the local space
			// centered on the screen.
			p.x = Mathf.Clamp(p.x, -hw + LLayout.Margin, hw - LLayout.Margin);
			p.y = Mathf.Clamp(p.y, -hh + LLayout.Margin, hh - LLayout.Margin);
			transform.localPosition = p;
			
			// The position is saved on every drag step.
			Position(p);
		}
	}

	/// <summary>
	/// Inverse of LLayout.Layout: turns a center-relative local position into offsets from the
	/// anchored edges. It checks L before R and T before B in the same order, so a round trip
	/// returns the same position. Example: left-anchored x -348.9 with half width 568.9 stores X
	/// 220.
	/// </summary>
	public void Position(Vector3 position)
	{
		float hh = LLayout.Height * 0.5f;
		float hw = LLayout.Width * 0.5f;

		// The anchor is read from stored values, so it matches what Layout used.
		int anchor = LLayout.GetInt(title, LKey.Anchor);
		if ((anchor & LLayout.L) != 0)
			LLayout.SetFloat(title, LKey.X, position.x + hw);
		else if ((anchor & LLayout.R) != 0)
			LLayout.SetFloat(title, LKey.X, position.x - hw);
		else
			LLayout.SetFloat(title, LKey.X, position.x);

		if ((anchor & LLayout.T) != 0)
			LLayout.SetFloat(title, LKey.Y, position.y - hh);
		else if ((anchor & LLayout.B) != 0)
			LLayout.SetFloat(title, LKey.Y, position.y + hh);
		else
			LLayout.SetFloat(title, LKey.Y, position.y);
	}
}

/// <summary>
/// Pinch gesture that scales an element between minLimit and maxLimit and saves the scale.
/// </summary>
public class LZoom : MonoBehaviour
{
	[HideInInspector]
	public LTitle title;

	/// <summary>
	/// True once a previous frame has recorded both touch positions; the first frame of a pinch
	/// only records them.
	/// </summary>
	bool prevValiding = false;
	Vector2 prevPos0 = Vector2.zero, prevPos1 = Vector2.zero;

	public float maxLimit = 5f;
	public float minLimit = 0.2f;
	
	bool moved;
	Vector3 mousePostion;
	[HideInInspector]
	public float scaling = 1f;

	LElement element;
	
	public void Awake()
	{
		element = gameObject.GetComponent<LElement>();
	}

	public void OnEnable()
	{
		prevValiding = false;
		// Starts from the stored scale, so zooming continues from the saved size.
		scaling = LLayout.GetFloat(title, LKey.Scale);
		transform.localScale = new Vector3(scaling, scaling, 1f);
	}

	public void Update()
	{
		// element stays null when no LElement is on the same GameObject, which disables zooming.
		if (element == null || !element.actived)
			return;
		
		if (Input.touchCount > 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
			{
				Vector2 currPos0 = Input.GetTouch(0).position;
				Vector2 currPos1 = Input.GetTouch(1).position;
				
				if (prevValiding)
				{
					// Each frame steps the scale by a fixed 0.025, however far the fingers moved,
					// and equal distances count as shrinking. For example, 1.0 spreading for 4
					// frames reaches 1.1.
					if (Vector2.Distance(currPos0, currPos1) > Vector2.Distance(prevPos0, prevPos1))
					{
						scaling = Mathf.Clamp(scaling + 0.025f, minLimit, maxLimit); 
						LLayout.SetFloat(title, LKey.Scale, scaling);
					}
					else
					{
						scaling = Mathf.Clamp(scaling - 0.025f, minLimit, maxLimit); 
						LLayout.SetFloat(title, LKey.Scale, scaling);
					}
					transform.localScale = new Vector3(scaling, scaling, 1f);
				}
				
				prevPos0 = currPos0;
				prevPos1 = currPos1;
				prevValiding = true;
				return;
			}
		}

		// Reached when there are fewer than two touches or neither touch moved, so the next pinch
		// starts by recording positions again.
		prevValiding = false;
	}
}
