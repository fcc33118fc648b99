/*
 * A table list specialised to `Medal` rows, with no behaviour of its own.
 */
using UnityEngine;
using com.syvanex.data;

public class MedalListMgr : TableComponent<Medal>
{
}
