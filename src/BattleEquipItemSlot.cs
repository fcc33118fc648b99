/*
 * A carousel slot showing one equipment set: its pieces, score, index label and highlight. Render
 * stores the set index in tab, fills each picker whose position appears in the set's equip map,
 * and then writes the score and the one-based index. ActiveHighlight uses static fields to keep at
 * most one highlighted slot across all instances. OnDisable resets tab to -1, which the window
 * code reads as an unassigned slot.
 */
using System.Collections;
using com.syvanex.equip;
using UnityEngine;

public class BattleEquipItemSlot : MonoBehaviour
{
	public BattleEquipPicker[] equipPickers;
	
	public UILabel score;
	public UILabel indexLabel;
	
	public GameObject highlight;
	private UISprite pattern;
	
	/// <summary>
	/// Shared by all slots: the highlight object and pattern sprite of the slot last made active,
	/// so activating another slot turns these off.
	/// </summary>
	private static GameObject gHighlight = null;
	private static UISprite gPattern;

	/// <summary>
	/// Set index shown by this slot; -1 means unassigned.
	/// </summary>
	public int tab = -1;

	public void Awake()
	{
		// The optional "Pattern" child is tinted black while highlighted and white otherwise.
		Transform pt = transform.FindChild("Pattern");
		if (pt != null)
		{
			pattern = pt.GetComponent<UISprite>();
		}
	}

	public IEnumerator Render (int tab)
	{
		this.tab = tab;
		Equip equipGroup = EquipManager.GetEquip(tab);

		for (int i = 0; i < equipPickers.Length; ++i)
		{
			int pos = equipPickers[i].position;
			int itemId;
			// Picker positions missing from the set's equip map are left as they are; items
			// unknown to GameData are skipped.
			if (equipGroup.equipmap.TryGetValue(pos, out itemId))
			{
                com.syvanex.data.Item item = GameData.instance.getItem(itemId);
				if (item == null)
				{
					continue;
				}
				equipPickers[i].SetDataSource(item);

				// Pickers render one after another, each waiting for its icon to load.
				yield return StartCoroutine(equipPickers[i].Render());
			}
		}

		EquipManager.EquipScore equipScore = EquipManager.getEquipScore(tab);
		score.text = equipScore.score.ToString();
		// The label is one-based: set 0 shows "1".
		indexLabel.text = (tab + 1).ToString();
	}

	public void OnDisable()
	{
		tab = -1;
		if (score != null)
		{
			score.text = string.Empty;
		}		
		if (indexLabel != null)
		{
			indexLabel.text = string.Empty;
		}
	}

	public void ActiveHighlight(bool isactive)
	{
		highlight.SetActive(isactive);
		if (pattern != null)
		{
			pattern.color = isactive ? Color.black : Color.white;
		}
		if (isactive)
		{
			if (gHighlight != null && gHighlight != highlight)
			{
				gHighlight.SetActive(false);
			}
			if (gPattern != null && gPattern != pattern)
			{
				gPattern.color = Color.white;
			}
			gHighlight = highlight;
			gPattern = pattern;
		}
		else if (gHighlight == highlight)
		{
			gHighlight = null;
			gPattern = null;
		}
	}
}
