/*
 * Model-type rows for armor, goods and grenades, each extending ModelFilter. Every row maps its
 * buttons to fixed model codes, highlights the button matching the window's FilterModel, and
 * passes a clicked code to ModelFilter's two-argument FilterType. Focus and the click handlers use
 * the same codes, so a code changed in one place must change in the other.
 */
using com.syvanex.data;
using UnityEngine;

/// <summary>
/// Armor row: head, body, foot and extra buttons use model codes 35 to 38.
/// </summary>
public class ArmorFilter : ModelFilter
{
	public GameObject head;
	public GameObject body;
	public GameObject foot;
	public GameObject extra;
	
	public override void Awake()
	{
		base.Awake();

		AddClickListener(head, OnHead);
		AddClickListener(body, OnBody);
		AddClickListener(foot, OnFoot);
		AddClickListener(extra, OnExtra);
	}
	
	protected override bool Focus()
	{
		// An unknown code returns false at once so OnEnable clears every highlight; for a known
		// code the button is highlighted and ModelFilter's Focus supplies the return value.
		switch (window.FilterModel)
		{
			case 0:
				SetPressedState(all);
				break;
			case 35:
				SetPressedState(head);
				break;
			case 36:
				SetPressedState(body);
				break;
			case 37:
				SetPressedState(foot);
				break;
			case 38:
				SetPressedState(extra);
				break;
				
			default:
				return false;
		}
		return base.Focus();
	}
	
	private void OnHead(GameObject go)
	{
		FilterType(go, 35);
	}
	
	private void OnBody(GameObject go)
	{
		FilterType(go, 36);
	}
	
	private void OnFoot(GameObject go)
	{
		FilterType(go, 37);
	}
	
	private void OnExtra(GameObject go)
	{
		FilterType(go, 38);
	}
}

/// <summary>
/// Goods row: ammo 23, subjoin 24, clip 26, piece 27, component 28 and extra 99.
/// </summary>
public class GoodsFilter : ModelFilter
{
	public GameObject ammo;
	public GameObject subjoin;
	public GameObject piece;
	public GameObject clip;
	public GameObject extra;
	public GameObject component; // 设计图
	
	public override void Awake()
	{
		base.Awake();

		AddClickListener(ammo, OnAmmo);
		AddClickListener(subjoin, OnSubjoin);
		AddClickListener(piece, OnPiece);
		AddClickListener(clip, OnClip);
		AddClickListener(extra, OnExtra);
		
		// When the inspector leaves component unassigned it is looked up as the direct child named
		// "Component" before its listener is wired.
		if (component == null)
			component = transform.FindChild("Component").gameObject;
		AddClickListener(component, OnComponent);
	}
	
	protected override bool Focus()
	{
		// The case order differs from the code order (27 before 26); matching is by value, so
		// order does not matter.
		switch (window.FilterModel)
		{
			case 0:
				SetPressedState(all);
				break;
			case 23:
				SetPressedState(ammo);
				break;
			case 24:
				SetPressedState(subjoin);
				break;
			case 27:
				SetPressedState(piece);
				break;
			case 26:
				SetPressedState(clip);
				break;
			case 99:
				SetPressedState(extra);
				break;
			case 28:
				SetPressedState(component);
				break;
				
			default:
				return false;
		}
		return base.Focus();
	}
	
	private void OnAmmo(GameObject go)
	{
		FilterType(go, 23);
	}
	
	private void OnSubjoin(GameObject go)
	{
		FilterType(go, 24);
	}
	
	private void OnPiece(GameObject go)
	{
		FilterType(go, 27);
	}
	
	private void OnClip(GameObject go)
	{
		FilterType(go, 26);
	}
	
	private void OnExtra(GameObject go)
	{
		FilterType(go, 99);
	}

	
	private void OnComponent(GameObject go) {
		FilterType(go, 28);
	}
}

/// <summary>
/// Grenade row: grenade, flash and smoke buttons use model codes 41, 42 and 43.
/// </summary>
public class GrenadeFilter : ModelFilter
{
	public GameObject grenade;
	public GameObject flash;
	public GameObject smoke;
	
	public override void Awake()
	{
		base.Awake();

		AddClickListener(grenade, OnGrenade);
		AddClickListener(flash, OnFlash);
		AddClickListener(smoke, OnSmoke);
	}
	
	protected override bool Focus()
	{
		switch (window.FilterModel)
		{
			case 0:
				SetPressedState(all);
				break;
			case 41:
				SetPressedState(grenade);
				break;
			case 42:
				SetPressedState(flash);
				break;
			case 43:
				SetPressedState(smoke);
				break;
				
			default:
				return false;
		}
		return base.Focus();
	}
	
	private void OnGrenade(GameObject go)
	{
		FilterType(go, 41);
	}
	
	private void OnFlash(GameObject go)
	{
		FilterType(go, 42);
	}
	
	private void OnSmoke(GameObject go)
	{
		FilterType(go, 43);
	}
}
