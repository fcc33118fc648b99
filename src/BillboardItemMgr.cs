/*
 * Renders billboard entries as selectable buttons labelled with each entry's name. The manager
 * turns on a loading dimmer when enabled and resets its items before each render pass.
 */
using System.Collections;
using com.syvanex.data;

public class BillboardItem : BaseListItem<Billboard>
{
	public UIImageButton button;
	public UILabel label;

	public override void Awake()
	{
		base.Awake();
		button.openSelect = true;
	}

	protected sealed override IEnumerator RenderTask()
	{
		label.text = data.name;
		yield break;
	}

	public void SetSelected(bool sel)
	{
		// Keeps the pressed look in step with the selection state.
		button.isSelected = button.isPressed = sel;
	}
}

public class BillboardItemMgr : ListComponent<Billboard>
{
	public void OnEnable()
	{
		showDimmerWhileLoading = true;
	}

	public override IEnumerator RenderTask()
	{
		Reset(true);
		yield return StartCoroutine(base.RenderTask());
	}
}
