using System.Collections;
using UnityEngine;

/// <summary>
/// Queued reward dialog: each entry is shown by loading its resources, then drawing it; confirm
/// closes the dialog, which moves on to the next queued entry.
/// </summary>
public abstract class BaseRewardDialog<T> : QueuedDialogImp<T>
{
    public GameObject confirm;

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(confirm).onClick += onConfirm;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Render());
    }

    public override void OnDisable()
    {
        base.OnDisable();

        // Resumes ThreadSyncher if the render was cut off by disabling before it could resume it.
        if (pauseThreadSyncher)
        {
            ThreadSyncher.Pause = pauseThreadSyncher = false;
        }
    }

    public virtual void onConfirm(GameObject sender)
    {
        DialogMgr.Hide(this, false);
    }

    /// <summary>
    /// Also run by DialogMgr for the next entry when the dialog is hidden with more entries queued.
    /// </summary>
    public override IEnumerator Render()
    {
        // Pauses ThreadSyncher only if it was running, and marks that this dialog owns the pause
        // so it alone resumes it.
        pauseThreadSyncher = !ThreadSyncher.Pause;
        if (pauseThreadSyncher)
        {
            ThreadSyncher.Pause = true;
        }

        yield return StartCoroutine(PrepareResources());

        Draw();

        if (pauseThreadSyncher)
        {
            ThreadSyncher.Pause = pauseThreadSyncher = false;
        }
    }

    /// <summary>
    /// Loads what Draw needs for curData.
    /// </summary>
    protected abstract IEnumerator PrepareResources();

    /// <summary>
    /// Fills the widgets from curData once PrepareResources has finished.
    /// </summary>
    protected abstract void Draw();

    private bool pauseThreadSyncher;
}
