/*
 * Roulette cell whose Flag mirrors a BlockAnimation's closed state; setting Flag animates the
 * block, then calls FlagCompleted.
 */
using UnityEngine;

public class AdvancedCell : RouletteCell {
	public BlockAnimation block;

	public override void Fill( int id, bool flag = false ) {
		lotteryid = id;
		block.DoReset (flag);
		Refresh ();
	}

	public override bool Flag {
		get {
			return block.closed;
		}

		set {
			block.DoClose( value, FlagCompleted );
		}
	}
}
