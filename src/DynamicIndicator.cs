/*
 * Builds a row of indicator items under a child UITable and highlights one at a time. Reset
 * destroys every child, RenderTask adds count new items from the prefab and re-reads the list, and
 * setCurrentIndicator moves the highlight, clearing the previous one.
 */
using UnityEngine;

public class DynamicIndicator : Indicator
{
    public GameObject indicatorItem;

    BetterList<IndicatorItem> indicators;

    UITable table;

    IndicatorItem current;

    public void Awake()
    {
        table = transform.GetComponentInChildren<UITable>();
        indicators = new BetterList<IndicatorItem>();
        indicators.SetBuffer(table.GetComponentsInChildren<IndicatorItem>(true));
    }

    protected override void Reset()
    {
        // Walks children from last to first because DestroyImmediate removes each child at once,
        // which would shift the indices of the ones after it.
        for (int i = table.transform.childCount; i > 0; i--)
        {
            Transform child = table.transform.GetChild(i - 1);
            NGUITools.SetActive(child.gameObject, false);
            DestroyImmediate(child.gameObject);
        }
        current = null;
    }

    protected override void RenderTask(int count)
    {
        for (int i = 0; i < count; i++)
        {
            NGUITools.AddChild(table.transform.gameObject, indicatorItem);
        }

        // Re-reads the items so that positions passed to setCurrentIndicator match the new
        // children.
        indicators.SetBuffer(table.GetComponentsInChildren<IndicatorItem>(true));
        Reposition();
    }

    void Reposition()
    {
        table.Reposition();
    }

    public override void setCurrentIndicator(int position)
    {
        // Out-of-range positions are ignored and the current highlight stays as it was.
        if (position < 0 || position >= indicators.size)
            return;

        if (current != null)
            current.highlight = false;

        current = indicators[position];
        current.highlight = true;
    }
}
