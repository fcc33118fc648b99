/*
 * Displays one weapon card: its name, star level, a bio-damage bar and an icon texture that loads
 * asynchronously. Render fills the card from an item and can tint the icon black as a silhouette.
 * Light then fades that silhouette to full color over a given time. PromoteEffect spawns an effect
 * object parented to the card. OnDisable clears the name, the texture and any spawned effect, so a
 * reused card starts empty.
 */
using UnityEngine;
using System.Collections;

public class LegendPart : MonoBehaviour
{
    public UILabel lname;
    public UITexture licon;
    public GameObject nameObj;
    public GameObject flagObj;
    public GameObject effect;
    public EquipLevel stars;

    public GameObject bioDmg;
    public BioDamageBar biobar;

    private GameObject effectObj;

    public void Awake()
    {
        // If biobar isn't wired in the inspector, it is looked up under the child "BioDMG/DMGval".
        // bioDmg is assigned only on this path.
        if(biobar == null)
        {
            var dmgobj = transform.FindChild("BioDMG");
            bioDmg = dmgobj.gameObject;
            dmgobj = dmgobj.FindChild("DMGval");
            biobar = dmgobj.GetComponent<BioDamageBar>();
            biobar.gameObject.SetActive(true);
        }
    }

    public void OnDisable()
    {
        licon.mainTexture = null;
        lname.text = string.Empty;
        if(effectObj != null)Destroy(effectObj);
    }

    public IEnumerator Render(com.syvanex.data.Item item, bool shadow, bool visible)
    {
        // A null item leaves whatever the card showed before.
        if(item == null) yield break;
        lname.text = item.name;
        nameObj.SetActive(visible);

        if(stars != null)
        {
            stars.SetLevel(item);
            stars.gameObject.SetActive(visible);
        }

        if(biobar != null)
        {
            var gobj = GameData.instance.GetGun(item.id);
            if(gobj != null)
            {
                // A hidden card (visible false) shows one more than the gun's bioBar. For example,
                // bioBar 3 shows 3 when visible and 4 when hidden.
                biobar.Set(gobj.bioBar + (visible ? 0 : 1));
            }
            else
            {
                var melee = GameData.instance.GetMelee(item.id);
                if(melee != null)
                {
                    biobar.Set(melee.bioBar + (visible ? 0 : 1));
                }
                else
                {
                    // An item that is neither a gun nor a melee weapon zeroes the bar.
                    biobar.Set(0);
                }
            }
        }

        var path = SuperWeapon.GetPath(item);
        var loader = WindowMgr.current.loader;
        yield return loader.Load(path, true);
        // The tint is applied only after the load completes. Black gives the silhouette used
        // before Light fades it in.
        licon.color = shadow ? Color.black : Color.white;
        licon.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    public void Light(float time)
    {
        StartCoroutine(Lighting(time));
    }

    public void PromoteEffect()
    {
        if(effectObj != null)Destroy(effectObj);
        // Any previous effect is destroyed first, so at most one exists. Vector3.back places the
        // new one a unit along -z from the card.
        effectObj = (GameObject)GameObject.Instantiate(effect, transform.position + Vector3.back, transform.rotation);
        effectObj.transform.parent = transform;
    }

    private IEnumerator Lighting(float time)
    {
        var elapse = 0.0f;
        // The color lerps by elapse/time. For time 1.25, after 0.5 s it is 40% of the way from
        // black to white.
        while(elapse < time)
        {
            yield return 0;
            elapse += Time.deltaTime;
            licon.color = Color.Lerp(Color.black, Color.white, elapse / time);
        }
        // This sets exact white even if the last frame overshoots. When time is 0 or less the loop
        // never runs and the icon snaps to white.
        licon.color = Color.white;
    }
}
