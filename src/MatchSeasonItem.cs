/*
 * List row whose title is a TextPool string formatted with its idx. Rendering finishes in one
 * step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MatchSeasonItemData
{
    public int idx;
}

public class MatchSeasonItem : BaseListItem<MatchSeasonItemData>
{
    public UILabel title;

    protected override IEnumerator RenderTask()
    {
        title.text = TextPool.Get(760, data.idx);
        yield break;
    }
}
