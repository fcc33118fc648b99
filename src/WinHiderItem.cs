/// <summary>
/// Renders one hider row: sets the name, yields a frame so all rows' labels appear together, then
/// loads and shows the prop icon through the level's asset loader; without a level or loader the
/// icon is left unchanged.
/// </summary>
public class WinHiderItem : BaseListItem<WinHiderData> {
  public UITexture icon;
  public UILabel hidername;

  protected override System.Collections.IEnumerator RenderTask() {
    hidername.text = data.name;
    yield return 0; // render together

    var loader = Level.Instance != null ? Level.Instance.AssetLoader : null;
    if (loader != null) {
      var path = GameData.instance.GetSeekPropPath(data.propid);
      yield return loader.Load(path, true, true);
      icon.mainTexture = AssetLoader.getResource<UnityEngine.Texture2D>(path);
    }
  }
}
