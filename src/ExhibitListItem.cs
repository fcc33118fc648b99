/*
 * A list entry that shows one exhibit, either a role or an item, as an icon, a caption, a
 * not-owned marker and a level tag. Awake finds the level tag widget once. RenderTask then fills
 * the widgets from data, waiting on the current modal dialog's loader before it assigns the icon
 * texture. OnDisable blanks the widgets so that a reused entry starts empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

public class ExhibitListItem : BaseListItem<ExhibitData> {
    public UITexture icon;
    public UILabel desc;
    public GameObject nonown;
    public UISprite levelTag;

    public override void Awake() {
        base.Awake();
        Judger.GetLevelTag(transform, ref levelTag);
    }

    protected override IEnumerator RenderTask() {
        switch (data.type) {
        case ExhibitData.Type.Role:
            Role role = CsRoleMgr.instance.GetRoleById(data.id);
            desc.text = role.name;
            nonown.SetActive(!EquipManager.IsOwnedActor(data.id));
            {
                string path = CsRoleMgr.instance.GetIconPath(role);
                {
                    AssetLoader loader = ModalMgr.currentDialog.loader;
                    yield return loader.Load(path, true, true);
                }
                icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
            }
            // Roles have no level tag, so any tag left from a previous item is cleared.
            Judger.SetLevelTag(levelTag, null);
            break;
        case ExhibitData.Type.Item:
            Item item = GameData.instance.getItem(data.id);
            // Items that resolve to a subjoin get an empty caption, and only other items show
            // their name.
            desc.text = GameData.instance.GetSubjoin(data.id) != null ? string.Empty : item.name;
            nonown.SetActive(!DepotManager.Contains(data.id));
            {
                string path = GameData.instance.GetIconPath(item);
                {
                    AssetLoader loader = ModalMgr.currentDialog.loader;
                    yield return loader.Load(path, true, true);
                }
                icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
            }
            Judger.SetLevelTag(levelTag, item.levelTag);
            break;
        // Unknown exhibit types leave the entry blank but keep it consistent, with no icon and no
        // marker.
        default:
            desc.text = string.Empty;
            nonown.SetActive(false);
            icon.mainTexture = null;
            Judger.SetLevelTag(levelTag, null);
            break;
        }
    }

    public void OnDisable() {
        icon.mainTexture = null;
        desc.text = string.Empty;
        nonown.SetActive(false);
    }
}
