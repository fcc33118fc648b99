/*
 * Popup that shows one drawn item or role over the results, growing from a tiny scale at the
 * card's offset to full size at the centre. The caller sets Complete, activates the object and
 * runs Render or RenderRole as a coroutine. Background clicks are ignored while rendering is true.
 * Finished hides the popup and invokes Complete once, clearing it so it cannot fire twice;
 * OnDisable clears the texts, texture and effect so the popup can be reused.
 */
using System;
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class GachaSuspend : MonoBehaviour
{
    #region Fields

    public GameObject bg;

    public Transform prizeObj;

    public UILabel title;

    public UITexture itemTexture;
    public UILabel itemName;
    public EquipLevel star;
    public UISprite levelTag;

    public UILabel desc;

    // Runtime

    private bool rendering = false;
    private Transform cachedTrans;
    private EffectCharger effectCharger;

    // Delegates

    public Action Complete;

    #endregion

    #region Unity interfaces

    public void Awake()
    {
        // Caches
        cachedTrans = transform;
        effectCharger = prizeObj.GetComponent<EffectCharger>();

        if (title != null)
        {
            title.text = TextPool.Get(634);
        }

        // Events
        UIEventListener.Get(bg).onClick += OnBGClicked;
    }

    /// <summary>
    /// GachaPrizeDialog.OnNoRemind also calls this directly, skipping the rendering check.
    /// </summary>
    public void Finished()
    {
        gameObject.SetActive(false);
        if (Complete != null)
        {
            Complete();
            Complete = null;
        }
    }

    private void OnBGClicked(GameObject go)
    {
        if (rendering)
        {
            return;
        }
        Finished();
    }

    #endregion

    #region Functions

    /// <summary>
    /// After the texture loads, the waits are 0.3s, 0.4s, then 0.25s and 0.25s only when details is
    /// non-empty, then 0.5s; for example, with details the popup can be closed about 1.7s after
    /// loading, and without them after 1.2s.
    /// </summary>
    public IEnumerator Render(Vector3 offset, int itemid, string details = "")
    {
        rendering = true;

        // Initializes
        prizeObj.localPosition = Vector3.zero;
        cachedTrans.localPosition = offset;
        // The near-zero start scale makes the tween look like it grows out of the card.
        cachedTrans.localScale = Vector3.one * 0.001f;

        // Turns effect on wait for animation completed
        EffectCharger.Changed(effectCharger, true);

        // Loading the resources
        Item item = GameData.instance.getItem(itemid);
        itemName.text = item.name;
        star.SetLevel(item);
        Judger.SetLevelTag(levelTag, item.levelTag);

        AssetLoader loader = WindowMgr.current.loader;
        string textureAssetPath = SuperWeapon.GetPath(item);
        yield return loader.Load(textureAssetPath, true);
        itemTexture.mainTexture = AssetLoader.getResource<Texture2D>(textureAssetPath);

        // Make transition for scale
        yield return new WaitForSeconds(0.3f);
        AudioTools.PlayAudio(58, false, false);
        TweenScale.Begin(cachedTrans.gameObject, 0.4f, Vector3.one);
        TweenPosition.Begin(cachedTrans.gameObject, 0.4f, Vector3.zero);
        yield return new WaitForSeconds(0.4f);

        // The other parts displaying
        if (!string.IsNullOrEmpty(details))
        {
            yield return new WaitForSeconds(0.25f);
            // Lifts the prize 32 units to make room for the description.
            TweenPosition.Begin(prizeObj.gameObject, 0.25f, Vector3.zero, Vector3.up * 32.0f);

            yield return new WaitForSeconds(0.25f);
            desc.text = details;
        }

        yield return new WaitForSeconds(0.5f);
        rendering = false;
    }

    //展示 新的 外观image
    public IEnumerator RenderRole(Vector3 offset, Role actor)
    {
        rendering = true;

        // Initializes
        prizeObj.localPosition = Vector3.zero;
        cachedTrans.localPosition = offset;
        cachedTrans.localScale = Vector3.one * 0.001f;

        // Turns effect on wait for animation completed
        EffectCharger.Changed(effectCharger, true);

        // Loading the resources

        itemName.text = actor.name;

        AssetLoader loader = WindowMgr.current.loader;
        string textureAssetPath = CsRoleMgr.instance.GetBigBustPath(actor);
        yield return loader.Load(textureAssetPath, true);
        itemTexture.mainTexture = AssetLoader.getResource<Texture2D>(textureAssetPath);

        // Make transition for scale
        yield return new WaitForSeconds(0.3f);
        AudioTools.PlayAudio(59, false, false);
        TweenScale.Begin(cachedTrans.gameObject, 0.4f, Vector3.one);
        TweenPosition.Begin(cachedTrans.gameObject, 0.4f, Vector3.zero);
        yield return new WaitForSeconds(0.4f);

        yield return new WaitForSeconds(0.5f);
        rendering = false;
    }

    /// <summary>
    /// Clears the display so that a reused popup shows nothing from the last result.
    /// </summary>
    protected void OnDisable()
    {
        itemName.text = String.Empty;
        itemTexture.mainTexture = null;
        Judger.SetLevelTag(levelTag, null);
        if (desc != null)
        {
            desc.text = String.Empty;
        }
        if (star != null)
        {
            star.SetLevel((Item)null);
        }

        // Turns effect off
        EffectCharger.Changed(effectCharger, false);
    }

    #endregion
}
