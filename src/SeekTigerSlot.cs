/*
 * Animates one reel of prop textures stacked slotGap apart. RenderTask draws random ids from
 * GetSeekMap for the current rule and Index, puts the target propid at the last position and loads
 * the textures. Turnrable runs TurnrableTask, which ramps up to Speed over FadeIn, scrolls for up
 * to Duration and wraps textures that pass Prev. SlowTask then decelerates so the target lands on
 * Midd, and Finish leaves only it and its neighbours visible, sets Complete and fires Complete.
 * State goes Ready, Speed, Turning, Slow, Complete; turnIndex, slowIndex and selectIndex let a
 * newer coroutine cancel an older one.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class SeekTigerSlot : MonoBehaviour
{
    public const int slotGap = 140;
    public const int slotBorder = -86;
    public const float FadeIn = 0.3f;
    public const float Duration = 9f;
    public const float Speed = 1000;
    /// <summary>
    /// Positions on the y axis: Prev 54, Midd -86 and Next -226, which are where Awake places slots
    /// 0, 1 and 2, since slot i sits at -86 + 140 * (1 - i).
    /// </summary>
    private static readonly Vector3 Prev = Vector3.up * 54;
    private static readonly Vector3 Midd = Vector3.up * slotBorder;
    private static readonly Vector3 Next = Vector3.up * (slotBorder - slotGap);

    public enum State
    { Ready, Speed, Turning, Slow, Complete }

    public int Index { get; set; }
    public State state { get; set; }

    public UILabel title;
    public UILabel free;
    public UILabel price;
    public UISprite icon;
    public UIButton select;
    public UILabel select_tip;
    public UITexture[] slots;
    public System.Action Selected;
    public System.Action<SeekTigerSlot, int> Slow;
    public System.Action<SeekTigerSlot, int> Complete;

    private int slot;
    private int propId;
    private int[] rands;
    private AssetLoader loader;
    private static Price _price;

    public bool CanTurning { get { return state == State.Ready || state == State.Complete; } }

    private static Price PriceSelect
    {
        get
        {
            if (_price == null)
            {
                _price = GameData.instance.getPrice(23);
            }
            return _price;
        }
    }

    protected void Awake()
    {
        UIEventListener.Get(select.gameObject).onClick += OnSelected;
        state = State.Ready;
        GameData.SetIconPrice(icon, price, PriceSelect, 1);
        loader = WindowMgr.current.loader;
        select_tip.text = TextPool.Get(797, string.Empty);
        // Height is one full lap of the strip, e.g. 5 slots give 700; any slot pushed above Prev
        // is moved down by it, so the textures wrap.
        Height = slotGap * slots.Length;
        for (int i = 0; i < slots.Length; i++)
		{
            slots[i].transform.localPosition = Vector3.up * (slotBorder + slotGap * (1 - i));
		}
    }

    protected void OnDisable()
    {
        select_tip.text = TextPool.Get(797, string.Empty);
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].mainTexture = null;
            slots[i].transform.localPosition = Vector3.up * (slotBorder + slotGap * (1 - i));
        }
    }

    protected void OnEnable()
    {
        turnIndex = 0;
        state = State.Ready;
        title.text = TextPool.Get(750);
    }

    private void RandSlots()
    {
        var ids = GameData.instance.GetSeekMap(client.DataPool.CurrentGameRule.id, Index);
        // The returned values are used as indices into ids and replaced by the ids they point at.
        rands = Util.RandomArray(ids.Count, slots.Length);
        for (int i = 0; i < rands.Length; i++)
        {
            rands[i] = ids[rands[i]];
        }
    }

    public IEnumerator RenderTask(int propid)
    {
        RandSlots();
        slot = -1;
        propId = propid;
        for (int i = 0; i < rands.Length; i++)
        {
            if (propid == rands[i])
            {
                slot = i;
                break;
            }
        }
        // If propid is already drawn, its position takes the last entry's id, so it won't appear
        // twice; the last position then holds propid, e.g. [3, 7, 5] with propid 7 becomes [3, 5,
        // 7].
        if (slot != -1)
        {
            rands[slot] = rands[rands.Length - 1];
        }
        slot = rands.Length - 1;
        rands[slot] = propid;
        // Textures load one at a time; each yield waits for the load before getResource reads it.
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].gameObject.SetActive(true);
            var path = GameData.instance.GetSeekPropPath(rands[i]);
            yield return loader.Load(path, true, true);
            slots[i].mainTexture = AssetLoader.getResource<Texture2D>(path);
        }
    }

    private void OnSelected(GameObject go)
    {
        if (Index == 1 && !UserManager.CanBuy(PriceSelect, 1, true))
        {
            return;
        }
        if (Selected != null)
        {
            Selected();
        }
    }

    public void Turnrable()
    {
        // A nonzero turnIndex means TurnrableTask is running, so a second call is ignored.
        if (turnIndex > 0)
        {
            return;
        }
        // Slots 0 and 2 show a free label; slot 1 shows its icon and price instead.
        var pre = Index != 1;
        free.gameObject.SetActive(pre);
        icon.gameObject.SetActive(!pre);
        price.gameObject.SetActive(!pre);
        switch (Index)
        {
            case 0:
                free.text = TextPool.GetConcept(107);
                break;
            case 2:
                free.text = TextPool.Get(756);
                break;
        }
        select.isEnabled = false;
        state = State.Speed;
        title.text = TextPool.Get(750);
        StartCoroutine(TurnrableTask());
    }

    public bool Abort()
    {
        // Abort works only in Turning or Slow; during the FadeIn ramp, before a spin or after it,
        // it returns false. Calling it in Slow starts a new SlowTask that supersedes the running
        // one.
        if (state < State.Turning || state > State.Slow)
        {
            return false;
        }
        StartCoroutine(SlowTask());
        return true;
    }

    private int turnIndex;
    private IEnumerator TurnrableTask()
    {
        var time = 0f;
        var tmpIndex = ++turnIndex;
        while (enabled)
        {
            yield return 0;
            time += Time.deltaTime;
            if (time > Duration)
            {
                break;
            }
            // SlowTask zeroes turnIndex, so an aborted spin ends here and, failing the check
            // below, does not start a second SlowTask.
            if (turnIndex != tmpIndex)
            {
                break;
            }
            var speed = Speed;
            // For the first FadeIn seconds the speed ramps linearly, e.g. it is 500 at 0.15 s;
            // after that it holds at Speed and state is Turning.
            if (time > FadeIn)
            {
                state = State.Turning;
            }
            else
            {
                state = State.Speed;
                speed = Mathf.Lerp(0, Speed, time / FadeIn);
            }
            var offset = speed * Time.deltaTime;
            for (int i = 0; i < slots.Length; i++)
            {
                slots[i].transform.localPosition += Vector3.up * offset;
                if (slots[i].transform.localPosition.y > Prev.y)
                {
                    slots[i].transform.localPosition -= Vector3.up * Height;
                }
            }
        }
        if (tmpIndex == turnIndex)
        {
            StartCoroutine(SlowTask());
        }
    }

    private int slowIndex;
    private float Height;
    private IEnumerator SlowTask()
    {
        turnIndex = 0;
        var tmpIndex = ++slowIndex;
        state = State.Slow;
        if (Slow != null)
        {
            Slow(this, Index);
        }
        // dis is how far the target slot must move up to land on Midd after wrapping: with Height
        // 700, y 0 gives 700 - 86 = 614 and y -200 gives 700 - 86 + 200 = 814, and both end at
        // -86.
        var dis = slots[slot].transform.localPosition.y;
        if (dis > Midd.y)
        {
            dis = Height - (dis - Midd.y);
        }
        else
        {
            dis = Height + Midd.y - dis;
        }
        var elapse = 0f;
        // A linear fall from Speed to zero covers Speed * time / 2, so twice dis / Speed covers
        // dis, e.g. 614 takes about 1.23 s.
        var fadeOut = dis / Speed * 2;
        while (tmpIndex == slowIndex && elapse < fadeOut)
        {
            yield return 0;
            elapse += Time.deltaTime;
            if (tmpIndex != slowIndex)
            {
                break;
            }
            var offset = Mathf.Lerp(Speed, 0, elapse / fadeOut) * Time.deltaTime;
            dis -= offset;
            if (dis < 0)
            {
                break;
            }
            for (int i = 0; i < slots.Length; i++)
            {
                slots[i].transform.localPosition += Vector3.up * offset;
                if (slots[i].transform.localPosition.y > Prev.y)
                {
                    slots[i].transform.localPosition -= Vector3.up * Height;
                }
            }
        }
        // Any distance the eased steps left is added in one step; Finish then sets exact positions
        // anyway.
        if (dis > 0)
        {
            for (int i = 0; i < slots.Length; i++)
            {
                slots[i].transform.localPosition += Vector3.up * dis;
                if (slots[i].transform.localPosition.y > Prev.y)
                {
                    slots[i].transform.localPosition -= Vector3.up * Height;
                }
            }
        }
        // A superseded SlowTask skips Finish and leaves it to the newer one.
        if (tmpIndex == slowIndex)
        {
            Finish();
        }
    }

    private void Finish()
    {
        turnIndex = 0;
        slowIndex = 0;
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].gameObject.SetActive(false);
        }
        // Only the target and its two neighbours stay visible, with the neighbour indices wrapping
        // around the ends of slots.
        slots[slot].gameObject.SetActive(true);
        slots[slot].transform.localPosition = Midd;
        var pre = slot - 1;
        if (pre < 0)
        {
            pre = slots.Length - 1;
        }
        slots[pre].gameObject.SetActive(true);
        slots[pre].transform.localPosition = Prev;
        var next = slot + 1;
        if (next > slots.Length - 1)
        {
            next = 0;
        }
        slots[next].gameObject.SetActive(true);
        slots[next].transform.localPosition = Next;
        select.isEnabled = true;
        state = State.Complete;
        // Complete fires after state is set, so the window's all-complete check sees this slot
        // finished, and before the title and countdown are set.
        if (Complete != null)
        {
            Complete(this, Index);
        }
        var prop = GameData.instance.GetSeekProp(propId);
        if (prop != null)
        {
            title.text = prop.name;
        }
        // Only the free slot starts the choose countdown.
        if (Index == 0)
        {
            StartCoroutine(SelectTask(HideSeek.ChooseTime));
        }
    }

    private int selectIndex;
    private IEnumerator SelectTask(int sec)
    {
        // selectIndex works like the window's stopIndex: a newer countdown makes an older one stop
        // without blanking the tip.
        var tmpIndex = ++selectIndex;
        while (tmpIndex == selectIndex && sec > 0)
        {
            select_tip.text = TextPool.Get(797, sec);
            yield return new WaitForSeconds(1.0f);
            sec -= 1;
        }
        if (tmpIndex == selectIndex)
        {
            select_tip.text = TextPool.Get(797, string.Empty);
        }
    }
}
