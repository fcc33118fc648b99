/*
 * Runs actions on the Unity main thread that were queued from any thread, up to five per frame in
 * Update unless the static pause flag is set. Enqueue appends under a lock on the list; Update and
 * DumpAll pop from the front under the same lock and invoke each task outside it, so a task can
 * enqueue more work without deadlock. Update also sends the Escape key to close the topmost
 * dialog, modal, form or window. OnApplicationPause drops the queue and forces a reconnect after a
 * long stay in the background.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ThreadSyncher : MonoBehaviour
{
    /// <summary>
    /// The list is both the FIFO queue and the lock object, and every change to it happens inside
    /// lock(queueTasks).
    /// </summary>
    private static readonly LinkedList<Action> queueTasks = new LinkedList<Action>();
    /// <summary>
    /// Mirrors Count != 0 so that loops can test for work without taking the lock; it is only
    /// written under the lock.
    /// </summary>
    private static bool containsQueueTask = false;
    private static bool pause = false;
    private float lastActiveTime;

    public void OnApplicationPause(bool status)
    {
        if (status)
        {
            lastActiveTime = Time.time;
        }
        else if (lastActiveTime > 0 && Time.time - lastActiveTime > 300 && RoomServer.Instance.IsConnected)
        {
            // After more than 300 seconds in the background, with the room server connected, stale
            // tasks are discarded before the reconnect.
            lock (queueTasks)
            {
                queueTasks.Clear();
                containsQueueTask = false;
            }
            GsServer.Instance.ForceReconnect();
        }
    }

    public static void DumpAll()
    {
        // Drains synchronously and ignores Pause; tasks enqueued by a running task are run in the
        // same call.
        while (containsQueueTask)
        {
            Action task;
            lock (queueTasks)
            {
                task = queueTasks.First.Value;
                queueTasks.RemoveFirst();
                containsQueueTask = queueTasks.Count != 0;
            }
            // Invoked after the lock is released so that the task may call Enqueue or Clear
            // itself.
            task();
        }
    }

    public static int queueTasksCount
    {
        get
        {
            return queueTasks.Count;
        }
    }

    public static void Clear()
    {
        lock (queueTasks)
        {
            queueTasks.Clear();
            containsQueueTask = false;
        }
    }

    public void Update()
    {
        // While paused, both Escape handling and queue processing are skipped.
        if (Pause)
        {
            return;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape closes in priority order: dialog, then modal, then form, then window history.
            // Connection-failure and disconnect screens are left open.
            if (DialogMgr.currentDialog != null && !(DialogMgr.currentDialog is FailedConnectionDialog) && !(DialogMgr.currentDialog is DisconnectDialog) && !(DialogMgr.currentDialog is GreenFightDialog))
            {
                DialogMgr.currentDialog.onClose();
                DialogMgr.Hide((Dialog)null, false);
            }
            else if (ModalMgr.currentDialog != null && !(ModalMgr.currentDialog is FailedConnectionModal) && !(ModalMgr.currentDialog is DisconnectModal))
            {
                ModalMgr.Hide(ModalMgr.currentDialog);
            }
            else if (FormMgr.Current != null)
            {
                FormMgr.Hide(FormMgr.Current);
            }
            else if (MainUI.mainUI == null || !WindowMgr.GoBack())
            {
                ((AndroidDelegate)ThirdPartyDelegate.Instance).OnBack();
            }
        }


        // The i++ < 5 test caps each frame at five tasks, and pause is checked again on every
        // pass, so a task that sets Pause stops the batch.
        for (int i = 0; !pause && containsQueueTask && i++ < 5;)
        {
            Action task;
            lock (queueTasks)
            {
                // Clear may have emptied the queue between the unlocked flag test and taking the
                // lock.
                if (!containsQueueTask)
                {
                    return;
                }
                task = queueTasks.First.Value;
                queueTasks.RemoveFirst();
                containsQueueTask = queueTasks.Count != 0;
            }
            task();
        }
    }

    public static bool Pause
    {
        get
        {
            return pause;
        }
        set
        {
            // Only a real change counts, so ResumeCheckAlive runs once for each transition to
            // unpaused.
            if (pause == value)
            {
                return;
            }
            pause = value;
            if (!pause)
            {
                SdkHandler.Instance.ResumeCheckAlive();
            }
        }
    }

    public static void Enqueue(Action task)
    {
        lock (queueTasks)
        {
            queueTasks.AddLast(task);
            containsQueueTask = true;
        }
    }
}
