/*
 * List item that shows one ActivityBoard as a tab: the title text plus a type sprite and a state
 * sprite, filled one frame after RenderTask starts. Selecting the item swaps the background
 * between two tab sprite names and recolors the title through the static SetSelect, which can also
 * be called on any other label.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class AnnounceCellItem : BaseListItem<AnnounceCellData> {
	public const string Activity = "AW_Activity";
	public const string Announce = "AW_Annoncement";

	public const string Hot = "AW_Hot";
	public const string New = "AW_New";
	public const string Buy = "AW_Buy";
	public const string Now = "AW_Now";

	/// <summary>
	/// Color pairs for the two states: text and foot color, plus a matching effect color, applied
	/// together by SetSelect.
	/// </summary>
	private static readonly Color Clr_Normal = new Color(0.6509804f, 0.6352941f, 0.6156863F);
	private static readonly Color Clr_Select = new Color(0.3019608f, 0.254902f, 0.2117647f);
	private static readonly Color Clr_Normal_Effect = new Color(0f,0f,0f);
	private static readonly Color Clr_Select_Effect = new Color(0.9176471f, 0.8901961f, 0.8352941f);

	private const string Normal = "BTN_ShopTab";
	private const string Select = "BTN_ShopTab2";

	public UILabel title;
	public UISprite type;
	public UISprite state;

	private UISprite bg;

	public static void SetSelect(UILabel label, bool select){
		if (select) {
			label.footColor = label.color = Clr_Select;
			label.effectColor = Clr_Select_Effect;
		} else {
			label.footColor = label.color = Clr_Normal;
			label.effectColor = Clr_Normal_Effect;
		}
	}

	public override void Awake(){
		base.Awake ();

		// A child named Background carrying a UISprite must exist; the item then starts
		// unselected.
		bg = transform.FindChild ("Background").GetComponent<UISprite> ();
		title.effectDistance = Vector2.one;
		SetSelected (false);
	}

	public void SetSelected(bool focus){
		bg.spriteName = focus ? Select : Normal;
		SetSelect (title, focus);
	}
	
	protected override IEnumerator RenderTask () {
		yield return 0;

		ActivityBoard board = data.board;
		title.text = board.name;
		// type may be left unassigned, so its sprite is optional; state is always set.
		if (type != null){
			type.spriteName = Type(board.type);
		}
		state.spriteName = State(board.state);
	}

	/// <summary>
	/// Board type 0 maps to the announcement sprite; 1 and any other value map to the activity
	/// sprite.
	/// </summary>
	private static string Type(int type){
		switch (type) {
		case 0: return Announce;
		case 1: return Activity;
		default: return Activity;
		}
	}

	/// <summary>
	/// States 0 to 3 map to New, Hot, Now and Buy; any other value falls back to Hot.
	/// </summary>
	private static string State(int state){
		switch (state) {
		case 0: return New;
		case 1: return Hot;
		case 2: return Now;
		case 3: return Buy;
		default: return Hot;
		}
	}
}
