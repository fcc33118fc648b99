/*
 * Team scoreboard that shows each camp's win count and a row of icons marking living and dead
 * players per camp, and highlights the score of the hero's camp. OnEnable fills in scores, mode
 * text and icons, and subscribes UpdatePlayers to ClientManager.IndicatorChanged until OnDisable.
 * render replaces the scores from a ScoreBoth payload when data holds one, and otherwise defers to
 * the base class.
 */
using System.Globalization;
using UnityEngine;
using client;

    public class StandardScoreBoard : AbstractScoreBoard
    {
        public UILabel gameMode;
        public UILabel revengersScore;
        public UILabel strikersScore;

        public GameObject strikerIcon;
        public GameObject revengerIcon;

        public const string ICON_ALIVE = "Icon_AliveMan";
        public const string Icon_Dead = "Icon_DeadMan";
        public UISprite[] alliances;
        public UISprite[] rebels;

        public void Awake()
        {
            strikersScore.text = "0";
            revengersScore.text = "0";
        }

        public override void render()
        {
            if (data is ScoreBoth)
            {
                ScoreBoth score = (ScoreBoth)data;
                // actives go to the striker label and passives to the revenger label.
                strikersScore.text = score.actives.ToString(CultureInfo.InvariantCulture);
                revengersScore.text = score.passives.ToString(CultureInfo.InvariantCulture);
                UpdatePlayers();
            }
            else
            {
                base.render();
            }
        }

        private static readonly Color Red = new Color(0.9529412f, 0.14509805f, 0.14509805f);
        private static readonly Color Blue = new Color(0.25882354f, 0.6431373f, 0.93333334f);
        private static readonly Color Gray = new Color(0.7529412f, 0.7529412f, 0.7529412f);
        private static readonly Color RedEffect = new Color(0.5764706f, 0.09019608f, 0.09019608f, 0.5f);
        private static readonly Color BlueEffect = new Color(0.19607843f, 0.5882353f, 0.9019608f, 0.5f);
        private static readonly Color GrayEffect = new Color(0.23529412f, 0.23529412f, 0.23529412f, 0.5f);

        private void UpdatePlayers()
        {
            int total1 = DataPool.polices;
            // The living count is the camp total minus its deaths. The color passed in tints that
            // camp's living icons.
            int ret1 = total1 - DataPool.GetDeads((int)AHeadMark.Camp.Police);
            FixPlayers(alliances, total1, ret1, new Color(0.23529412f, 0.7058824f, 1f));
            int total2 = DataPool.terrists;
            int ret2 = total2 - DataPool.GetDeads((int)AHeadMark.Camp.Terrist);
            FixPlayers(rebels, total2, ret2, new Color(1f, 0.23529412f, 0.15686275f));
        }

        /// <summary>
        /// Fills the icons in three runs. The first alive slots get the alive sprite and tint, the
        /// next slots up to total get the dead sprite in white, and the rest are hidden. With 5
        /// icons, total 4 and alive 3, that gives 3 alive, 1 dead and 1 hidden. Counts beyond the
        /// array length are cut off.
        /// </summary>
        private static void FixPlayers(UISprite[] icons, int total, int alive, Color color)
        {
            int i = 0;
            for (; i < alive && i < icons.Length; i++)
            {
                icons[i].gameObject.SetActive(true);
                icons[i].spriteName = ICON_ALIVE;
                icons[i].color = color;
            }
            for (; i < total && i < icons.Length; i++)
            {
                icons[i].gameObject.SetActive(true);
                icons[i].spriteName = Icon_Dead;
                icons[i].color = Color.white;
            }
            for (; i < icons.Length; i++)
            {
                icons[i].gameObject.SetActive(false);
            }
        }

        public void OnEnable()
        {
            strikersScore.text = Status.PoliceWins.ToString(CultureInfo.InvariantCulture);
            revengersScore.text = Status.TerristWins.ToString(CultureInfo.InvariantCulture);
            gameMode.text = DataPool.ModeRule;
            UpdatePlayers();
            ClientManager.IndicatorChanged += UpdatePlayers;
            // Only the hero's own camp gets its icon shown and its score colored. The other score,
            // and both scores for an unknown side, stay gray.
            var side = DataPool.HeroSide;
            switch (side)
            {
                case (int)AHeadMark.Camp.Police:
                    strikerIcon.SetActive(true);
                    revengerIcon.SetActive(false);
                    strikersScore.color = Blue;
                    strikersScore.effectColor = BlueEffect;
                    revengersScore.color = Gray;
                    revengersScore.effectColor = GrayEffect;
                    break;
                case (int)AHeadMark.Camp.Terrist:
                    strikerIcon.SetActive(false);
                    revengerIcon.SetActive(true);
                    // Both scores are grayed first, then the revenger score is overwritten with
                    // red.
                    strikersScore.color = revengersScore.color = Gray;
                    strikersScore.effectColor = revengersScore.effectColor = GrayEffect;
                    revengersScore.color = Red;
                    revengersScore.effectColor = RedEffect;
                    break;
                default:
                    strikerIcon.SetActive(false);
                    revengerIcon.SetActive(false);
                    strikersScore.color = revengersScore.color = Gray;
                    strikersScore.effectColor = revengersScore.effectColor = GrayEffect;
                    break;
            }
        }

        public void OnDisable()
        {
            ClientManager.IndicatorChanged -= UpdatePlayers;
        }
    }
