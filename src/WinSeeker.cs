/*
 * Seeker victory panel. When its UIScaler shows it, it plays the win effect and sound 139, copies
 * the entries from client.DataPool.GetAlives(1) into WinSeekerData rows with head id, kill count
 * and name, shows the count with text 746 and hands the rows to WinSeekerMgr to render. Prev and
 * next step the list one index at a time.
 */
using System.Collections.Generic;

[UnityEngine.RequireComponent(typeof(UIScaler))]
public class WinSeeker : UnityEngine.MonoBehaviour {
  public UILabel stats;
  public WinSeekerMgr wins;
  public UnityEngine.GameObject prev;
  public UnityEngine.GameObject next;
  public EffectController winEffect;

  readonly List<WinSeekerData> seekers = new List<WinSeekerData>();

  protected void Awake() {
    UIEventListener.Get(prev).onClick += OnPrev;
    UIEventListener.Get(next).onClick += OnNext;
  }

  protected void OnEnable() {
    // The row list is cleared only here, on enable, before RenderTask adds rows.
    seekers.Clear();
    stats.text = string.Empty;
  }

  protected void OnDisable() {
    winEffect.Stop();
  }

  private void OnPrev(UnityEngine.GameObject go) {
    // Index stays between 0 and MaxIndex; clicks at either end do nothing.
    if (wins.grid.CurIndex > 0) {
      wins.ScrollTo(wins.grid.CurIndex - 1);
    }
  }

  private void OnNext(UnityEngine.GameObject go) {
    if (wins.grid.CurIndex < wins.grid.MaxIndex) {
      wins.ScrollTo(wins.grid.CurIndex + 1);
    }
  }

  public void OnScalerShow() {
    StartCoroutine(RenderTask());
    AudioTools.PlayAudio(139, true, false);
  }

  public void OnScalerHide() {
  }

  private System.Collections.IEnumerator RenderTask() {
    winEffect.Play(true, 0f, 1f, 0f);
    var datas = client.DataPool.GetAlives(1);
    foreach (var data in datas) {
      seekers.Add(
        new WinSeekerData {
          headid = data.head,
          kills = data.killnum,
          name = data.name
        });
    }
    stats.text = TextPool.Get(746, seekers.Count);
    wins.SetDataSouce(seekers);
    StartCoroutine(wins.RenderTask());
    yield break;
  }
}

/// <summary>
/// One seeker row: head icon id, display name and kill count.
/// </summary>
public class WinSeekerData {
  public int headid;
  public string name;
  public int kills;
}
