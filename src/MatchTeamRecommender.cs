/*
 * Dialog listing the recommended teams in MatchManager.Recommends. renderIndex counts pending
 * redraws. The first RecommendChanged starts the render loop, and changes that arrive during a
 * pass only raise the counter, which makes the loop run one more pass. OnDisable resets the
 * counter and empties Recommends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MatchTeamRecommender : CloseDialog
{
    public MatchTeamRecommenderMgr recommenders;

    private int renderIndex = 0;

    public void OnShowDialog()
    {
        MatchManager.GetRecommends();
        StartCoroutine(RenderTask());
    }

    public override void OnEnable()
    {
        base.OnEnable();
        MatchManager.RecommendChanged += this.OnRecommendChanged;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        renderIndex = 0;
        MatchManager.Recommends.Clear();
        MatchManager.RecommendChanged -= this.OnRecommendChanged;
    }

    private void OnRecommendChanged()
    {
        if (renderIndex > 0)
        {
            renderIndex++;
        }
        else
        {
            renderIndex = 1;
            StartCoroutine(RenderTask());
        }
    }

    private IEnumerator RenderTask()
    {
        while (renderIndex > 0)
        {
            List<MatchTeamRecommenderData> datas = new List<MatchTeamRecommenderData>();
            foreach (var pair in MatchManager.Recommends)
            {
                datas.Add(MatchTeamRecommenderData.From(pair.Key, pair.Value));
            }

            recommenders.SetDataSouce(datas);
            yield return StartCoroutine(recommenders.RenderTask());
            // Example: two changes during a pass leave renderIndex at 3, which drops to 1 for one
            // more pass. Then 0 ends the loop.
            renderIndex = renderIndex > 1 ? 1 : 0;
        }
    }
}
