/*
 * Keeps one modal visible at a time, plus a queue of modal names waiting their turn. Awake indexes
 * every BaseModal under this object by name, inactive ones included. Load switches straight to the
 * named modal and fades it in, while Queue waits until nothing is active. Hide fades the active
 * modal out, then TriggerHide deactivates it and loads the next queued name; Close does the same
 * without the fade. Blocking turns non-forced Load calls and every Queue call into no-ops.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModalMgr : MonoBehaviour
{
    static readonly Dictionary<string, BaseModal> modalMap = new Dictionary<string, BaseModal>();
    static readonly LinkedList<string> queues = new LinkedList<string>();
    static BaseModal activeModal = null;

    static public bool Blocking { get; set; }

    public void Awake()
    {
        Blocking = false;
        BaseModal[] list = gameObject.GetComponentsInChildren<BaseModal>(true);
        foreach (BaseModal bm in list)
        {
            modalMap[bm.name] = bm;
        }
    }

    public static BaseModal currentDialog { get { return activeModal; } }

    public static bool IsEmpty { get { return activeModal == null; } }

    public static void Release()
    {
        modalMap.Clear();
    }

    public static BaseModal Load(string modalName, bool force = false)
    {
        if (Blocking && !force)
        {
            return null;
        }
        // Asking for the modal that is already active returns it without replaying the fade.
        if (activeModal != null && activeModal.name.Equals(modalName))
        {
            return activeModal;
        }
        BaseModal modal;
        if (!modalMap.TryGetValue(modalName, out modal) || modal == null)
        {
            return null;
        }
        if (activeModal != null)
        {
            // The previous modal is switched off at once rather than faded, and it is not put back
            // in the queue.
            activeModal.gameObject.SetActive(false); //close immediately
        }
        activeModal = modal;
        GameObject go = modal.gameObject;
        go.SetActive(true);

        //show
        TweenAlpha alpha = TweenAlpha.Begin(go, 0.3f, 0, 1);
        alpha.onFinished += TriggerShow;
        return modal;
    }

    public static void Queue(string modalName)
    {
        if (Blocking)
        {
            return;
        }
        // With nothing active and nothing waiting, the modal is shown at once; otherwise its name
        // is appended unless it is already queued, so duplicates collapse.
        if (queues.Count < 1 && activeModal == null)
        {
            Load(modalName);
            return;
        }
        if (queues.Find(modalName) == null)
        {
            queues.AddLast(modalName);
        }
    }

    public static void Clear()
    {
        queues.Clear();
    }

    public static void Hide(BaseModal modal)
    {
        // Passing null hides whatever modal is active; passing a modal that is not the active one
        // does nothing.
        if ((modal != null && activeModal != modal) || activeModal == null)
        {
            return;
        }
        GameObject go = activeModal.gameObject;
        TweenAlpha alpha = TweenAlpha.Begin(go, 0.3f, 1, 0);
        alpha.onFinished += TriggerHide;
    }

    public static void Close(BaseModal modal)
    {
        if ((modal != null && activeModal != modal) || activeModal == null)
        {
            return;
        }
        if (activeModal != null && activeModal.gameObject.activeInHierarchy)
        {
            activeModal.gameObject.SetActive(false);
            activeModal = null;
        }
        if (queues.Count > 0)
        {
            Load(queues.First.Value);
            queues.RemoveFirst();
        }
    }

    public static bool Hide(string name)
    {
        if (activeModal != null && activeModal.name.Equals(name))
        {
            Hide(activeModal);
            return true;
        }
        return false;
    }

    public static void HideAll()
    {
        queues.Clear();
        if (activeModal != null)
        {
            Hide(activeModal);
        }
    }

    static void TriggerShow(UITweener tweener)
    {
        tweener.onFinished -= TriggerShow;
    }

    /// <summary>
    /// Runs when a fade-out finishes. It deactivates and forgets the active modal, then loads the
    /// head of the queue, so queued modals appear one after another.
    /// </summary>
    static void TriggerHide(UITweener tweener)
    {
        tweener.onFinished -= TriggerHide;
        if (activeModal != null && activeModal.gameObject.activeInHierarchy)
        {
            activeModal.gameObject.SetActive(false);
            activeModal = null;
        }
        if (queues.Count > 0)
        {
            Load(queues.First.Value);
            queues.RemoveFirst();
        }
    }

    public static bool isShow()
    {
        return activeModal != null || queues.Count > 0;
    }
}
