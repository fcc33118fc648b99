using System.Collections;
using UnityEngine;

/// <summary>
/// Lists the cheers received from friends; cheers that arrive while it is open are added.
/// </summary>
public class CheerList : RenderableDialog
{
    ListComponent<PraiseData> list;

    public override void Awake()
    {
        base.Awake();

        list = GetComponentInChildren<ListComponent<PraiseData>>();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Render());
    }

    public override void OnDisable()
    {
        base.OnDisable();
        FriendManager.onPraiseListChanged -= OnPraiseListChanged;
    }

    protected override IEnumerator RenderTask()
    {
        list.SetDataSouce(FriendManager.getPraises());
        yield return StartCoroutine(list.RenderTask());

        // Subscribed once the list is drawn, so a change during the render is not added twice.
        FriendManager.onPraiseListChanged -= OnPraiseListChanged;
        FriendManager.onPraiseListChanged += OnPraiseListChanged;
    }

    /// <summary>
    /// FriendManager only raises this for an added cheer.
    /// </summary>
    void OnPraiseListChanged(PraiseData praise, bool isAdded)
    {
        if (isAdded)
        {
            StartCoroutine(list.AddChild(praise));
        }
    }
}
