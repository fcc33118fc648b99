/*
 * Renders one page of data into a fixed row of cells. Page tab covers the data indices from
 * cells.Length × tab to cells.Length × tab + cells.Length − 1. Any cells left unfilled are
 * cleared.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class CarouselItem : MonoBehaviour
{
    public CarouselItemCell[] cells;

	public IEnumerator Render(AssetLoader loader, IEnumerable<object> datas, int tab)
	{
		int idx = 0;
		int cell = 0;
		int begin = cells.Length * tab;
		int end = begin + cells.Length;

		// Example: 4 cells, tab 2 and 10 data items. Items 0–7 are skipped, items 8 and 9 go to
		// cells 0 and 1, and cells 2 and 3 are cleared.
		foreach( object data in datas)
		{
			if( cell < begin )
			{
				++cell; continue;
			}

			if( cell >= end )
			{
				break;
			}
			else
			{
				cells[idx++].Render(loader, data);
				++cell;
			}
		}
		//for the rest, clear.
		while( idx < cells.Length )
		{
			cells[idx].Clear();
			++idx;
		}
		yield break;
	}
}
