/*
 * Adds nothing to ListComponent; it only fixes the item type to SeekRewardDetailData.
 */
using com.syvanex.data;
using UnityEngine;

public class SeekRewardDetailMgr : ListComponent<SeekRewardDetailData>
{
}
