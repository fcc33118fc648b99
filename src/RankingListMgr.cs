/*
 * A Ranking list that clears itself before each base render and asks for a dimmer while loading.
 */
using System.Collections;

public class RankingListMgr : ListComponent<Ranking> {
    public override IEnumerator RenderTask() {
        Reset(true);
        yield return StartCoroutine(base.RenderTask());
    }

    public void OnEnable() {
        showDimmerWhileLoading = true;
    }
}
