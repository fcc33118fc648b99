/*
 * Runs the subclass's RenderTask while ThreadSyncher is paused. It unpauses only if this dialog
 * did the pausing, either when the task ends or when the dialog is disabled first.
 */
using System.Collections;

using UnityEngine;

public abstract class RenderableDialog : Dialog
{
	protected bool pauseThreadSyncher;

	protected abstract IEnumerator RenderTask();

	protected IEnumerator Render()
	{
		// The flag is true only when the syncher was running, so a pause set by someone else is
		// left alone.
		pauseThreadSyncher = !ThreadSyncher.Pause;
		if (pauseThreadSyncher)
		{
			ThreadSyncher.Pause = true;
		}

		yield return StartCoroutine(RenderTask());

		if (pauseThreadSyncher)
		{
			ThreadSyncher.Pause = pauseThreadSyncher = false;
		}
	}

	public override void OnDisable()
	{
		base.OnDisable();
		
		// Covers a disable during rendering, when the coroutine stops before its own unpause.
		if (pauseThreadSyncher)
		{
			ThreadSyncher.Pause = pauseThreadSyncher = false;
		}
	}
}
