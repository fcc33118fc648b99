/*
 * One slot of a roulette board, bound to a GemLottery entry by lotteryid. Awake finds optional
 * child widgets by name plus the level tag. Refresh then fills them from the lottery data as one
 * of four cases: the legend card, a pool-ratio prize, an item prize whose texture loads
 * asynchronously, or a currency price. Clicking opens the item detail modal unless the static
 * Waiting or the instance Flag is set. Subclasses override Fill and Flag; the base Flag always
 * reads false, and its setter only fires FlagCompleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class RouletteCell : MonoBehaviour {

	public const string Gold = "Icon_gold";
	public const string Gem = "Icon_Bluegem";
	public const string Honor = "Icon_whitegem";
	public const string Exp = "Icon_exp";
    public const string Point = "Icon_ResearchPoints";
    public const string Piece = "Icon_Splinter";
    public const string Coin = "Icon_RebirthCoin";
    /// <summary>
    /// LegendCard is compared with lotteryid; LegendCardItemId is the item shown when that slot is
    /// clicked.
    /// </summary>
    public const int LegendCard = 25;
    public const int LegendCardItemId = 1002;

    public int lotteryid;

    private UISprite icon;
	private UITexture texture;
	private UILabel label;
	private UISprite bg;
	private UISprite state;
    private UISprite levelTag;
	private bool awaked;
    public Transform CachedTrans { get; private set; }

    public static bool IsRouletteItem(int itemid) {
        return LegendCardItemId == itemid;
    }

    private static readonly Color Yellow = new Color(1, 0.78f, 0);
    private static readonly Color Red = new Color(1, 0, 0.5f);
    private static readonly Color Blue = new Color(0, 1, 1);
    private static readonly Color Orange = new Color(1f, 0.627451f, 0f);
    private static readonly Vector3 FontBig = new Vector3(20, 20, 1);
    private static readonly Vector3 FontNormal = new Vector3(17, 17, 1);

    /// <summary>
    /// Only the legend card gets the orange outline and the larger scale; every other id gets the
    /// normal scale and keeps its current effect color.
    /// </summary>
    private static void ColorName(UILabel label, int id, string bgName) {
        if (id == LegendCard) {
            label.effectColor = Orange;
            label.transform.localScale = FontBig;
        } else {
            label.transform.localScale = FontNormal;
        }
	}
	protected virtual void Awake() {
        CachedTrans = transform;
		Transform subtrans = CachedTrans.FindChild("Icon");
		if (subtrans != null)
			icon = subtrans.GetComponent<UISprite>();
		subtrans = CachedTrans.FindChild("Texture");
		if (subtrans != null)
			texture = subtrans.GetComponent<UITexture>();
		subtrans = CachedTrans.FindChild("Label");
		if (subtrans != null)
			label = subtrans.GetComponent<UILabel>();	
		subtrans = CachedTrans.FindChild("Background");
		if (subtrans != null)
			bg = subtrans.GetComponent<UISprite>();
		subtrans = CachedTrans.FindChild("State");
		if (subtrans != null)
			state = subtrans.GetComponent<UISprite>();

		Judger.GetLevelTag (transform, ref levelTag);

		UIEventListener.Get(gameObject).onClick += OnRouletteClick;
		awaked = true;
		
		// Label position and width are overwritten here whatever the prefab sets; in NGUI a
		// maxLineCount of 0 means no line limit.
		label.cachedTransform.localPosition = new Vector3(-97f, -39f, 0f);
		label.lineWidth = 220;
		label.maxLineCount = 0;
	}
	
	public static bool Waiting = false;
	private void OnRouletteClick(GameObject sender) {
        // Waiting is static, so one switch mutes clicks on every cell of the board.
        if (Waiting || Flag)
			return;
		GemLottery rlo = GameData.instance.GetGemLottery(lotteryid);
		if (rlo != null) {
            // Entries without items pass -1 to getItem, except the legend card, which maps to
            // LegendCardItemId. The modal opens only if getItem returns an item.
            int i = (rlo.itemNum > 0) ? rlo.item : -1;
            if (lotteryid == LegendCard)
                i = LegendCardItemId;
            Item item = GameData.instance.getItem(i);
			if (item != null) {
				ItemDetailModal modal = (ItemDetailModal)ModalMgr.Load("PackItem", false);
				modal.ShowItem(item);
			}
		}
	}
	
	protected virtual void OnDisable() {
		if (label != null)
			label.text = string.Empty;
		if (texture != null)
			texture.mainTexture = null;
		if (icon != null)
			icon.gameObject.SetActive(false);
	}
	
	public virtual void Fill(int id, bool flag = false) {
	}
	
	public virtual bool Flag {
		get {
			return false;
		}
		set {
			if (FlagCompleted != null)
				FlagCompleted();
		}
	}
	public System.Action FlagCompleted;
	
	public void Refresh() {
		// Does nothing before Awake, because the child widgets have not been found yet.
		if (!awaked)
			return;
		// Clears the level tag first; only the item branch sets it again.
		Judger.SetLevelTag (levelTag, null);
		GemLottery rlo = GameData.instance.GetGemLottery(lotteryid);
		if (rlo != null) {
			if (bg != null) {
				bg.spriteName = rlo.bg;
                ColorName(label, lotteryid, rlo.bg);
			}
			if (state != null) {
				state.gameObject.SetActive(rlo.state > 0);
			}
			if (lotteryid == LegendCard) {
				icon.spriteName = rlo.icon;
				icon.gameObject.SetActive(true);
				label.text = TextPool.GetConcept(62);
				texture.mainTexture = null;
            }
            else if (rlo.poolRatio > 0) {
                icon.spriteName = rlo.icon;
                icon.gameObject.SetActive(true);
                // poolRatio / 100 is passed to text 425, so 500 gives 5.
                label.text = TextPool.Get(425, rlo.poolRatio / 100);
            }
            else if (rlo.itemNum > 0) {
				icon.gameObject.SetActive(false);
				Item tmpitem = GameData.instance.getItem(rlo.item);
				// More than one item reads as name and count joined by "x", for example a count of
				// 3 gives "{name}x3". A single item uses the timed name form when time is
				// positive.
				if (rlo.itemNum > 1) {
					label.text = string.Format("{0}x{1}", tmpitem.name, rlo.itemNum);
				} else {
					if (rlo.time > 0)
						label.text = GameData.ItemName(tmpitem, rlo.time, false);
					else
						label.text = GameData.ItemName(tmpitem, true);
				}
                Judger.SetLevelTag(levelTag, tmpitem.levelTag);
                // The texture loads in a coroutine, so it appears at least one frame later than
                // the label.
                StartCoroutine(LoadTexture(GameData.instance.GetIconPath(tmpitem)));
			} else {
				GameData.SetIconConceptPrice(icon, label, rlo.gem, rlo.honor, rlo.gold, rlo.exp);
				icon.gameObject.SetActive(true);
				texture.mainTexture = null;
			}
		} else if (bg != null) {
			bg.spriteName = "Box_GoldenRoulette";
		}
	}
	
	private IEnumerator LoadTexture(string path) {
		yield return 0;
		AssetLoader loader = GetLoader();
		yield return loader.Load(path);
		texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}
	
	/// <summary>
	/// Uses the current window's loader while its object is active in the hierarchy; otherwise it
	/// uses the current form's loader.
	/// </summary>
	private static AssetLoader GetLoader() {
		return WindowMgr.current.gameObject.activeInHierarchy ? WindowMgr.current.loader : FormMgr.Current.loader;
	}
}
