/*
 * Shows one weapon group with its image, name, info and price, and lets the player pick it. The
 * static Selected and Hightlight are shared by every item. Picking an item moves the single
 * highlight to that item, and a re-rendered item whose group is still selected takes the highlight
 * back.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class SeekEquipItem : MonoBehaviour
{
    public UITexture Texture;
    public UILabel Name;
    public UILabel Info;
    public UILabel priceCount;
    public UISprite priceIcon;
    public GameObject hightlight;

    private SeekWeaponGroup weaponGroup;
    public static int Selected = 0;
    public static GameObject Hightlight;

    protected void Awake()
    {
        Clear();
        UIEventListener.Get(gameObject).onClick += OnClicked;
    }
    
    protected void OnDisable()
    {
        Clear();
    }
    
    void OnClicked(GameObject go)
    {
        // Picking needs a rendered group that the user can buy; a group they cannot buy only plays
        // sound 125, and a cleared item ignores the click.
        if (weaponGroup != null && UserManager.CanBuy(weaponGroup)) {
            GameUIFacade.onSeekEquip(Selected = weaponGroup.id);
            Focus();
        } else if (weaponGroup != null) {
            AudioTools.PlayAudio(125, false, false);
        }
    }

    void Focus()
    {
        if (Hightlight != null) {
            Hightlight.SetActive(false);
        }
        Hightlight = hightlight;
        hightlight.SetActive(true);
    }

    public IEnumerator Render(int pos, SeekWeaponGroup group)
    {
        weaponGroup = group;
        Name.text = group.name;
        Info.text = group.info;
        AssetLoader loader = WindowMgr.current.loader;

        string path = GameData.SeekWeaponGroupPath(group);
        yield return loader.Load(path, true, true);

        Texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
        
        GameData.SetIconPrice(priceIcon, priceCount, group.diamondPrice, group.honorPrice, group.goldPrice, 0, 0);
        // An empty price label means no currency price was set; it then shows concept 151 if the
        // group has month cards, otherwise 107.
        if (string.IsNullOrEmpty(priceCount.text)) {
            priceCount.text = TextPool.GetConcept(group.monthCard.Count > 0 ? 151 : 107);
        } else {
            priceIcon.gameObject.SetActive(true);
        }

        // Takes the highlight back if this group was selected before the page was rebuilt.
        if (Selected == group.id) {
            Focus();
        }
    }

    public void Clear()
    {
        // With the group cleared, clicks on this item do nothing.
        weaponGroup = null;
        Name.text = string.Empty;
        Info.text = string.Empty;
        priceCount.text = string.Empty;
        Texture.mainTexture = null;
        priceIcon.gameObject.SetActive(false);
    }
}
