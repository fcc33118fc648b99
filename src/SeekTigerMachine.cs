/*
 * Drives three SeekTigerSlot reels, free, gem and member, with Index 0 to 2. RenderTask disables
 * the slot buttons, renders the reels from HideSeek.PropIds and calls OnStart, which spins them at
 * once because SlotsRenderTask has padded the list. When all three complete, the list is cleared
 * and start is shown. Pressing start with an empty list checks the price from getPrice(22), sends
 * CsHideChoose(-1, -2), and the HideSeek.PropNotify reply re-renders the reels and spins again.
 * The refreshed flag allows only one such refresh per opening, and choosing a slot sends
 * Commander.SeekChoose(-1, Index).
 */
using System.Collections;
using com.syvanex.data;
using com.syvanex.gclient;
using UnityEngine;


public class SeekTigerMachine : Window
{
    public UILabel title;
    public UIButton stop;
    public UILabel stop_label;
    public UIButton start;
    public UILabel price_start;
    public UISprite icon_start;
    public SeekTigerSlot slot_free;
    public SeekTigerSlot slot_gem;
    public SeekTigerSlot slot_member;

    private bool requesting;
    private bool refreshed;
    private static Price price;

    private AudioArg turnAudio;
    private AudioArg stopAudio;

    /// <summary>
    /// Loaded once and cached in a static field, so every instance of the window shares it.
    /// </summary>
    private static Price PriceStart
    {
        get
        {
            if (price == null)
            {
                price = GameData.instance.getPrice(22);
            }
            return price;
        }
    }

    public static void Show()
    {
        WindowMgr.LoadWindow("SeekTigerMachine");
    }

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(stop.gameObject).onClick += OnStop;
        UIEventListener.Get(start.gameObject).onClick += OnStart;
        slot_free.Selected = OnSlotFreeSelected;
        slot_gem.Selected = OnSlotGemSelected;
        slot_member.Selected = OnSlotMemberSelected;
        slot_free.Slow = slot_gem.Slow = slot_member.Slow = OnSlotSlow;
        slot_free.Complete = OnSlotCompleted;
        slot_gem.Complete = OnSlotCompleted;
        slot_member.Complete = OnSlotCompleted;
        slot_free.Index = 0;
        slot_gem.Index = 1;
        slot_member.Index = 2;
        start.gameObject.SetActive(false);
        stop.gameObject.SetActive(false);
        stop_label.text = TextPool.Get(796, string.Empty);
        GameData.SetIconPrice(icon_start, price_start, PriceStart, 1);
        turnAudio = AudioTools.FromAudio(127, true);
        stopAudio = AudioTools.FromAudio(126, true);
    }

    protected override IEnumerator RenderTask()
    {
        slot_free.select.isEnabled = slot_gem.select.isEnabled = slot_member.select.isEnabled = false;
        yield return StartCoroutine(SlotsRenderTask());
        OnStart(null);
    }

    protected IEnumerator SlotsRenderTask()
    {
        // With fewer than three ids, three random ids from 1 to 9 are appended; existing entries
        // stay at the front, so indices 0 to 2 exist afterwards.
        if (HideSeek.PropIds.Count < 3)
        {
            HideSeek.PropIds.Add(Random.Range(1, 10));
            HideSeek.PropIds.Add(Random.Range(1, 10));
            HideSeek.PropIds.Add(Random.Range(1, 10));
        }
        var propid1 = HideSeek.PropIds[0];
        var propid2 = HideSeek.PropIds[1];
        var propid3 = HideSeek.PropIds[2];
        yield return StartCoroutine(slot_free.RenderTask(propid1));
        // Later ids are read again after each slot finishes loading, which picks up a list that
        // changed meanwhile; the count checks keep the earlier copy if the list shrank.
        if (HideSeek.PropIds.Count > 1)
        {
            propid2 = HideSeek.PropIds[1];
        }
        yield return StartCoroutine(slot_gem.RenderTask(propid2));
        if (HideSeek.PropIds.Count > 2)
        {
            propid3 = HideSeek.PropIds[2];
        }
        yield return StartCoroutine(slot_member.RenderTask(propid3));
    }

    protected IEnumerator FreshRenderTask()
    {
        yield return StartCoroutine(SlotsRenderTask());
        Begin();
    }

    protected void OnEnable()
    {
        refreshed = false;
        requesting = false;
        stop_label.text = TextPool.Get(796, string.Empty);
        HideSeek.PropNotify += OnPropNotify;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        refreshed = false;
        requesting = false;
        start.gameObject.SetActive(false);
        stop.gameObject.SetActive(false);
        HideSeek.PropNotify -= OnPropNotify;
    }

    private void OnStop(GameObject go)
    {
        // && stops at the first slot whose Abort returns false, so a slot is told to stop only if
        // the ones before it accepted; stop hides only when all three did.
        if (slot_free.Abort() && slot_gem.Abort() && slot_member.Abort())
        {
            stop.gameObject.SetActive(false);
            requesting = false;
        }
    }

    private void OnStart(GameObject go)
    {
        if (requesting)
        {
            return;
        }
        // After the one refresh, further presses only show message 757.
        if (refreshed)
        {
            Callboard.Show(757);
            return;
        }
        // An empty list means the last spin completed and a new set must come from the server;
        // requesting blocks repeated presses until Begin or OnStop resets it.
        if (HideSeek.PropIds.Count < 1)
        {
            if (UserManager.CanBuy(PriceStart, 1, true))
            {
                requesting = true;
                refreshed = true;
                RoomServer.Instance.Send(new CsHideChoose(-1, -2));
            }
            return;
        }
        Begin();
    }

    private void OnPropNotify()
    {
        StartCoroutine(FreshRenderTask());
    }

    private void Begin()
    {
        // Begin does nothing unless every reel is Ready or Complete, so a press during a spin is
        // ignored.
        if (slot_free.CanTurning && slot_gem.CanTurning && slot_member.CanTurning)
        {
            requesting = false;
            start.gameObject.SetActive(false);
            stop.gameObject.SetActive(true);
            slot_free.Turnrable();
            slot_gem.Turnrable();
            slot_member.Turnrable();
            PlayAudio(turnAudio, true);
            // The stop countdown runs 9 seconds, the same as SeekTigerSlot.Duration.
            StartCoroutine(StopTask(9));
        }
    }

    private int stopIndex;
    private IEnumerator StopTask(int sec)
    {
        // Each countdown takes a new stopIndex, and a newer one makes the older loop exit without
        // clearing the label; e.g. 9 counts down from 9 to 1 once a second, then blanks.
        var tmpIndex = ++stopIndex;
        while (tmpIndex == stopIndex && sec > 0)
        {
            stop_label.text = TextPool.Get(796, sec);
            yield return new WaitForSeconds(1.0f);
            sec -= 1;
        }
        if (tmpIndex == stopIndex)
        {
            stop_label.text = TextPool.Get(796, string.Empty);
        }
    }

    private void OnSlotFreeSelected()
    {
        Commander.SeekChoose(-1, 0);
    }

    private void OnSlotGemSelected()
    {
        Commander.SeekChoose(-1, 1);
    }

    private void OnSlotMemberSelected()
    {
        // The member slot requires item 1005 in the depot; otherwise message 758 is shown and
        // nothing is sent.
        if (!DepotManager.Contains(1005))
        {
            Callboard.Show(758);
            return;
        }
        Commander.SeekChoose(-1, 2);
    }

    private void OnSlotSlow(SeekTigerSlot slot, int index)
    {
        // State above Turning means Slow or Complete, so the stop sound plays and the stop button
        // hides once the last reel starts slowing.
        if (slot_free.state > SeekTigerSlot.State.Turning && slot_gem.state > SeekTigerSlot.State.Turning && slot_member.state > SeekTigerSlot.State.Turning)
        {
            PlayAudio(stopAudio, false);
            stop.gameObject.SetActive(false);
        }
    }

    private void OnSlotCompleted(SeekTigerSlot slot, int index)
    {
        if (slot_free.state == SeekTigerSlot.State.Complete && slot_gem.state == SeekTigerSlot.State.Complete && slot_member.state == SeekTigerSlot.State.Complete)
        {
            // start reappears only if this opening has not yet used its refresh; clearing PropIds
            // makes the next start press request a new set.
            start.gameObject.SetActive(refreshed == false);
            stop.gameObject.SetActive(false);
            HideSeek.PropIds.Clear();
        }
    }

    private void PlayAudio(AudioArg audioArg, bool loop)
    {
        if (audioArg != null)
        {
            AudioManager.PlayAudio(gameObject, audioArg.clip, loop, audioArg.volume, true, false);
        }
    }
}
