/*
 * Dialogs that take their data from a FIFO queue.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public abstract class QueuedDialog : Dialog
{
	public abstract bool PopNext();
	
	public abstract IEnumerator Render();
}

/// <summary>
/// SetData appends to the tail, and curData reads the head, or default(T) when the queue is empty.
/// PopNext drops the head and reports whether more items remain. It requires a non-empty queue,
/// because LinkedList.RemoveFirst throws InvalidOperationException on an empty list.
/// </summary>
public abstract class QueuedDialogImp<T> : QueuedDialog
{
	protected readonly LinkedList<T> queuedData = new LinkedList<T>();

	protected T curData
	{
		get
		{
			return queuedData.Count > 0 ? queuedData.First.Value : default(T);
		}
	}

	public override bool PopNext()
	{
		queuedData.RemoveFirst();
		if (queuedData.Count == 0)
		{
			return false;
		}

		return true;
	}

	public void SetData(T data)
	{
		queuedData.AddLast(data);
	}
}
