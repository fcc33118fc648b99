/*
 * Shows details for one Item. ShowItem stores the item and shows it at once if the dialog is
 * active; otherwise OnEnable shows it. While enabled, clicking the dimmed background closes the
 * dialog.
 */
using com.syvanex.data;

using UnityEngine;
using com.syvanex.user;

public class ItemDetailDialog : Dialog
{
	public ItemDetailControl itemDetail;
	private Item item;

    public void ShowItem(Item item)
    {
        this.item = item;

        // When inactive, the item is kept and shown by OnEnable instead.
        if (gameObject.activeSelf)
        {
            itemDetail.Show(item);
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();

        if(item != null)
        {
            itemDetail.Show(item);
        }

        // The background delegate is shared, so OnDisable resets it to null.
        UIDimmer.instance.backgroundClickedDelegate = onClose;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Clearing the item means a later enable without a new ShowItem shows no item.
        this.item = null;
        UIDimmer.instance.backgroundClickedDelegate = null;
    }
}
