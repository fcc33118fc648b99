/*
 * List item data pairing a chip id with the gift ids whose bonuses it combines.
 */
using System.Collections.Generic;

public class ChipAdditionData{
	public int chipid;
	public List<int> giftids = new List<int>();
}
