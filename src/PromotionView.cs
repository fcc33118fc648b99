/*
 * Shows the current part's name, level tag and icon. It re-renders on enable, on browse and on
 * promote. On promote it first spawns a success effect a unit along -z, replacing any previous
 * one. Render stops early when there is no current part or no matching item.
 */
using System.Collections;
using UnityEngine;

public class PromotionView : MonoBehaviour
{
    public UILabel weaponName;
    public UITexture weaponIcon;
    public UISprite levelTag;

    public GameObject effectSuccess;
    private GameObject effectObj;

    public void Awake()
    {
        // levelTag is passed by ref, so Judger.GetLevelTag may replace the field using the icon's
        // parent transform.
        Judger.GetLevelTag(weaponIcon.transform.parent, ref this.levelTag);
    }

    public void OnEnable()
    {
        StartCoroutine(Render());

        Strengthener.PromoteGun += this.OnPromoteGun;
        Strengthener.BrowseGun += this.OnBrowseGun;
    }

    public void OnDisable()
    {
        Strengthener.PromoteGun -= this.OnPromoteGun;
        Strengthener.BrowseGun -= this.OnBrowseGun;

        // The effect is destroyed when the view is disabled, so it doesn't outlive the view.
        if(effectObj != null)
        {
            Destroy(effectObj);
            effectObj = null;
        }
    }

    private void OnPromoteGun(int gunid)
    {
        if(effectObj != null)
        {
            Destroy(effectObj);
        }
        effectObj = (GameObject)GameObject.Instantiate(effectSuccess, transform.position + Vector3.back, transform.rotation);
        effectObj.transform.parent = transform;
        StartCoroutine(Render());
    }

    private void OnBrowseGun(int version)
    {
        StartCoroutine(Render());
    }

    private IEnumerator Render()
    {
        var part = Strengthener.CurrentPart;
        if(part == null) yield break;

        var loader = WindowMgr.current.loader;
        var item = GameData.instance.getItem(part.id);
        if(item == null) yield break;
        weaponName.text = item.name;
        Judger.SetLevelTag(levelTag, item.levelTag);

        var path = SuperWeapon.GetPath(item);
        yield return loader.Load(path, true);
        // The icon changes only after its load completes; until then the previous texture stays.
        weaponIcon.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }
}
