/*
 * Data for one announcement list cell: its board and a weight, defaulting to 1.
 */
using UnityEngine;
using com.syvanex.data;

public class AnnounceCellData {
	public ActivityBoard board;
	public int weight = 1;
}
