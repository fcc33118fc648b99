/*
 * Score board for the human-versus-zombie mode. It shows each side's score, and a row of icons per
 * side with living players coloured, dead players grey and unused slots hidden. OnEnable loads win
 * counts and the mode text, then colours the hero's side. It also subscribes UpdatePlayers to
 * ClientManager.IndicatorChanged, and OnDisable removes it again. render takes ScoreBoth data for
 * the live scores and passes any other data to the base board.
 */
using System.Globalization;
using UnityEngine;

public class BiochemScoreBoard : AbstractScoreBoard
{
    public UILabel gameMode;
    public UILabel humanScore;
    public UILabel zombieScore;
    public GameObject humanIcon;
    public GameObject zombieIcon;
    public UISprite[] humans;
    public UISprite[] zombies;

    /// <summary>
    /// Orange marks the human side and Green the zombie side. Gray is used for whichever side the
    /// hero is not on.
    /// </summary>
    private static readonly Color Orange = new Color(255 / 255f, 160 / 255f, 0 / 255f);
    private static readonly Color Green = new Color(60 / 255f, 220 / 255f, 120 / 255f);
    private static readonly Color Gray = new Color(192 / 255f, 192 / 255f, 192 / 255f);

    /// <summary>
    /// Outline colours matching the label colours above. GrayEffect is also half transparent.
    /// </summary>
    private static readonly Color OrangeEffect = new Color(0.5f, 0.2f, 0f);
    private static readonly Color GreenEffect = new Color(0f, 0.5f, 0f);
    private static readonly Color GrayEffect = new Color(60 / 255f, 60 / 255f, 60 / 255f, 0.5f);

    public virtual void Awake()
    {
        humanScore.text = "0";
        zombieScore.text = "0";
    }

    /// <summary>
    /// ScoreBoth puts actives on the human label and passives on the zombie label. Every other data
    /// type keeps the base rendering.
    /// </summary>
    public override void render()
    {
        if (data is client.ScoreBoth)
        {
            client.ScoreBoth score = (client.ScoreBoth)data;
            humanScore.text = score.actives.ToString(CultureInfo.InvariantCulture);
            zombieScore.text = score.passives.ToString(CultureInfo.InvariantCulture);
        }
        else
        {
            base.render();
        }
    }

    protected virtual void UpdatePlayers()
    {
        int hc = client.DataPool.GetPlayerDatas(client.PlayerType.Human, false).Count;
        // The alive count is the player count minus the deads, so it relies on GetDeads never
        // exceeding that count.
        int ha = hc - client.DataPool.GetDeads(client.PlayerType.Human);
        FixPlayers(humans, hc, ha, Orange);

        int zc = client.DataPool.GetPlayerDatas(client.PlayerType.Zombie, false).Count;
        int za = zc - client.DataPool.GetDeads(client.PlayerType.Zombie);
        FixPlayers(zombies, zc, za, Green);
    }

    /// <summary>
    /// Fills icons in order: alive ones in the side colour, then dead ones in Color.gray, then the
    /// rest hidden. With 8 icons, total 5 and alive 3, icons 0-2 are coloured, 3-4 are grey and 5-7
    /// are hidden. Players beyond the icon count are not shown.
    /// </summary>
    protected static void FixPlayers(UISprite[] icons, int total, int alive, Color color)
    {
        int i = 0;
        for (; i < alive && i < icons.Length; ++i)
        {
            icons[i].gameObject.SetActive(true);
            icons[i].color = color;
        }
        for (; i < total && i < icons.Length; ++i)
        {
            icons[i].gameObject.SetActive(true);
            icons[i].color = Color.gray;
        }
        for (; i < icons.Length; ++i)
        {
            icons[i].gameObject.SetActive(false);
        }
    }

    protected virtual void OnEnable()
    {
        humanScore.text = Status.PoliceWins.ToString(CultureInfo.InvariantCulture);
        zombieScore.text = Status.TerristWins.ToString(CultureInfo.InvariantCulture);

        gameMode.text = client.DataPool.ModeRule;
        UpdatePlayers();
        // Paired with the removal in OnDisable, so the board only reacts to changes while it is
        // active.
        ClientManager.IndicatorChanged += UpdatePlayers;

        // Highlights the hero's side. Any side other than human or zombie greys both scores and
        // hides both icons.
        int type = client.DataPool.HeroSide;
        if (type == client.PlayerType.Human)
        {
            humanIcon.SetActive(true);
            zombieIcon.SetActive(false);
            humanScore.color = Orange;
            humanScore.effectColor = OrangeEffect;
            zombieScore.color = Gray;
            zombieScore.effectColor = GrayEffect;
        }
        else if (type == client.PlayerType.Zombie)
        {
            humanIcon.SetActive(false);
            zombieIcon.SetActive(true);
            humanScore.color = Gray;
            humanScore.effectColor = GrayEffect;
            zombieScore.color = Green;
            zombieScore.effectColor = GreenEffect;
        }
        else
        {
            humanIcon.SetActive(false);
            zombieIcon.SetActive(false);
            humanScore.color = zombieScore.color = Gray;
            humanScore.effectColor = zombieScore.effectColor = GrayEffect;
        }
    }

    protected virtual void OnDisable()
    {
        ClientManager.IndicatorChanged -= UpdatePlayers;
    }
}
