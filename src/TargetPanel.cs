/*
 * Shows the name, star score, HP and armour bars of the targeted player. It also shows a diamond
 * reward for enemies when energy is full. Show(PlayerData, bool) redraws only when the role or the
 * rounded-up HP changes, and hides the panel for dead players. Show(int) and ShowByRoleId look up
 * the player and the side. Hide clears the cache so the next Show redraws.
 */
using System;
using System.Globalization;
using UnityEngine;
using client;
using client.data;

[Serializable]
public class TargetPanel : MonoBehaviour
{
    public static TargetPanel Instance
    {
        get;
        private set;
    }

    public GameObject panel;
    public UILabel labelName;
    public GameObject stars;
    public UILabel labelScore;
    public UISlider hpSlider;
    public UISlider acSlider;
    public GameObject diamondObj;
    public UILabel diamondCount;

    UISprite hpforeground;
    /// <summary>
    /// Cache of the last role and rounded-up HP drawn. -1 means nothing is drawn.
    /// </summary>
    int alarmroleid = -1;
    int alarmhp = -1;

    public void Awake()
    {
        Instance = this;
        hpforeground = hpSlider.foreground.GetComponent<UISprite>();
        // If stars is not assigned, it falls back to the panel's "Icon" child.
        if (stars == null)
        {
            Transform icon = panel.transform.FindChild("Icon");
            if (icon != null)
            {
                stars = icon.gameObject;
            }
        }
        
        Hide();
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    public void Show(PlayerData data, bool similar)
    {
        if (data.Alive)
        {
            // HP is rounded up before it is compared. Example: 49.2 and 49.8 both become 50, so
            // the second call returns early without redrawing.
            int hp = Mathf.CeilToInt(data.hp);
            if (alarmroleid == data.roleid && alarmhp == hp)
            {                
                return;
            }

            alarmroleid = data.roleid;
            alarmhp = hp;

            // Teammates are drawn green and enemies red, on both the name and the HP bar fill.
            Color color = similar ? Colors.Green : Colors.Red;
            labelName.text = data.name;
            labelName.color = color;
            hpforeground.color = color;
            if (data.star > 0)
            {
                labelScore.text = data.star.ToString(CultureInfo.InvariantCulture);
                stars.SetActive(true);
            }
            else
            {
                labelScore.text = string.Empty;
                stars.SetActive(false);
            }
            hpSlider.Set(data.HpRate, true);
            // An acmax of zero or less shows an empty armour bar and avoids dividing by zero.
            if (data.acmax <= 0)
            {
                acSlider.Set(0, true);
            }
            else
            {
                acSlider.Set(data.ac / (float)data.acmax, true);
            }

            if (!panel.activeSelf)
            {
                panel.SetActive(true);
            }

            // The diamond is set once per showing, and only for enemies when ExtraData.power has
            // reached DataPool.MaxEnergy. It stays until Hide.
            if (!similar && !diamondObj.activeSelf && ExtraData.power >= DataPool.MaxEnergy)
            {
                diamondObj.SetActive(true);
                diamondCount.text = CalcHonor(data.star).ToString(CultureInfo.InvariantCulture);
            }

            return;
        }        

        Hide();
    }

    public void Show(int roleid)
    {
        PlayerData data = DataPool.GetPlayerData(roleid);
        if (data == null)
        {
            return;
        }

        // Colour and diamond logic depend on whether the target is on the hero's side.
        bool Similar = Util.IsSimilar(DataPool.HeroSide, data.side);
        Show(data, Similar);
    }

    public static void ShowByRoleId(int roleid)
    {
        if (Instance != null)
        {
            Instance.Show(roleid);
        }
    }

    /// <summary>
    /// Example: gameType 0, star 100, burstBloodGem 24 gives 100^0.9≈63.1, then /24*24≈63.1, so the
    /// result is 3+63=66. Other game types divide by 12 and start from 6. With no current reward,
    /// the result is 3.
    /// </summary>
    static int CalcHonor(int star)
    {
        com.syvanex.data.GameReward gm = DataPool.CurrentGameReward;
        if (gm != null)
        {
            return gm.gameType == 0 ? 3 + (int)(Mathf.Pow(star, 0.9f) / 24 * gm.burstBloodGem) : 6 + (int)(Mathf.Pow(star, 0.9f) / 12 * gm.burstBloodGem);
        }

        return 3;
    }

    public void Hide()
    {
        alarmroleid = -1;
        alarmhp = -1;
        if (panel.activeSelf)
        {
            panel.SetActive(false);
        }

        if (diamondObj.activeSelf)
        {
            diamondObj.SetActive(false);
        }
    }
}
