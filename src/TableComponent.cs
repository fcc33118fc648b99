/*
 * Builds a scrolling list of BaseListItem<T> rows inside a UIGrid from a data source, tracks one
 * selected row and moves a highlight object under it. SetDataSouce copies the data, and RenderTask
 * must then run to rebuild the rows. It renders each row behind a dimmer, parents the rows to the
 * grid, and reselects either the previous selectedData or the first row. AddChild and Remove edit
 * the data and rows afterwards. Every selection goes through onSelected, which raises
 * onItemSelected and clicks any UIEventListener on this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TableComponent<T> : MonoBehaviour
{
    public UIGrid grid;
    public GameObject listItemPrefab;
    public GameObject highlightPrefab;
    [HideInInspector]
    public BaseListItem<T> selectedItem;

    private UIDraggablePanel mDraggablePanel;
    public bool useSpawner = false;
    private BetterList<T> mData;
    private bool refreshing;
    public T selectedData;

    private GameObject highlight;

    public UIGrid.AnimationType animType = UIGrid.AnimationType.MoveInAndScaleOut;
    protected readonly LinkedList<BaseListItem<T>> renderedItems = new LinkedList<BaseListItem<T>>();

    public event Action<BaseListItem<T>> onItemSelected;

    /// <summary>
    /// The highlight is released before the null check, so passing null keeps the old data but
    /// drops the highlight.
    /// </summary>
    public virtual void SetDataSouce(IEnumerable<T> data)
    {
        ReleaseHighLight();
        if (data == null)
            return;

        mData = new BetterList<T>();
        // The values are copied into a new array, so later changes to the passed sequence do not
        // reach the list.
        mData.SetBuffer(data.ToArray());
    }

    public BetterList<T> dataArray
    {
        get { return mData; }
    }

    public void OnDisable()
    {
        // A render interrupted by disabling would leave the dimmer shown, so it is hidden here.
        if (refreshing)
            UIDimmer.instance.Hide();
        Reset();
        ReleaseHighLight();
        selectedItem = null;
        selectedData = default(T);
    }

    public virtual System.Collections.IEnumerator RenderTask()
    {
        Reset();
        if (dataArray == null)
            yield break;
        // Rows are rendered one after another while the dimmer is shown; a row whose Render
        // returns null is not waited on.
        refreshing = true;
        UIDimmer.instance.Show(true, true);
        renderedItems.Clear();
        foreach (T data in dataArray)
        {
            BaseListItem<T> item = CreateListItem();

            item.SetDataSource(data);
            UIEventListener.Get(item.gameObject).onClick += onSelected;
            renderedItems.AddLast(item);
            Coroutine co = item.Render(this);
            if (co != null)
                yield return co;
        }
        // Rows are activated and parented only after all of them have rendered, then positioned
        // together by Repostion.
        foreach (BaseListItem<T> item in renderedItems)
        {
            item.gameObject.SetActive(true);
            AddChild(item);
        }
        refreshing = false;
        UIDimmer.instance.Hide();

        grid.animationType = animType;
        Repostion();
        // A selectedData equal to default(T), such as null, counts as no selection and falls
        // through to the first row.
        if (!EqualityComparer<T>.Default.Equals(selectedData, default(T)))
        {
            // 有选中项
            foreach (BaseListItem<T> child in renderedItems)
            {
                if (EqualityComparer<T>.Default.Equals(selectedData, child.data))
                {
                    onSelected(child.gameObject);
                    yield break;
                }
            }
        }

        if (renderedItems.Count > 0)
        {
            // 选中第一项
            onSelected(renderedItems.First.Value.gameObject);
        }
    }

    private void AddChild(BaseListItem<T> item)
    {
        Transform tran = item.transform;
        tran.parent = grid.transform;
        tran.localPosition = Vector3.zero;
        tran.localRotation = Quaternion.identity;
        tran.localScale = Vector3.one;
        item.gameObject.layer = gameObject.layer;
    }

    public System.Collections.IEnumerator AddChild(T data)
    {
        mData.Add(data);
        // While a full render runs, only the data is appended and no row is built here.
        if (refreshing)
            yield break;
        BaseListItem<T> item = CreateListItem();

        item.SetDataSource(data);
        UIEventListener.Get(item.gameObject).onClick += onSelected;
        renderedItems.AddLast(item);
        Coroutine co = item.Render(this);
        if (co != null)
            yield return co;
        item.gameObject.SetActive(true);
        AddChild(item);
        grid.Reposition();
    }

    public void Modify(T data)
    {
    }

    public void Remove(T data)
    {
        BaseListItem<T> last = null;
        foreach (BaseListItem<T> item in renderedItems)
        {
            T itemdata = item.data;
            if (EqualityComparer<T>.Default.Equals(itemdata, data))
            {
                // Only the first row whose data equals the value is destroyed.
                DestroyImmediate(item.gameObject);
                renderedItems.Remove(item);
                grid.Reposition();
                mDraggablePanel.RefreshBounds();
                if (selectedItem != null && EqualityComparer<T>.Default.Equals(selectedItem.data, data))
                {
                    ReleaseHighLight();
                }
                break;
            }
            // last ends as the row before the removed one or, when no row matched, the final row.
            last = item;
        }
        mData.Remove(data);
        // A destroyed component compares equal to null in Unity, so removing the selected row
        // makes this true and the selection moves to a neighbour.
        if (selectedItem == null)
        {
            if (last != null)
            {
                // 默认选中前一个
                onSelected(last.gameObject);
            }
            else if (renderedItems.Count > 0)
            {
                // 默认选中后一个
                onSelected(renderedItems.First.Value.gameObject);
            }
        }
    }
    public void ScrollToLast()
    {
        mDraggablePanel.ScrollToEnd();
    }

    public virtual void Awake()
    {
        grid = GetComponentInChildren<UIGrid>();
        mDraggablePanel = NGUITools.FindInParents<UIDraggablePanel>(grid.gameObject);
    }

    public void Reset()
    {
        if (useSpawner)
        {
            foreach (BaseListItem<T> child in renderedItems)
            {
                // In spawner mode Destroy receives the list item component rather than its
                // GameObject.
                Destroy(child);
            }
        }
        else
        {
            foreach (BaseListItem<T> child in renderedItems)
            {
                if (child != null)
                    DestroyImmediate(child.gameObject);
            }
        }
        renderedItems.Clear();
        ReleaseHighLight();
    }

    protected virtual BaseListItem<T> CreateListItem()
    {
        GameObject item;
        if (useSpawner)
            item = Spawner.Create(listItemPrefab, false, false, false);
        else
        {
            item = Spawner.Create(listItemPrefab, false, true, false);
            // Non-spawner rows stay inactive until RenderTask or AddChild activates them after
            // rendering.
            item.SetActive(false);
        }
        return item.GetComponent<BaseListItem<T>>();
    }

    protected virtual void onSelected(GameObject sender)
    {
        BaseListItem<T> _selected = sender.GetComponent<BaseListItem<T>>();
        UIEventListener cb = gameObject.GetComponent<UIEventListener>();
        // A second click on the selected row skips the highlight and the event and only repeats
        // the UIEventListener click.
        if (_selected == selectedItem)
            // 重复选中
        {
            if (cb != null)
                cb.OnClick();
            return;
        }
        selectedItem = _selected;
        selectedData = selectedItem.data;

        if (highlight != null)
        {
            Transform tran = selectedItem.transform;
            // The highlight is offset by Vector3.back, one unit along negative z from the row.
            highlight.transform.localPosition = tran.localPosition + Vector3.back;
        }
        else if (highlightPrefab != null)
        {
            highlight = (GameObject)Instantiate(highlightPrefab);
            UIWidget highWight = highlight.GetComponentInChildren<UIWidget>();
            highWight.ignoreCaculate = true;
            highWight.panel = GetComponent<UIPanel>();

            Transform tran = selectedItem.transform;
            highlight.transform.parent = grid.transform;
            highlight.transform.localPosition = selectedItem.transform.localPosition + Vector3.back;
            BoxCollider c = tran.collider as BoxCollider;
            // The highlight is scaled to the row's BoxCollider size, so it covers the clickable
            // area.
            highlight.transform.localScale = new Vector3(c.size.x, c.size.y, 0);
            NGUITools.SetActive(highlight, true);
        }

        // Records the index of the first data entry equal to the selected value; for example,
        // selecting the third value sets lastSelectedChild to 2.
        for (var i = 0; i < mData.size; i++)
        {
            if (mData.buffer[i].Equals(selectedItem.data))
            {
                grid.lastSelectedChild = i;
                break;
            }
        }

        if (onItemSelected != null)
        {
            onItemSelected(selectedItem);
        }
        if (cb != null)
        {
            cb.OnClick();
        }
    }
    
    public void Select(GameObject selectditem)
    {
        onSelected(selectditem);
    }

    public void Repostion()
    {
        grid.Reposition();
        mDraggablePanel.ResetPosition();
    }

    public LinkedList<BaseListItem<T>> GetListItems()
    {
        return renderedItems;
    }

    public virtual void OnDestroy()
    {
        mData = null;
        Reset();
        renderedItems.Clear();
        ReleaseHighLight();
    }

    protected virtual void ReleaseHighLight()
    {
        if (highlight != null)
        {
            Spawner.Destroy(highlight, false, false);
            highlight = null;
        }
    }
}
