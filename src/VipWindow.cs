/*
 * VipGroup shows the entry for each VIP level 1 to 6 that has a gift config. VipIncome shows one
 * level's gold and exp bonus, marking it as gained and enabling its effect only when that level's
 * config exists. It refreshes when a gift of its level is obtained.
 */
using UnityEngine;

public class VipGroup : MonoBehaviour
{
    private const int MaxVipID = 6;

    public GameObject[] vips;

    public void OnEnable()
    {
        for (int level = 1; level <= MaxVipID; ++level)
        {
            // Level n uses vips[n - 1], so the array needs at least six entries.
            vips[level - 1].SetActive(ActivityManager.HasGiftConfig(level));
        }
    }
}

public class VipIncome : MonoBehaviour
{
    private GameObject gained;
    private UILabel gold;
    private UILabel exp;
    private EffectHolder holder;
    public int vipLevel = 1;

    public void Awake()
    {
        gained = transform.FindChild("VIP").gameObject;
        gold = transform.FindChild("GoldVal").GetComponent<UILabel>();
        exp = transform.FindChild("ExpVal").GetComponent<UILabel>();
        holder = gameObject.GetComponent<EffectHolder>();
        if (holder != null)
        {
            holder.enabled = false;
        }
        gained.SetActive(false);
    }

    public void OnEnable()
    {
        Refresh();
        ActivityManager.GiftObtain += OnGiftObtain;
    }

    public void OnDisable()
    {
        ActivityManager.GiftObtain -= OnGiftObtain;
    }

    private void OnGiftObtain(int giftid)
    {
        com.syvanex.data.Gift gift = GameData.instance.GetGift(giftid);
        if (gift != null && gift.vip == vipLevel)
        {
            Refresh();
        }
    }

    public void Refresh()
    {
        bool gain = ActivityManager.HasGiftConfig(vipLevel);
        gained.SetActive(gain);
        com.syvanex.data.VIP vip = GameData.instance.GetVip(vipLevel);
        if (vip != null)
        {
            // Levels not yet gained show the bonus in grey through an NGUI color tag; a gold value
            // of 5 reads +5%.
            string format = gain ? "+{0}%" : "[808080]+{0}%[-]";
            gold.text = string.Format(format, vip.gold);
            exp.text = string.Format(format, vip.exp);
        }
        if (holder != null)
        {
            holder.enabled = gain;
        }
    }
}
