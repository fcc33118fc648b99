/*
 * Builds the pieces of a card-flop reward screen. FlopController plays its child animations for a
 * set time and fires one-shot Focus and Finish callbacks. PVECardItem is a card that loads its
 * front and back textures, can show a price, and reveals a PVECardReward on TurnOver.
 * PVECardReward shows one lottery reward as an ammo, weapon, role or money block. Card faces are
 * switched by setting their X scale to 0 or to the original value.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Globalization;

public class FlopController : MonoBehaviour
{
    private Animation[] anims;
    /// <summary>
    /// life is the total run time in seconds, and focus is the time at which Focus fires; if focus
    /// is not reached before life ends, Focus still fires once just before Finish.
    /// </summary>
    public float life = 2;
    public float focus = 1.1f;

    public Action Focus;
    public Action Finish;

    protected void Awake()
    {
        anims = gameObject.GetComponentsInChildren<Animation>();
    }

    public void Play(Vector3 pos)
    {
        transform.localPosition = pos;

        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        // Each call starts a new EffectTask without stopping an earlier one.
        this.StartCoroutine(EffectTask());
    }

    /// <summary>
    /// Deactivating the object also halts its running coroutine, so pending Focus and Finish calls
    /// are not made.
    /// </summary>
    public void Stop()
    {
        for (int i = 0; i < anims.Length; ++i)
        {
            anims[i].Stop();
        }
        gameObject.SetActive(false);
    }

    private IEnumerator EffectTask()
    {
        for (int i = 0; i < anims.Length; ++i)
        {
            anims[i].Play();
        }

        float time = 0;
        bool focused = false;
        while (time < life)
        {
            // Waits one frame per step; with life 2 and focus 1.1, Focus fires on the first frame
            // at or past 1.1 s and the loop ends on the first frame at or past 2 s.
            yield return 0;
            time += Time.deltaTime;
            if (!focused && time >= focus)
            {
                focused = true;
                if (Focus != null)
                {
                    Focus();
                    Focus = null;
                }
            }
        }
        // Covers a focus time never reached within life; since Focus is nulled after firing, it
        // never runs twice in one play.
        if (Focus != null)
        {
            Focus();
            Focus = null;
        }
        if (Finish != null)
        {
            Finish();
            Finish = null;
        }

        // Stop the animations.
        for (int i = 0; i < anims.Length; ++i)
        {
            anims[i].Stop();
        }
    }
}

public class PVECardItem : MonoBehaviour
{
    /// <summary>
    /// True while Render's texture loads are in progress; CanClick combines it with overed and
    /// loader.
    /// </summary>
    public bool rendering { get; private set; }
    public UITexture back;
    public UITexture front;
    public PVECardReward reward;

    public GameObject price;
    public UILabel priceLabel;

    public Action Finish;

    /// <summary>
    /// Zero and One are the back face's original scale with X set to 0 or kept as is; RST shows the
    /// back, and TurnOver shows the front.
    /// </summary>
    protected Vector3 Zero;
    protected Vector3 One;
    protected Vector3 RewardOne = Vector3.one;
    protected Vector3 RewardZero = Vector3.zero;

    protected bool overed;

    protected void Awake()
    {
        // The original scale must be read before RST writes the scales, or One would capture a
        // changed value.
        One = back.transform.localScale;
        Zero = new Vector3(0, One.y, One.z);

        RST();

        // Both faces stay active, and only their scale decides which one is seen.
        back.gameObject.SetActive(true);
        front.gameObject.SetActive(true);

        // TurnOver restores the reward to this stored scale when the card is revealed.
        RewardOne = reward.transform.localScale;
        RewardZero = new Vector3(0, RewardOne.y, RewardOne.z);
    }

    protected AssetLoader loader;
    /// <summary>
    /// _gems caches the lottery gem price, with -1 meaning it has not been read yet.
    /// </summary>
    private static int _gems = -1;
    private static string _free;

    public IEnumerator Render(AssetLoader tmp, string icon_front, string icon_back, bool showPrice)
    {
        // Clears overed and sets rendering, so CanClick stays false until both textures are
        // loaded; the price is first shown as free.
        overed = false;
        rendering = true;

        this.loader = tmp;

        this.ShowPrice(showPrice, true);

        string path = GameData.GetPVECardPath(icon_front);
        yield return loader.Load(path, true, true);
        front.mainTexture = AssetLoader.getResource<Texture2D>(path);

        path = GameData.GetPVECardPath(icon_back);
        yield return loader.Load(path, true, true);
        back.mainTexture = AssetLoader.getResource<Texture2D>(path);

        rendering = false;
    }

    public bool CanClick
    {
        get
        {
            return loader != null && !rendering && !overed;
        }
    }

    /// <summary>
    /// Read from GameData on first use and then shared by every card.
    /// </summary>
    static int Gems
    {
        get
        {
            if (_gems == -1)
            {
                _gems = GameData.instance.PVEPriceLottery.gem;
            }
            return _gems;
        }
    }

    /// <summary>
    /// The text is cached, but an empty result is fetched again on the next call.
    /// </summary>
    private static string Free
    {
        get
        {
            if (string.IsNullOrEmpty(_free))
            {
                _free = TextPool.GetConcept(107, new object[0]);
            }
            return _free;
        }
    }

    /// <summary>
    /// Ignored once the card is turned over, so the price cannot reappear on a revealed card; free
    /// shows the cached Free text, otherwise the gem price is shown.
    /// </summary>
    public void ShowPrice(bool show, bool free)
    {
        if (overed)
        {
            return;
        }

        if (this.price != null)
        {
            this.price.SetActive(show);
        }

        if (this.priceLabel != null)
        {
            if (free)
            {
                this.priceLabel.text = Free;
            }
            else
            {
                this.priceLabel.text = Gems.ToString(CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>
    /// Swaps the X scales to show the front and the reward at once, renders the reward through the
    /// loader given to Render, marks the card overed and calls Finish, which is not cleared
    /// afterwards.
    /// </summary>
    public void TurnOver(int rewardid)
    {
        back.transform.localScale = Zero;
        front.transform.localScale = One;

        reward.transform.localScale = RewardOne;
        reward.Render(loader, rewardid);

        overed = true;

        if (Finish != null)
        {
            Finish();
        }
    }

    /// <summary>
    /// Returns the card to its unloaded, back-facing state so it can be reused.
    /// </summary>
    protected void OnDisable()
    {
        front.mainTexture = null;
        back.mainTexture = null;
        rendering = false;
        overed = false;
        if (reward != null)
        {
            reward.Clear();
        }
        RST();
    }

    protected void RST()
    {
        back.transform.localScale = One;
        front.transform.localScale = Zero;
    }
}

public class PVECardReward : MonoBehaviour
{
    public GameObject weaponObj;
    public UITexture weaponIcon;
    public UILabel weaponName;
    public UILabel weaponState;

    public GameObject roleObj;
    public UITexture roleIcon;
    public UILabel roleName;
    public UILabel roleState;

    public GameObject ammoObj;
    public UITexture ammoIcon;
    public UILabel ammoName;
    public UILabel ammoNum;

    public GameObject moneyObj;
    public UISprite moneyIcon;
    public UILabel moneyName;
    public UILabel moneyNum;

    /// <summary>
    /// Finite is shown for a positive duration and Infinite otherwise; each instance's Awake fills
    /// both.
    /// </summary>
    private static string Finite = string.Empty;
    private static string Infinite = string.Empty;

    protected void Awake()
    {
        Finite = TextPool.GetConcept(0x1f, new object[0]);
        Infinite = TextPool.GetConcept(0x67, new object[0]);
    }

    protected void OnDisable()
    {
        this.Clear();
    }

    public void Clear()
    {
        weaponIcon.mainTexture = null;
        roleIcon.mainTexture = null;
        ammoIcon.mainTexture = null;

        weaponObj.SetActive(false);
        roleObj.SetActive(false);
        ammoObj.SetActive(false);
        moneyObj.SetActive(false);
    }

    /// <summary>
    /// Chooses one block: an item, shown as ammo when Judger.IsBullet is true and otherwise as the
    /// weapon block; else a role; else money. An unknown lottery id, item or role returns without
    /// activating any block.
    /// </summary>
    public void Render(AssetLoader loader, int lotteryid)
    {
        com.syvanex.data.LotteryReward lotteryReward = GameData.instance.GetLotteryReward(lotteryid);
        if (lotteryReward == null)
        {
            return;
        }

        if (lotteryReward.itemId > 0)
        {
            com.syvanex.data.Item item = GameData.instance.getItem(lotteryReward.itemId);
            if (item == null)
            {
                return;
            }
            string path = GameData.instance.GetIconPath(item);
            if (Judger.IsBullet(item))
            {
                this.ammoObj.SetActive(true);

                ColorText(ammoName, lotteryReward.color, item.name);
                ColorText(ammoNum, lotteryReward.color, string.Format("x{0}", lotteryReward.num));
                
                StartCoroutine(LoadTexture(loader, ammoIcon, path));
            }
            else
            {
                this.weaponObj.SetActive(true);

                ColorText(weaponName, lotteryReward.color, item.name);
                if (Judger.IsWeapon(item, false))
                {
                    // Weapons show a duration label based on itemDuration, while other non-ammo
                    // items show a count such as x3.
                    ColorText(weaponState, lotteryReward.color, lotteryReward.itemDuration > 0? Finite : Infinite);
                }
                else
                {
                    ColorText(weaponState, lotteryReward.color, string.Format("x{0}", lotteryReward.num));
                }
                
                StartCoroutine(LoadTexture(loader, weaponIcon, path));                
            }
        }
        else if (lotteryReward.roleId > 0)
        {
            com.syvanex.data.Role role = CsRoleMgr.instance.GetRoleById(lotteryReward.roleId);
            if (role == null)
            {
                return;
            }
            this.roleObj.SetActive(true);
            ColorText(roleName, lotteryReward.color, role.name);
            ColorText(roleState, lotteryReward.color, lotteryReward.roleDuration > 0 ? Finite : Infinite);
            this.StartCoroutine(LoadTexture(loader, roleIcon, CsRoleMgr.instance.GetBigBustPath(role)));
        }
        else
        {
            this.moneyObj.SetActive(true);

            // Fills the icon, name and amount from exp and rPoint, then recolors the text produced
            // here.
            GameData.SetIconNamePrice(moneyIcon, moneyName, moneyNum, 0, 0, 0, lotteryReward.exp, lotteryReward.rPoint);

            ColorText(moneyName, lotteryReward.color, moneyName.text);
            ColorText(moneyNum, lotteryReward.color, moneyNum.text);
        }
    }

    /// <summary>
    /// Without a six-character color the label text is not set at all; otherwise e.g. ff0000 wraps
    /// the name as [ff0000]name[-].
    /// </summary>
    void ColorText(UILabel label, string color, string name)
    {
        if (string.IsNullOrEmpty(color) || color.Length != 6)
        {
            return;
        }
        label.text = string.Format("[{0}]{1}[-]", color, name);
    }

    /// <summary>
    /// Assigns the texture only after the loader finishes.
    /// </summary>
    static IEnumerator LoadTexture(AssetLoader loader, UITexture tex, string path)
    {
        yield return loader.Load(path, true, true);
        tex.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }
}
