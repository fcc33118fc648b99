using UnityEngine;

/// <summary>
/// A toolbar whose button clicks ask the enclosing `MyCardWindow` to switch to the matching panel.
/// </summary>
public class CardToolbar : TabToolbar
{
    private MyCardWindow parentWindow;

    public override void Awake()
    {
        base.Awake();
        parentWindow = NGUITools.FindInParents<MyCardWindow>(gameObject);
    }

    public override void OnAction(GameObject sender)
    {
        // The switch coroutine runs on this toolbar, so it stops if the toolbar is disabled
        // mid-switch.
        StartCoroutine(parentWindow.SwitchPanel(sender));
    }
}
