/*
 * Hider victory panel. When its UIScaler shows it, it plays the win effect and sound 140, copies
 * the entries from client.DataPool.GetAlives(2) into WinHiderData rows, shows their count with
 * text 747 and hands the rows to WinHiderMgr to render. Prev and next step the list one index at a
 * time.
 */
using System.Collections.Generic;

[UnityEngine.RequireComponent(typeof(UIScaler))]
public class WinHider : UnityEngine.MonoBehaviour {
  public UILabel stats;
  public WinHiderMgr wins;
  public UnityEngine.GameObject prev;
  public UnityEngine.GameObject next;
  public EffectController winEffect;

  readonly List<WinHiderData> hiders = new List<WinHiderData>();

  protected void Awake() {
    UIEventListener.Get(prev).onClick += OnPrev;
    UIEventListener.Get(next).onClick += OnNext;
  }

  protected void OnEnable() {
    // The row list is cleared only here, on enable, before RenderTask adds rows.
    hiders.Clear();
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
    AudioTools.PlayAudio(140, true, false);
  }

  public void OnScalerHide() {
  }

  private System.Collections.IEnumerator RenderTask() {
    winEffect.Play(true, 0f, 1f, 0f);
    var datas = client.DataPool.GetAlives(2);
    foreach (var data in datas) {
      hiders.Add(
        new WinHiderData {
          propid = data.propid,
          name = data.name
        });
    }
    stats.text = TextPool.Get(747, hiders.Count);
    wins.SetDataSouce(hiders);
    StartCoroutine(wins.RenderTask());
    yield break;
  }
}

/// <summary>
/// One hider row: the prop id used to find the icon, and the display name.
/// </summary>
public class WinHiderData {
  public int propid;

  public string name;
}
