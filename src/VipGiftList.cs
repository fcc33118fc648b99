/*
 * List component typed for VIPGift entries; its behaviour comes from ListComponent.
 */
using UnityEngine;

public class VipGiftList : ListComponent<com.syvanex.data.VIPGift> {
}
