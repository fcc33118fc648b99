/*
 * Holds one grid cell's background sprite, its owning grid and its slot index.
 */
using com.syvanex.data;
using UnityEngine;

public class AbstractItemSolt : MonoBehaviour
{
	public UISprite background;

	public UIItemSoltGrid storage;

	/// <summary>
	/// Set by UIItemSoltGrid.Start to the cell's creation order.
	/// </summary>
	public int solt;
}
