/*
 * Shows one drawn gacha reward and animates its arrival. Render resolves the gacha id to an item,
 * a role, an experience reward or a positive rPoint reward, then fills the icon, name, value
 * label, level tag and effects and colors the name. AnimationTask keeps the entry shrunk for the
 * given delay, slides it in with a bounce, pulses its scale and calls Complete once. Start
 * launches the first animation with the delay stored by an earlier Render, and any Render after
 * Start launches its own, so the order of the two calls decides which one starts it. Clicking
 * opens the same detail modal as a prize-list row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.item;
using UnityEngine;
using Thread = System.Threading.Thread;
using Item = com.syvanex.data.Item;
using Random = UnityEngine.Random;

public class GachaItem : MonoBehaviour
{
    /// <summary>
    /// Seconds for the slide-in and for each pause after it.
    /// </summary>
    public const float Duration = 0.15f;
    /// <summary>
    /// Group entries slide in from 200 units to the right; Only entries start from half their rest
    /// position.
    /// </summary>
    public enum Type
    {
        Group,
        Only,
    }
    public Type type;
    public UITexture Icon;
    public UILabel Name;
    public UISprite Bg;
    public UISprite Sprite;
    public UILabel Value;
    public UISprite LevelTag;

    /// <summary>
    /// Called once at the end of the animation and then cleared; OnDisable clears it too, so each
    /// reveal needs it assigned again.
    /// </summary>
    public Action<GachaItem, GemGacha> Complete;

    GemGacha gemGacha;
    Item itemData;
    bool started;
    float delaytime;
    Vector3 localPosition;
    Transform iconTrans;
    EffectCharger effectCharger,effectReminder;
    public Transform cachTrans
    {
        get;
        private set;
    }
    public void Awake()
    {
        cachTrans = this.transform;
        // The rest position is captured once here, and every animation returns to it.
        localPosition = cachTrans.localPosition;
        iconTrans = Icon.transform;
        
        // Adds a 148×148 box collider when none exists so the click listener has something to hit.
        if (collider == null)
        {
            var coll = gameObject.AddComponent<BoxCollider>();
            coll.size = new Vector3(148, 148);
        }
        UIEventListener.Get(gameObject).onClick += OnClicked;
        Name.text = Value.text =string.Empty;
        Sprite.gameObject.SetActive(false);
        effectCharger = GetComponent<EffectCharger>();
        effectReminder = iconTrans.GetComponent<EffectCharger>();
    }

    public void Start()
    {
        if (!started)
        {
            started = true;
            // Uses the delay stored by a Render call made before Start.
            StartCoroutine(AnimationTask(delaytime));
        }
    }

    void OnClicked(GameObject go)
    {
        if (gemGacha != null)
        {
            
            GachPrizeItem.ShowDetails(gemGacha);
        }
    }

    public void Render(int itemid,float delay=0)
    {
        Sprite.gameObject.SetActive(false);
        Judger.SetLevelTag(LevelTag,null);
        gemGacha = GameData.instance.GetGacha(itemid);
        if (gemGacha != null)
        {
            // The reminder effect is on only for gacha type 3.
            EffectCharger.Changed(effectReminder, gemGacha.type == 3, true);
            if (Bg != null)
            {
                Bg.spriteName = gemGacha.bg;
                Bg.color = Color.white;
            }

            itemData = GameData.instance.getItem(gemGacha.itemId);
            if (itemData != null)
            {
                Name.text = GameData.ItemName(itemData,gemGacha.itemDuration, false);
                // The count suffix shows only when ammoVal is positive and footer is nonzero, e.g.
                // ammoVal 3 gives "x3".
                Value.text = gemGacha.ammoVal > 0 && gemGacha.footer!=0?string.Format("x{0}", gemGacha.ammoVal):string.Empty;
                Judger.SetLevelTag(LevelTag, itemData.levelTag);
                // Items that IsSubjoin rejects are tilted 335 degrees about z.
                iconTrans.localRotation = Judger.IsSubjoin(itemData)?Quaternion.identity: Quaternion.Euler(0, 0, 335);
                iconTrans.localScale = new Vector3(208, 88,1);
                StartCoroutine(LoadTexture(Icon, GameData.instance.GetIconPath(itemData)));
            }
            else
            {
                var role=CsRoleMgr.instance.GetRoleById(gemGacha.roleId);
                if (role!=null)
                {
                    Name.text = role.name;
                    // A roleDuration of 1 or more is shown as remaining time; anything less shows
                    // a fixed concept text.
                    Value.text = gemGacha.roleDuration >=1? ActivityManager.FormatRemaineTime(gemGacha.roleDuration):TextPool.GetConcept(103);
                    iconTrans.localRotation = Quaternion.identity;
                    iconTrans.localScale = new Vector3(74, 82, 1);
                    StartCoroutine(LoadTexture(Icon, CsRoleMgr.instance.GetHeadPath(gemGacha.roleId)));
                }
                else if (gemGacha.exp > 0)
                {
                    Sprite.gameObject.SetActive(true);
                    GameData.SetIconConceptPrice(Sprite, Name, 0, 0, 0, gemGacha.exp, 0);
                    Sprite.MakePixelPerfect();
                    if(Value!=null)
                        Value.text = string.Format("x{0}", gemGacha.exp);
                }
                else if (gemGacha.rPoint > 0)
                {
                    Sprite.gameObject.SetActive(true);
                    GameData.SetIconConceptPrice(Sprite, Name, 0, 0, 0, 0, gemGacha.rPoint);
                    Sprite.MakePixelPerfect();
                    Value.text = string.Format("x{0}", gemGacha.rPoint);
                }
            }

            // Stored only for a gacha that was found; the AnimationTask call below uses the
            // argument directly.
            delaytime = delay;

            if (!string.IsNullOrEmpty(gemGacha.alias))
            {
                Name.text = gemGacha.alias;
            }

            var color = string.IsNullOrEmpty(gemGacha.color) ? "808080" : gemGacha.color;
            // Wraps the name in a color tag, e.g. color "ff0000" gives "[ff0000]name[-]"; an empty
            // color uses the fallback above.
            Name.text = string.Format("[{0}]{1}[-]", color, Name.text);
            
        }
        else
        {
            Debug.LogError(string.Format("GachaId({0}) missing..", itemid));
        }

        // Once Start has run, each new Render replays the animation.
        if (started)
        {
            StartCoroutine(AnimationTask(delay));
        }
    }

    /// <summary>
    /// Returns the plain name of the reward a gacha id grants, or an empty string when it is not an
    /// item, a role or an experience reward.
    /// </summary>
    public static string GachaItemInfo(int gachaid)
    {
        var gachaItem = GameData.instance.GetGacha(gachaid);
        if (gachaItem != null)
        {
            var item = GameData.instance.getItem(gachaItem.itemId);
            if (item != null)
            {
                return GameData.ItemName(item, gachaItem.itemDuration, false);
            }
            else
            {
                var role = CsRoleMgr.instance.GetRoleById(gachaItem.roleId);
                if (role != null)
                {
                    return GameData.RoleName(role, gachaItem.roleDuration, false);
                }
                else
                {
                    if (gachaItem.exp > 0)
                    {
                        return string.Format("{0}{1}", TextPool.GetConcept(4), gachaItem.exp);
                    }
                }
            }
        }
        return string.Empty;
    }

    public void OnDisable()
    {
        itemData = null;
        Complete = null;
        if(Name!=null)
            Name.text = "";
        if(Value!=null)
            Value.text = "";
        if(Icon!=null)
            Icon.mainTexture = null;

        EffectCharger.Changed(effectCharger, false, true);
        EffectCharger.Changed(effectReminder, false, true);
    }

    IEnumerator LoadTexture(UITexture icon, string path)
    {
        yield return 0;
        // With no open dialog, each call adds another AssetLoader to this object for the load.
        var loader = DialogMgr.currentDialog != null ? DialogMgr.currentDialog.loader : gameObject.AddComponent<AssetLoader>();
        yield return loader.Load(path, true, true);
        icon.mainTexture = AssetLoader.getResource<Texture2D>(path);   
    }

    IEnumerator AnimationTask(float delay)
    {

        // A scale of 0.01 keeps the entry effectively invisible during the delay.
        cachTrans.localScale = Vector3.one * 0.01f;
        yield return new WaitForSeconds(delay);
        cachTrans.localScale = Vector3.one;
        AudioTools.PlayAudio(51, false, false);
        EffectCharger.Changed(effectCharger, true, true);
        var start = localPosition + Vector3.right * 200;
        if (type == Type.Only)
        {
            // E.g. a rest position of (100,40) starts the slide at (50,20).
            start = localPosition*0.5f;
        }
        cachTrans.localPosition = start;

        var tweenPos = TweenPosition.Begin(gameObject, Duration, start, localPosition);
        tweenPos.method = UITweener.Method.BounceIn;
        yield return new WaitForSeconds(Duration);
        EffectCharger.Changed(effectCharger, false, true);
        // Shrinks to 0.95 over 0.075 s, waits Duration, then returns to full scale over 0.05 s.
        TweenScale.Begin(gameObject, 0.075f,Vector3.one * 0.95f);
        yield return new WaitForSeconds(Duration);
        TweenScale.Begin(gameObject, 0.05f, Vector3.one);

        if (Complete != null)
        {
            Complete.Invoke(this, gemGacha);
            Complete = null;
        }
    }
}
