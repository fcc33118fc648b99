/*
 * Shows one equipped item as a name, a level, a level tag and an icon, and opens the item's detail
 * modal when tapped. Awake finds any child sprites that were not assigned, sets the widgets'
 * depths and hides the part count sprites. RenderTask fills the cell from an item id and loads the
 * icon through the given AssetLoader. Clear resets the cell, either when the id has no item or
 * when the cell is disabled. The item id kept by RenderTask is what OnClicked looks up.
 */
using UnityEngine;
using System.Collections;

public class EquipCell : MonoBehaviour
{
    public UILabel Name;
    public UITexture Icon;
    public EquipLevel Level;

    public UISprite levelTag;
    public UISprite partCountBgSpr;
    public UISprite partCountSpr;
	
	/// <summary>
	/// -1 means the cell shows nothing. Clear sets it back to this value.
	/// </summary>
	int itemId = -1;

    public void Awake()
    {
        Transform trans;
        // Sprites wired in the inspector are kept. The child lookup by name only fills the ones
        // left empty.
        if (partCountBgSpr == null)
        {
            trans = transform.FindChild("partCountBgSpr");
            if (trans != null)
                partCountBgSpr = trans.GetComponent<UISprite>();
        }
        if (partCountSpr == null)
        {
            trans = transform.FindChild("partCountSpr");
            if (trans != null)
                partCountSpr = trans.GetComponent<UISprite>();
        }
        UIEventListener.Get(gameObject).onClick += OnClicked;

        // The icon and name are moved to z -0.5 and the level to z +0.5, so they sit at different
        // depths from one another.
        Vector3 localPos = Icon.transform.localPosition;
        localPos.z = -0.5f;
        Icon.transform.localPosition = localPos;
        localPos = Name.transform.localPosition;
        localPos.z = -0.5f;
        Name.transform.localPosition = localPos;
        localPos = Level.transform.localPosition;
        localPos.z = 0.5f;
        Level.transform.localPosition = localPos;

        Transform t = transform.FindChild("background");
        if (t != null)
        {
            UISprite s = t.GetComponent<UISprite>();
            s.fillCenter = true;
        }
        Judger.GetLevelTag(transform, ref levelTag);

        if (partCountBgSpr != null)
        {
            partCountBgSpr.gameObject.SetActive(false);
        }

        if (partCountSpr != null)
        {
            partCountSpr.gameObject.SetActive(false);
        }
    }

    public IEnumerator RenderTask(int itemid, int partCount, AssetLoader loader)
    {
        com.syvanex.data.Item item = GameData.instance.getItem(itemid);
        // An id with no item clears the cell and ends the task without loading an icon.
        if (item == null)
        {
            Clear();
            yield break;
        }
        itemId = itemid;
        Name.text = item.name;
        Level.SetLevel(item);

        Judger.SetLevelTag(levelTag, item.levelTag);

        string path = GameData.instance.GetIconPath(item);
        // The texture is read only after Load has finished for this path. Until then the previous
        // icon, or none, stays on screen.
        yield return loader.Load(path);
        Icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    public void OnDisable()
    {
        Clear();
    }

    private void Clear()
    {
        Name.text = string.Empty;
        itemId = -1;
        Icon.mainTexture = null;
        Level.gameObject.SetActive(false);

        Judger.SetLevelTag(levelTag, null);
    }

    private void OnClicked(GameObject go)
    {
        // If the lookup finds no item, for example after Clear, the tap hides the PackItem modal
        // instead of showing it.
        com.syvanex.data.Item item = GameData.instance.getItem(itemId);
        if(item != null)
        {
            ItemDetailModal modal = ModalMgr.Load("PackItem") as ItemDetailModal;
            modal.ShowItem(item);
        }
        else
        {
            ModalMgr.Hide("PackItem");
        }
    }
}
