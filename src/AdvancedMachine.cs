/*
 * Roulette machine variant with fixed gap timings that sets occupy on Awake and skips flagged
 * cells when advancing. Fill marks a cell as flagged when its index appears in posids.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class AdvancedMachine : RouletteMachine {
	protected override int CellPass {
		get {
			return 16;
		}
	}

	protected override float MaxGap {
		get {
			return 0.2f;
		}
	}

	protected override float MinGap {
		get {
			return 0.05f;
		}
	}

	protected override float IdleGap {
		get {
			return 1f;
		}
	}
	
	protected override void Awake ()
	{
		base.Awake ();

		occupy = true;
	}

	protected override RouletteCell NextCell ()
	{
		int index = 1;
		do {
			RouletteCell cell = base.NextCell();
			if (!cell.Flag) {
				return cell;
			}

			// The index is compared before it grows, so the search gives up after 17 flagged cells
			// in a row, or when running turns false.
			if (index++ > CellPass) {
				break;
			}
		} while(running);

		// The fallback is cell 0 even if that cell is flagged.
		cellIndex = 0;
		return cells[cellIndex];
	}

	public override void Fill (List<int> ids, List<int> posids)
	{
		// ids must not have more entries than cells; extra cells keep their old contents.
		int index = 0;
		foreach (int id in ids) {
			cells[index].Fill(id, posids.Contains(index));
			index++;
		}
	}
}
