/*
 * Builds a grid of template clones on Start, filling rows left to right, top to bottom, and stops
 * once maxItemCount cells exist. Each clone's AbstractItemSolt gets this grid and its slot index.
 * With the defaults, 4×4 limited to 12 gives three full rows.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The view of item solt.
/// </summary>
public class UIItemSoltGrid : MonoBehaviour
{
	public GameObject template;
	
	public int maxItemCount = 12;
	public int maxRows = 4;
	public int maxColumns = 4;
	public int spacing = 128;
	public int padding = 10;
	
	private readonly List<AbstractItemSolt> mItems = new List<AbstractItemSolt>();
	
	public List<AbstractItemSolt> items
	{
		get
		{
			return mItems;
		}
	}
	
	/// <summary>
	/// Slots past the end give null. The slot must be non-negative.
	/// </summary>
	public  AbstractItemSolt GetItem(int slot)
	{
		return slot < items.Count ? mItems[slot] : null;
	}
	
	public void Start()
	{
		if (template != null)
		{
			int solt = 0;
			for (int r=0; r<maxRows; ++r)
			{
				for (int c=0; c<maxColumns; ++c)
				{	
					GameObject go = NGUITools.AddChild(gameObject, template);
					Transform t = go.transform;
					// Cells are centred in each spacing square, with y growing downward. Example:
					// r 1, c 2 gives (10 + 2.5×128, −10 − 1.5×128) = (330, −202).
					t.localPosition = new Vector3(padding + (c+0.5f)*spacing, -padding - (r+0.5f)*spacing, 0);
					AbstractItemSolt item = go.GetComponent<AbstractItemSolt>();
					// Added even when null, so the list index always matches the slot number.
					mItems.Add(item);

					if (item != null)
					{
						item.storage = this;
						item.solt = solt;
					}

					// The check runs after each add, so exactly maxItemCount cells are built when
					// the grid is large enough.
					if (++solt >= maxItemCount)
						return;
				}
			}
		}
	}
}
