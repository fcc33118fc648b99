/*
 * Renders one gacha prize row and opens a detail modal for a prize. A prize resolves first as an
 * item, then as a role, and for rendering also as an experience reward. Rows above the player's
 * rank show a lock with the required level. GachPrizeMgr is the list that hosts these rows.
 */
using com.syvanex.data;
using com.syvanex.item;
using UnityEngine;
using Item = com.syvanex.item.Item;
using Thread = System.Threading.Thread;
using System.Collections;

public class GachPrizeItem: BaseListItem<GemGacha>
{
    public UILabel Name;
    public UITexture Texture;
    public UITexture Actor;
    public UISprite Icon;
    public UISprite levelTag;
    public GameObject ownObj;
    public GameObject lockObj;
    public UILabel lockLevel;

    

    public override void Awake()
    {
        base.Awake();
        // levelTag is passed by ref, so the call can replace the inspector reference.
        Judger.GetLevelTag(transform,ref levelTag);
        UIEventListener.Get(gameObject).onClick += OnClicked;
    }

    void OnClicked(GameObject go)
    {
        ShowDetails(data);
    }

    void OnEnable ()
    {
        if(Actor!=null)
            Actor.transform.localScale=new Vector3(74,82,1);
    }

    protected override IEnumerator RenderTask()
    {
        // Waits one frame before reading data.
        yield return 0;
        if (UserManager.GetRank() < data.unlockLevel)
        {
            lockObj.SetActive(true);
            lockLevel.text = TextPool.Get(602, data.unlockLevel);
        }
        var loader=WindowMgr.current.loader;

            var item = GameData.instance.getItem(data.itemId);
            if (item != null)
            {
                if(data.ammoVal>1)
                    Name.text = string.Format("{0}x{1}",item.name,data.ammoVal);
                else
                    Name.text = GameData.ItemName(item, data.itemDuration, true);
                Judger.SetLevelTag(levelTag,item.levelTag);

                string path = GameData.instance.GetIconPath(item);
                yield return loader.Load(path, true, true);

                Texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
            }
            else
            {
                Judger.SetLevelTag(levelTag,null);
                var role = CsRoleMgr.instance.GetRoleById(data.roleId);
                if (role != null)
                {
                    Name.text = GameData.RoleName(role,data.roleDuration, true);
                    string path = CsRoleMgr.instance.GetHeadPath(role.id);
                    yield return loader.Load(path, true, true);
                    Actor.mainTexture = AssetLoader.getResource<Texture2D>(path);
                }
                else if (data.exp > 0)
                {
                    Icon.gameObject.SetActive(true);
                    GameData.SetIconConceptPrice(Icon, Name, 0, 0, 0, data.exp, 0);
                }
            }
    }
    

    /// <summary>
    /// Clears the text, textures and overlays so the next render starts from an empty row.
    /// </summary>
    public void OnDisable()
    {
        Name.text = "";
        lockLevel.text = "";
        Texture.mainTexture = null;
        Actor.mainTexture = null;
        ownObj.SetActive(false);
        lockObj.SetActive(false);
    }

    public static void ShowDetails(GemGacha gacha)
    {
        // A prize that is neither an item nor a role opens nothing.
        var item = GameData.instance.getItem(gacha.itemId);

        if (item != null)
        {
            var itemModal = (ItemDetailModal)ModalMgr.Load("PackItem", false);
            itemModal.ShowItem(item);
        }
        else
        {
            var role = CsRoleMgr.instance.GetRoleById(gacha.roleId);
            if (role != null)
            {
                var itemModal = (ItemDetailModal)ModalMgr.Load("PackItem", false);
                itemModal.ShowRole(role,gacha.info);
            }
        }
    }

    /// <summary>
    /// Unknown gacha ids are ignored.
    /// </summary>
    public static void ShowDetails(int gachaid)
    {
        var gacha = GameData.instance.GetGacha(gachaid);
        if (gacha != null)
        {
            ShowDetails(gacha);
        }
    }
}

public class GachPrizeMgr: ListComponent<GemGacha>
{

}
