/*
 * Confirms repairing one item at a given price. Render is a coroutine that sets the level tag,
 * loads the icon through the current window's loader and then shows the price, so item and price
 * must be set before it runs. Button clicks are dispatched by name to onConfirm or onCancel.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class RepairDialog : Dialog 
{
    public UILabel goldVal;
    public UITexture itemIcon;
    public UISprite levelTag;

    [HideInInspector]
	public Item item;
	[HideInInspector]
	public int price;

    public override void Awake()
    {
        base.Awake();
        Judger.GetLevelTag(transform, ref levelTag);
    }

    public IEnumerator Render()
	{
        Judger.SetLevelTag(levelTag, item.levelTag);
        var loader = WindowMgr.current.loader;
        var path = GameData.instance.GetIconPath(item);
        yield return loader.Load(path, true, true);
        var texture = AssetLoader.getResource<Texture2D>(path);
        itemIcon.mainTexture = texture;
        goldVal.text = price.ToString();
	}

	public void onConfirm()
	{
		// The dialog closes even when the repair check fails.
		if (UserManager.CanRepair(price))
		{
			EquipManager.RepairItem(item.id);
		}
		DialogMgr.Hide(this);
	}
	public void onCancel()
	{
		DialogMgr.Hide(this);
	}

    public override void OnAction(GameObject sender)
    {
        UIImageButton button = sender.GetComponent<UIImageButton>();
        if (button != null && button.isPressed)
            return;
        // Example: a sender named "Confirm" calls onConfirm. Names with no matching method are
        // ignored, and so are image buttons that are currently pressed.
        SendMessage("on" + sender.name, SendMessageOptions.DontRequireReceiver);
    }
}
