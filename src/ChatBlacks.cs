/*
 * Shows the locally stored chat block list as a paged modal. OnEnable loads the records from
 * LocalDB and sizes the page control, then Render copies the current page's slice into
 * page_records and hands it to the ChatBlackMgr component to draw. Render is a coroutine guarded
 * by the rendering and paused flags, so a page change during a render causes one more pass instead
 * of an overlapping render. marshal and unmarshal save and restore the three serialized references
 * through a ResourceHolder component in a fixed slot order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.syvanex.chat;
using com.syvanex.io;
using UnityEngine;

public class ChatBlacks : BaseModal, IMarshalableBehavior
{
    /// <summary>
    /// Rows shown per page; also used to work out the page count.
    /// </summary>
    const int NumPerPage = 10;

    /// <summary>
    /// Loaded in OnEnable and set to null in OnDisable, so it is null whenever the modal is hidden.
    /// </summary>
    List<ChatBlackRecord> records;
    readonly List<ChatBlackRecord> page_records = new List<ChatBlackRecord>();
    /// <summary>
    /// rendering marks a Render pass in progress; paused asks that pass to repeat once its current
    /// draw finishes.
    /// </summary>
    bool rendering;
    bool paused;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(close).onClick += OnClose;
        // OnEnable resets this to the real page count once the records are loaded.
        pageControl.Set(1, 1, 100);
        pageControl.ValueChanged = OnPageChanged;
    }

    public override void OnEnable() {
        base.OnEnable();

        records = LocalDB.instance.Get<string, List<ChatBlackRecord>>(TalkManager.blackKey) ?? new List<ChatBlackRecord>();
        // The page count is the ceiling of Count / NumPerPage, with a minimum of one: 0 records
        // gives 1 + (-1)/10 = 1 because integer division truncates toward zero, 10 records give 1,
        // and 11 give 2.
        pageControl.Set(1, 1, 1 + (records.Count - 1) / NumPerPage);
        StartCoroutine(Render());
    }

    public override void OnDisable()
    {
        base.OnDisable();
        records = null;
        page_records.Clear();
        // Clearing both flags lets the next OnEnable start a fresh Render even if an earlier pass
        // never reached its end.
        rendering = paused = false;
    }

    /// <summary>
    /// Removes the entry from the in-memory list and asks TalkManager to unblock the role. It does
    /// nothing while the modal is hidden, and it does not re-render the page.
    /// </summary>
    public void Remove(ChatBlackRecord record)
    {
        if (records != null)
        {
            records.Remove(record);
            TalkManager.UnBlack(record.roleid);
        }
    }

    #region event handling

    void OnClose(GameObject go)
    {
        ModalMgr.Hide(this);
    }

    void OnPageChanged(int val)
    {
        StartCoroutine(Render());
    }

    #endregion

    #region rendering

    // 渲染
    IEnumerator Render()
    {
        // Defers the work by one frame, so the guard below runs on the next frame rather than
        // inside the caller.
        yield return 0;

        // A Render started while another is running only sets paused; the running loop then makes
        // another pass with the latest page value, and this coroutine ends.
        if (rendering)
        {
            paused = true;
        }
        else
        {
            rendering = true;

            do
            {
                paused = false;

                int page = pageControl.val - 1;
                page_records.Clear();

                // Example: on page 2 with 13 records the loop reads indices 10 to 12. end is
                // capped at Count, so the last page may hold fewer than NumPerPage rows.
                int end = Mathf.Min(pageControl.val * NumPerPage, records.Count);
                for (int i = page * NumPerPage; i < end; ++i)
                {
                    page_records.Add(records[i]);
                }

                // The manager component is looked up on the first render and cached.
                if (blackMgr == null)
                {
                    blackMgr = blackMgrObj.GetComponent<ChatBlackMgr>();
                }

                blackMgr.Reset(true);
                blackMgr.SetDataSouce(page_records);

                // Waits for the manager's draw to finish before paused is checked for another
                // pass.
                yield return StartCoroutine(blackMgr.RenderTask());
            } 
            while (paused);

            rendering = false;
        }
    }

    #endregion

    #region Serialization

    /// <summary>
    /// Nothing is written to the stream. The references go into the holder in slot order 0 close, 1
    /// blackMgrObj, 2 pageControl, which unmarshal reads back with casts in the same order.
    /// </summary>
    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null)
        {
            holder = gameObject.AddComponent<ResourceHolder>();
        }

        holder.holdedResource = new UnityEngine.Object[3];
        holder.holdedResource[0] = close;
        holder.holdedResource[1] = blackMgrObj;
        holder.holdedResource[2] = pageControl;

        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null)
        {
            // Without a holder, the serialized fields keep their current values.
            return os;
        }

        close = (GameObject)holder.holdedResource[0];
        blackMgrObj = (GameObject)holder.holdedResource[1];
        pageControl = (PageControl)holder.holdedResource[2];

        return os;
    }

    public const int MarshalId = 9;

    #endregion

    #region components & fields

    public GameObject close;
    public GameObject blackMgrObj;
    public PageControl pageControl;
    ChatBlackMgr blackMgr;

    #endregion
}
