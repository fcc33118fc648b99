/*
 * A filter base for model types: every change keeps the window's current currency filter and
 * varies only the model code, with 0 used for "all".
 */
using UnityEngine;
using com.syvanex.data;

public class ModelFilter : FilterControl
{
    protected override void OnAll(GameObject go)
    {
        FilterType(go, window.FilterCurrency, 0);
    }

    protected override bool Focus()
    {
        // Always reports success; subclasses such as `GunFilter` return false for codes they do
        // not recognise.
        return true;
    }

    protected void FilterType(GameObject go, int type)
    {
        FilterType(go, window.FilterCurrency, type);
    }
}
