/*
 * Shows a fixed pooled text in a draggable label each time it is enabled, and hides through the
 * close button.
 */
using UnityEngine;

public class MessageDialog : Dialog
{

    public GameObject close;
    public DraggableLabel draggableLabel;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(close).onClick += OnHide;
    }
    
	public override void OnEnable()
	{
        base.OnEnable();
		draggableLabel.SetContent(TextPool.Get(30006));
	}

	void OnHide(GameObject sender)
    {
        DialogMgr.Hide(this);
    }
}
