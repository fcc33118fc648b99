/*
 * Renders one seeker row: the name and the kill count, written with invariant-culture digits, then
 * a one-frame yield, then the head icon path from CsUserLogoMgr loaded through the level's asset
 * loader. Without a level or loader the head texture is left unchanged.
 */
using System.Globalization;

public class WinSeekerItem : BaseListItem<WinSeekerData> {
  public UITexture head;
  public UILabel seekername;
  public UILabel kills;

  protected override System.Collections.IEnumerator RenderTask() {
    seekername.text = data.name;
    kills.text = data.kills.ToString(CultureInfo.InvariantCulture);
    yield return 0; // render together

    var loader = Level.Instance != null ? Level.Instance.AssetLoader : null;
    if (loader != null) {
      var path = CsUserLogoMgr.instance.GetIconPath(data.headid);
      yield return loader.Load(path, true, true);
      head.mainTexture = AssetLoader.getResource<UnityEngine.Texture2D>(path);
    }
  }
}
