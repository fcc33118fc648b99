using UnityEngine;
using com.syvanex.data;

/// <summary>
/// A table list specialised to `Rank` rows, with no behaviour of its own.
/// </summary>
public class RankListMgr : TableComponent<Rank>
{
}
