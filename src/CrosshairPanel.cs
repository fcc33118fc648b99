/*
 * Singleton UI that shows one crosshair style at a time and spreads its four arms by a sight
 * value. Awake caches child transforms and sprites and sets fixed arm sizes. Enable picks the
 * visible style from a type code: -1 is the plain crosshair, 1, 2, 4 and 5 are sight panels, and
 * other values show none. The static Playing flag, kept across instances, chooses between -1 and
 * -2 whenever it changes or the panel is enabled.
 */
using UnityEngine;

public class CrosshairPanel : MonoBehaviour {
	public static CrosshairPanel Instance {
		get;
		private set;
	}
	
	private const int offset = 2;
	
	private Transform panel;
	private Transform left;
	private Transform right;
	private Transform bottom;
	private Transform top;
	private Transform middle;
	private Transform holographic;
	private Transform reflex;
	private Transform biochem;
	
	private Transform arrow;
	private Transform arrow_outer;
	
	/// <summary>
	/// With the initial pair of -2 and false, a first call of Enable(false, -2) is skipped and
	/// leaves child activity as authored.
	/// </summary>
	private int type = -2;
	private bool enable = false;
	
	private UISprite lSprite;
	private UISprite rSprite;
	private UISprite tSprite;
	private UISprite bSprite;

	private static bool playing = true;
	
	public void Awake() {
		Instance = this;
		panel = transform.FindChild("Panel");
		left = panel.FindChild("Left");
		right = panel.FindChild("Right");
		top = panel.FindChild("Top");
		bottom = panel.FindChild("Bottom");
		middle = panel.FindChild("Middle");
		
		middle.localPosition = Vector3.zero;
		
		// pre-cache
		lSprite = left.GetComponent<UISprite>();
		rSprite = right.GetComponent<UISprite>();
		tSprite = top.GetComponent<UISprite>();
		bSprite = bottom.GetComponent<UISprite>();
		
		holographic = transform.FindChild("Holographic");
		reflex = transform.FindChild("Reflex");
		biochem = transform.FindChild("Biochem");
		// The biochem sight's own Middle child, if present, is forced active.
		var midObj = biochem.FindChild("Middle");
		if (midObj != null) {
			midObj.gameObject.SetActive(true);
		}
		
		// Arms are 20 by 2 units, horizontal for left and right and vertical for top and bottom;
		// the centre dot is 4 by 4.
		left.localScale = right.localScale = new Vector3(20f, 2f);
		bottom.localScale = top.localScale = new Vector3(2f, 20f);
		middle.localScale = Vector3.one * 4f;
		middle.GetComponent<UISprite>().spriteName = "BG_white";
		
		// arrow
		arrow = transform.FindChild("ArrowPanel");
		if (arrow != null) {
			arrow_outer = arrow.FindChild("Outer");
		}
	}
	
	public void OnDestroy() {
		// Resets the static flag so the next instance starts in play mode.
		playing = true;
		Instance = null;
	}
	
	public void Enable(bool e, int t) {
		// Skips the activation calls when neither value changed, so repeated calls do no work.
		if (enable != e || type != t) {
			enable = e;
			type = t;

			NGUITools.SetActive(panel.gameObject, type == -1);
			NGUITools.SetActive(reflex.gameObject, type == 2);
			NGUITools.SetActive(holographic.gameObject, type == 1);
			NGUITools.SetActive(biochem.gameObject, type == 4);
			
			if (arrow != null) {
				NGUITools.SetActive(arrow.gameObject, type == 5);
			}
		}
	}
	
	public bool IsSightOpen {
		// Only positive type codes, the sight styles, count as open; -1 and -2 do not.
		get { return type > 0; }
	}
	
	protected void OnEnable() {
		if(Instance != null) {
			// Instance is set in Awake, so this reapplies the style for the current Playing flag
			// and the shared crosshair colour.
			Instance.Enable(false, playing ? -1 : -2);
			ReColor(ACrosshair.ColorCross);
		}
	}
	
	// only be visible in play.
	public static bool Playing {
		get {
			return playing;
		}
		
		set {
			playing = value;
			if(Instance != null) {
				Instance.Enable(false, playing ? -1 : -2);
			}
		}
	}
	
	public void Draw(float sight) {
		// Each arm sits sight plus offset units from the centre; e.g. sight 10 puts left at x -12
		// and top at y 12.
		left.localPosition = new Vector3(-sight - offset, 0, 0);
		right.localPosition = new Vector3(sight + offset, 0, 0);
		top.localPosition = new Vector3(0, sight + offset, 0);
		bottom.localPosition = new Vector3(0, -sight - offset, 0);
		
		if (arrow != null && arrow.gameObject.activeSelf) {
			// The outer arrow ring grows with the spread; e.g. sight 10 gives a scale of 38.
			var sweet = 28f + sight;
			arrow_outer.localScale = new Vector3(sweet, sweet, 1);
		}
	}
	
	public void ReColor(Color color) {
		lSprite.color = rSprite.color = tSprite.color = bSprite.color = color;
	}
}
