/*
 * Tracks how many of each chip the player has picked and the rows that edit those counts. Each
 * ChipListInfo reports every change of curCount as a signed delta through OnCountChange, so a
 * subscriber can keep a running sum without rescanning the list. ChipListItem rows step the count
 * by one on a click and jump to the maximum or to zero after a one-second hold. After each change
 * they redraw the "cur/total" label and the minus button. ChipsList keeps a single highlighted
 * row.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChipListInfo
{
    /// <summary>
    /// Receives the chip id and the new value minus the old, e.g. going from 3 to 5 passes +2 and
    /// from 5 to 0 passes -5.
    /// </summary>
    public delegate void OnCountChanged(int id, int amountChanged);
    public event OnCountChanged OnCountChange;

    /// <summary>
    /// Writing this field directly skips the change event; only the curCount setter raises it.
    /// </summary>
    public int _curCount;
    public int total;
    public int id;

    public int curCount
    {
        get { return _curCount; }
        // The event fires before the new value is stored, and it also fires with a delta of 0 when
        // the value does not change.
        set
        {
            if (OnCountChange != null)
            {
                OnCountChange(id, value - _curCount);
            }
            _curCount = value;
        }
    }
}

public class ChipListItem : BaseListItem<ChipListInfo>
{
    private const string selectedBackground = "BG_RoomItem3";
    private const string normalBackground = "BG_RoomItem2";

    public GameObject minus;
    public UILabel nameLabel;
    public UITexture texture;

    public UILabel count;
    public UISprite background;
    /// <summary>
    /// Both hold handlers write this flag, so the last press event decides it; the delayed
    /// coroutines read it after their one-second wait.
    /// </summary>
    private bool isAddPressed;

    public bool IsSelected
    {
        get { return selected; }
        set
        {
            selected = value;
            background.spriteName = selected ? selectedBackground : normalBackground;
        }
    }

    protected override IEnumerator RenderTask()
    {
        background.spriteName = selected ? selectedBackground : normalBackground;
        var chuizi = GameData.instance.getItem(data.id);
        if (chuizi != null)
        {
            var textureName = GameData.instance.GetIconPath(chuizi);
            yield return WindowMgr.current.loader.Load(textureName, true, true);
            texture.mainTexture = AssetLoader.getResource<Texture2D>(textureName);
            nameLabel.text = chuizi.name;
            count.text = string.Format("{0}/{1}", data.curCount,data.total);
            // The minus button stays hidden while nothing is picked; OnEnable hides it until this
            // render runs.
            minus.SetActive(data.curCount>0);
        }
    }

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(gameObject).onClick += OnAdd;
        UIEventListener.Get(minus).onClick += OnMinus;
        UIEventListener.Get(gameObject).onPress += OnAddMany;
        UIEventListener.Get(minus).onPress += OnMinusMany;
    }

    void OnAddMany(GameObject go, bool pressed)
    {
        isAddPressed = pressed;
        if (pressed)
        {
            // Started by name so the string overload of StopCoroutine can cancel it when the press
            // ends before the one-second wait.
            StartCoroutine("AddMany");
        }
        else
        {
            StopCoroutine("AddMany");
        }
    }

    IEnumerator AddMany()
    {
        yield return new WaitForSeconds(1);
        if (isAddPressed)
        {
            // Holding for a second selects every available chip, and the setter reports the whole
            // jump as one delta.
            data.curCount = data.total;
            count.text = string.Format("{0}/{1}", data.curCount, data.total);
            minus.SetActive(data.curCount > 0);
        }
    }

    private void OnAdd(GameObject go)
    {
        // Clicks stop at total, so curCount stays within 0..total.
        if (data.curCount == data.total) return;
        data.curCount++;
        count.text = string.Format("{0}/{1}", data.curCount, data.total);
        minus.SetActive(data.curCount > 0);
    }

    void OnMinusMany(GameObject go, bool pressed)
    {
        isAddPressed = pressed;
        if (pressed)
        {
            StartCoroutine("MinusMany");
        }
        else
        {
            StopCoroutine("MinusMany");
        }
    }

    IEnumerator MinusMany()
    {
        yield return new WaitForSeconds(1);
        if (isAddPressed)
        {
            // Holding minus clears the pick in one step, reported as a negative delta equal to the
            // previous count.
            data.curCount = 0;
            count.text = string.Format("{0}/{1}", data.curCount, data.total);
            minus.SetActive(data.curCount > 0);
        }
    }

    private void OnMinus(GameObject go)
    {
        if (data.curCount == 0) return;
        data.curCount--;
        count.text = string.Format("{0}/{1}", data.curCount, data.total);
        minus.SetActive(data.curCount > 0);
    }

    public void OnEnable()
    {
        minus.SetActive(false);
    }
}

public class ChipsList : ListComponent<ChipListInfo>
{
    protected override void onSelected(GameObject sender)
    {
        // Un-highlights the previous row before storing the new one; the unchecked casts need
        // every row to be a ChipListItem.
        var selected = sender.GetComponent<BaseListItem<ChipListInfo>>();
        if (selectedItem != null)
        {
            var item = (ChipListItem)selectedItem;
            item.IsSelected = false;
        }
        selectedItem = selected;
        selectedData = selectedItem.data;
        ((ChipListItem)selectedItem).IsSelected = true;
    }
}
