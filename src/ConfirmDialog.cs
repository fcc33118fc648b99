using UnityEngine;

/// <summary>
/// This is an abstract <see cref="Dialog"/> yet providing the callback to share (<see cref="onConfirmed"/>).
/// </summary>
public abstract class ConfirmDialog : Dialog 
{
    /// <summary>
    /// Handlers are run once and then cleared, so each confirm needs fresh subscriptions.
    /// </summary>
    public event System.Action onConfirmed;

	public virtual void onConfirm()
	{
        if (onConfirmed != null)
            onConfirmed();

        onConfirmed = null;
	}

	public virtual void onCancel()
	{
		DialogMgr.Hide (this);
	}
}
