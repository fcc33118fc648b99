/*
 * Renders one scoreboard row: a background sprite and text colour chosen from mode and side, the
 * stats text, add-friend and report buttons, MVP and ACE badges, and a kill-grade mark. RenderTask
 * first fills everything synchronous through RenderCommon. It then loads the rank icon and the
 * head texture one after the other, using the row's own loader or the current window's. Awake
 * saves the scales the mark and badge objects start with, so every pop-in tween ends at them.
 * OnDisable drops both textures.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;

public class BattleRecordListItem : BaseListItem<BattleRecordItemData>
{
    private const string BG_Alliance = "BG_ScoreList_Blue";
    private const string BG_Rebel = "BG_ScoreList_Red";
    private const string BG_Hero = "BG_ScoreList_Blue";
    private const string BG_Other = "BG_ScoreList_Red";
    private const string BG_Cyan = "BG_ScoreList_Green";
    private const string BG_Biochem = "BG_ScoreList_Zombie";

    public UISprite bg;

    public UITexture head;
    public UILabel deaths;
    public UILabel kills;
    public UILabel playerName;
    public UITexture rank;
    public UILabel score;
    public UILabel star;
    public UIButton add;
    public UIButton report;
    public UISprite mark;
    private Vector3 markScale;
    public VipLevel vipStatus;
    public GameObject mvp;
    public GameObject ace;
    private Vector3 mvpScale;
    private Vector3 aceScale;
    /// <summary>
    /// The data object this row last reported. It is compared by reference, so the report button
    /// stays disabled only while the row shows that same record.
    /// </summary>
    private BattleRecordItemData reported;

    /// <summary>
    /// Checks run in a fixed order. Biochemistry modes come first, then modes 4, 11 and 18 get the
    /// green sprite whatever the side; only after that does side 1 give blue and any other side
    /// give red. Example: mode 11 with side 2 gives green.
    /// </summary>
    private static string SideBG(int mode, int side)
    {
        if (Judger.IsBiochemistry(mode))
        {
            return BG_Biochem;
        }
        if (mode == 4 || mode == 11)
        {
            return BG_Cyan;
        }
        if (mode == 18)
        {
            return BG_Cyan;
        }
        if (side == 1)
        {
            return BG_Alliance;
        }
        if (side == 2)
        {
            return BG_Rebel;
        }
        return BG_Other;
    }

    private static Color SideColor(int mode, int side)
    {
        if (Judger.IsBiochemistry(mode))
        {
            return Colors.Zombie;
        }
        return Colors.GetSideColor(side);
    }

    public void OnDisable()
    {
        head.mainTexture = null;
        rank.mainTexture = null;
    }

    /// <summary>
    /// With no bg assigned, the sprite is taken from a child named "bg". Scales are read here,
    /// before any tween runs, because the tweens overwrite localScale.
    /// </summary>
    public override void Awake()
    {
        if (bg == null)
        {
            Transform tf = transform.FindChild("bg");
            bg = tf.GetComponent<UISprite>();
        }

        if (mark != null)
        {
            markScale = mark.transform.localScale;
        }

        if (mvp != null)
        {
            mvp.SetActive(false);
            mvpScale = mvp.transform.localScale;
        }

        if (ace != null)
        {
            ace.SetActive(false);
            aceScale = ace.transform.localScale;
        }

        if (add != null)
        {
            UIEventListener.Get(add.gameObject).onClick += OnAdd;
        }

        if (report != null)
        {
            UIEventListener.Get(report.gameObject).onClick += OnReport;
        }
    }

    /// <summary>
    /// A friend request goes out only for another player on the same server.
    /// </summary>
    private void OnAdd(GameObject go)
    {
        if (!data.isowner && data.inserver)
        {
            FriendManager.Request(data.roleid);
        }
    }

    /// <summary>
    /// Opens the Input modal for another player's row. OnReported runs only if that modal confirms.
    /// </summary>
    private void OnReport(GameObject go)
    {
        if (!data.isowner)
        {
            InputModal dlg = ModalMgr.Load("Input") as InputModal;
            if (dlg != null)
            {
                dlg.Confirm = OnReported;
                dlg.SetCriminal(data.roleid, data.playerName);
            }
        }
    }

    /// <summary>
    /// Saves which record was reported; RenderCommon reads this to keep the button disabled for
    /// that record.
    /// </summary>
    void OnReported(string info)
    {
        reported = data;
        report.isEnabled = false;
    }

    /// <summary>
    /// Each texture is assigned only after its load has finished, because getResource reads what
    /// the loader has already loaded.
    /// </summary>
    protected override IEnumerator RenderTask()
    {
        RenderCommon();

        AssetLoader loader = data.loader ?? WindowMgr.current.loader;

        string path = CsRankMgr.instance.getRankIconPath(data.rank);

        yield return loader.Load(path, true, true);

        rank.mainTexture = AssetLoader.getResource<Texture2D>(path);

        path = CsUserLogoMgr.instance.GetIconPath(data.head);

        yield return loader.Load(path, true, true);

        head.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    protected void RenderCommon()
    {
        if (bg != null)
        {
            bg.spriteName = SideBG(data.mode, data.side);
        }

        if (vipStatus != null)
        {
            vipStatus.SetLevel(data.vipLevel, false, true);
        }

        deaths.text = data.deaths.ToString(CultureInfo.InvariantCulture);
        kills.text = data.kills.ToString(CultureInfo.InvariantCulture);
        playerName.text = data.playerName;

        if (star != null)
        {
            star.text = data.star.ToString(CultureInfo.InvariantCulture);
        }
        if (score != null)
        {
            score.text = data.score.ToString(CultureInfo.InvariantCulture);
        }

        // The badge and mark handling below runs on every render, so a reused row switches off
        // badges the new data does not earn.
        SetColor();



        // Buttons are disabled on the owner's row and enabled again when the row shows another
        // player; report stays disabled while the row still shows the player it reported.
        if (data.isowner)
        {
            if (add != null)
            {
                add.isEnabled = false;
            }

            if (report != null)
            {
                report.isEnabled = false;
            }
        }
        else
        {
            if (add != null)
            {
                add.isEnabled = true;
            }

            if (report != null && data != reported)
            {
                report.isEnabled = true;
            }
        }

        if (mvp != null && data.ismvp)
        {
            mvp.SetActive(true);
            // The badge pops in, shrinking from twice its saved scale back to it over 0.3 seconds.
            TweenScale.Begin(mvp, 0.3f, mvpScale * 2, mvpScale);
        }
        else if (mvp != null)
        {
            mvp.SetActive(false);
        }

        if (ace != null && data.isace)
        {
            ace.SetActive(true);
            TweenScale.Begin(ace, 0.3f, aceScale * 2, aceScale);
        }
        else if (ace != null)
        {
            ace.SetActive(false);
        }

        // The kill-grade mark is hidden in biochemistry modes. Otherwise it shows only when Grade
        // is above zero, growing in from three times its saved scale.
        if (mark != null)
        {
            if (Judger.IsBiochemistry(data.mode))
            {
                mark.gameObject.SetActive(false);
            }
            else
            {
                int grade = Grade(data.kills, data.deaths);

                if (grade > 0)
                {
                    mark.gameObject.SetActive(true);
                    mark.spriteName = Mark(grade);
                    TweenScale.Begin(mark.gameObject, 0.5f, markScale * 3, markScale);
                }
                else
                {
                    mark.gameObject.SetActive(false);
                }
            }
        }
    }

    private void SetColor()
    {
        // The owner's own row uses the Hero colour in place of its side colour.
        Color c = data.isowner ? Colors.Hero : SideColor(data.mode, data.side);

        playerName.color = c;

        if (star != null)
        {
            star.color = c;
        }

        if (score != null)
        {
            score.color = c;
        }

        kills.color = c;
        deaths.color = c;
    }

    private static string Mark(int grade)
    {
        // Grade 3, for example, gives the sprite name "Icon_BotReward3".
        return string.Format("Icon_BotReward{0}", grade);
    }

    /// <summary>
    /// Checks run from highest grade down and the first match wins. 30 kills with 3 deaths gives 3,
    /// since 3 &lt;= 3.0. 25 kills with 2 deaths gives 1, since 2 &lt;= 2.5. 19 kills with 0 deaths
    /// gives 0.
    /// </summary>
    private static int Grade(int kills, int deads)
    {
        if (kills >= 30 && deads <= 0)//无伤击杀30，mvp
        {
            return 4;
        }
        if (kills >= 30 && deads <= kills * 0.1f)//击杀数30以上，死亡次数小于击杀数1/10，mvp 
        {
            return 3;
        }
        if (kills >= 20 && deads <= 0)//无伤击杀20,杀神
        {
            return 2;
        }
        if (kills >= 20 && deads <= kills * 0.1f)//击杀数20以上，死亡次数小于击杀数1/10，杀神
        {
            return 1;
        }
        return 0;
    }
}
