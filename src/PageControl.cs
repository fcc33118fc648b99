/*
 * Pager with previous, page and next buttons, showing "val/max". The arrow buttons step val within
 * min and max and report each change through ValueChanged; the middle button only raises
 * PageClicked.
 */
using System;
using UnityEngine;

public class PageControl : MonoBehaviour
{
    public GameObject prev;
    public GameObject page;
    public GameObject next;

    public UILabel pages;

    public int max { get; private set; }
    public int min { get; private set; }
    public int val { get; private set; }

    public Action<int> ValueChanged;

    public Action PageClicked;

    protected void Awake()
    {
        UIEventListener.Get(prev).onClick += OnPrev;
        UIEventListener.Get(page).onClick += OnPage;
        UIEventListener.Get(next).onClick += OnNext;
    }

    protected void OnPrev(GameObject go)
    {
        if (val > min)
        {
            val--;
            PageChange();
        }
    }

    protected void OnPage(GameObject go)
    {
        if (PageClicked != null)
            PageClicked();
    }

    protected void OnNext(GameObject go)
    {
        if (val < max)
        {
            val++;
            PageChange();
        }
    }

    protected void PageChange()
    {
        pages.text = string.Format("{0}/{1}",val,max);
        if (ValueChanged != null)
            ValueChanged(val);
    }

    /// <summary>
    /// Forces max to at least min. Example: Set(1, 3, 2) gives min 3 and max 3, then val 1
    /// unchanged.
    /// </summary>
    public void Set(int _val, int _min,int _max)
    {
        min = _min;
        max = Math.Max(_max,_min);
        Set(_val);
    }

    /// <summary>
    /// Neither clamps val nor raises ValueChanged; only the arrow buttons notify.
    /// </summary>
    public void Set( int _val )
    {
        val = _val;
        pages.text = string.Format("{0}/{1}", val, max);
    }
}
