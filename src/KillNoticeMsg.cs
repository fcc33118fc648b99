/*
 * One kill-feed row: killer and victim labels, a weapon texture, a weapon-type label, a headshot
 * marker and component slots. Activate shows or hides the row and stamps the display time that the
 * manager checks for expiry. One Clone overload copies another row's contents. The other fills in
 * new values and loads the weapon image asynchronously by sprite name.
 */
using UnityEngine;

public class KillNoticeMsg : MonoBehaviour
{
    /// <summary>
    /// 击杀者
    /// </summary>
    public UILabel killer;
    /// <summary>
    /// 死者
    /// </summary>
    public UILabel deader;
    /// <summary>
    /// 武器
    /// </summary>
    public UITexture weapon;
    /// <summary>
    /// 爆头
    /// </summary>
    public GameObject headshot;
    /// <summary>
    /// 武器类型(色块)
    /// </summary>
    public UILabel sketchType;

    public ComponentSlot slots;

	Vector3 localScale = Vector3.zero;
	
	/// <summary>
	/// float.MaxValue marks a hidden row, so the time-based expiry test never fires for it.
	/// </summary>
	[HideInInspector]
    public float time = float.MaxValue;

    public void Awake()
    {
        if (weapon != null)
        {
            // Fixes the on-screen sizes through local scale: the weapon texture here, and the
            // headshot marker's base size just below.
            weapon.transform.localScale = new Vector3(147.6f, 66.6f, 1);
        }
        localScale = new Vector3(83,33,1);
    }

    /// <summary>
    /// 显示或隐藏击杀广播
    /// </summary>
    /// <param name="enable">是否显示</param>
    /// <param name="head">是否爆头</param>
    public void Activate(bool enable, bool head = false)
    {
        time = enable ? Time.time : float.MaxValue;

        gameObject.SetActive(enable);
        headshot.SetActive(enable && head);
        // A headshot marker shrinks from three times its size to normal over 0.3 s with ease-out.
        // Otherwise its scale is reset so an earlier tween cannot leave it enlarged.
        if(head)
        {
            TweenScale tween = TweenScale.Begin(headshot, 0.3f, localScale * 3, localScale);
            tween.method = UITweener.Method.EaseOut;
        }
        else
        {
           headshot.transform.localScale = localScale;
        }
    }

    public void Clone(KillNoticeMsg msg)
    {
        killer.text = msg.killer.text;
        deader.text = msg.deader.text;
        weapon.mainTexture = msg.weapon.mainTexture;
        sketchType.text = msg.sketchType.text;
        // The time is copied as well, so expiry follows when the entry first appeared, not when it
        // moved to this row.
        headshot.SetActive(msg.headshot.activeSelf);
        time = msg.time;
        slots.Asign(msg.slots.Count);
    }

    /// <summary>
    /// 显示击杀广播
    /// </summary>
    /// <param name="textkiller">杀人者</param>
    /// <param name="sprite">武器</param>
    /// <param name="textdeader">死者</param>
    public void Clone(string textkiller, string sprite, string textdeader, string type, int slotCount)
    {
        killer.text = textkiller;
        deader.text = textdeader;
        // The texture arrives later through the callback. The weapon null check covers a row
        // destroyed before the load completes.
        Level.Instance.AssetLoader.Load("UI/Images/GunSketch/" + sprite,
            (tex) =>
            {
                if (weapon != null)
                {
                    weapon.mainTexture = tex.getResource<Texture2D>();
                }
            });
        
        sketchType.text = type;
        slots.Asign(slotCount);
    }
}
