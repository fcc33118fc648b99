/*
 * On Awake, sets the child Icon sprite from the slot entry for cardid, leaving it unchanged when
 * no entry exists.
 */
using UnityEngine;
using com.syvanex.data;

public class SlotCell : MonoBehaviour
{
	public int cardid = 0;
	private UISprite icon;

	public void Awake()
	{
		icon = transform.FindChild("Icon").GetComponent<UISprite>();
		SlotMachine sd = GameData.instance.GetSlot(cardid);
		
		if (null != sd)
		{
			icon.spriteName = sd.icon;
		}
	}
}
