/*
 * A list component holding GiftListData entries, with no behavior added.
 */
using UnityEngine;

public class GiftListMgr : ListComponent<GiftListData> {
}
