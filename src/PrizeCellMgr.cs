/*
 * Table of PrizeCell entries fed with PrizeData lists.
 */
using UnityEngine;

public class PrizeCellMgr : TableComponent<PrizeData> {
}
