/*
 * Renders one zombie role row: the name, the bio-skill text from GameData (empty when the skill is
 * not found), and the icon loaded through the current window's loader. The icon is white for roles
 * in EquipManager.Zombies and gray otherwise. OnDisable clears the row so a reused row shows no
 * earlier role.
 */
using com.syvanex.data;

public class ZombieItem : BaseListItem<Role> {
  public UILabel Name;
  public UILabel Desc;
  public UITexture Icon;

  protected override System.Collections.IEnumerator RenderTask() {
    Name.text = data.name;
    var skill = GameData.instance.GetBioSkill(data.bioSkill);
    Desc.text = skill != null ? skill.info : string.Empty;
    var path = CsRoleMgr.instance.GetZombieIconPath(data);
    var loader = WindowMgr.current.loader;
    yield return loader.Load(path);
    Icon.mainTexture = AssetLoader.getResource<UnityEngine.Texture2D>(path);
    Icon.color = EquipManager.Zombies.Contains(data.id) ? UnityEngine.Color.white : UnityEngine.Color.gray;
  }

  public void OnDisable() {
    Icon.mainTexture = null;
    Name.text = Desc.text = string.Empty;
  }
}
