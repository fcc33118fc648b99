/*
 * Shows a result from FireRange and RangeLevelData.Reward. It displays the score as the title, the
 * best score, breaks, hit rate and crazes. It also shows either the rewards of each reward level
 * reached or a hint toward the next goal. OnEnable fills in the texts, calls FireRange.Backup,
 * stamps the show time and starts a staged animation. Clicks on either background close the dialog
 * but are ignored for the first second, and OnDisable hides the hint and the effect.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using com.syvanex.data;

public class ScoreDialog: Dialog
{
    public GameObject bg1;
    public GameObject bg2;
    
    public UILabel title;
    public UILabel highScore;

    public UILabel breaks;
    public UILabel hitRate;
    public UILabel crazes;

    public UILabel backTip;
    public UILabel reward;
    public UILabel remind;

    public GameObject refreshRecord;

    public ParticleSystemController effect;

    private float showTime = float.MaxValue;

    private IEnumerator StartAnimaton()
    {
        // All five labels start at zero scale and zero alpha, so each stays invisible until its
        // own tween begins.
        highScore.transform.localScale = crazes.transform.localScale = hitRate.transform.localScale = breaks.transform.localScale = title.transform.localScale = Vector3.zero;
        title.alpha = highScore.alpha = crazes.alpha = hitRate.alpha = breaks.alpha = 0.0f;

        Vector3 fromSize = new Vector3(48.0f, 48.0f, 48.0f);
        Vector3 toSize = new Vector3(24.0f, 24.0f, 24.0f);

        TweenScale.Begin(title.gameObject, 0.5f, fromSize, toSize);
        TweenAlpha.Begin(title.gameObject, 0.5f, 0.0f, 1.0f);
        // The first two tweens last 0.5 s and are each followed by a 0.7 s wait, so they do not
        // overlap. The three stat labels then shrink from 80 to 30 with 0.5 s gaps. The effect
        // plays at the best-score label about 2.9 s after enable.
        yield return new WaitForSeconds(0.7f);

        TweenScale.Begin(highScore.gameObject, 0.5f, fromSize, toSize);
        TweenAlpha.Begin(highScore.gameObject, 0.5f, 0.0f, 1.0f);
        yield return new WaitForSeconds(0.7f);

        fromSize = new Vector3(80.0f, 80.0f, 80.0f);
        toSize = new Vector3(30.0f, 30.0f, 30.0f);
        TweenScale.Begin(breaks.gameObject, 0.5f, fromSize, toSize);
        TweenAlpha.Begin(breaks.gameObject, 0.5f, 0.0f, 1.0f);
        yield return new WaitForSeconds(0.5f);
        TweenScale.Begin(hitRate.gameObject, 0.5f, fromSize, toSize);
        TweenAlpha.Begin(hitRate.gameObject, 0.5f, 0.0f, 1.0f);
        yield return new WaitForSeconds(0.5f);
        TweenScale.Begin(crazes.gameObject, 0.5f, fromSize, toSize);
        TweenAlpha.Begin(crazes.gameObject, 0.5f, 0.0f, 1.0f);
        yield return new WaitForSeconds(0.5f);

        effect.Play(highScore.transform.position, false);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        remind.gameObject.SetActive(false);

        if (effect != null)
        {
            effect.gameObject.SetActive(false);
        }
    }

    public override void Awake()
    {
        // When refreshRecord is not assigned, the child highscoreIcon is used if it exists.
        if (refreshRecord == null)
        {
            Transform t = transform.FindChild("highscoreIcon");
            if (t != null)
            {
                refreshRecord = t.gameObject;
            }
        }

        UIEventListener.Get(bg1.gameObject).onClick += OnClose;
        UIEventListener.Get(bg2.gameObject).onClick += OnClose;

        remind.gameObject.SetActive(false);
    }

    public override void OnEnable()
    {
        base.OnEnable();

        RangeReward reward = RangeLevelData.Reward;
        int highscore = FireRange.Score;
        // The record icon shows only when the new score is strictly higher than FireRange.Score,
        // and the best-score label shows the larger of the two. So 120 against 100 shows 120 with
        // the icon, while 100 against 100 shows 100 without it.
        refreshRecord.SetActive(reward.score > highscore);
        title.text = TextPool.Get(294, reward.score);
        highScore.text = TextPool.Get(295, reward.score > highscore ? reward.score : highscore);

        breaks.text = FireRange.breaks.ToString();
        hitRate.text = FireRange.hitRate;
        crazes.text = FireRange.crazes.ToString();

        backTip.text = TextPool.Get(296);
        // Reward levels are listed only when the range starts above zero and is not reversed.
        // Levels 2 to 4 give three lines joined by newlines, with no trailing break. Otherwise the
        // next goal's score is shown, or a fallback text when nextgoal has no reward.
        if (reward.levelfrom > 0 && reward.levelfrom <= reward.levelto)
        {
            this.reward.gameObject.SetActive(true);
            this.remind.gameObject.SetActive(false);

            StringBuilder sb = new StringBuilder();
            for (int i = reward.levelfrom; i <= reward.levelto; i++)
            {
                TargetReward targetReward = RangeConfigs.Instance.GetReward(i);
                sb.Append(TextPool.Get(298, targetReward.score, targetReward.rewardEXP, targetReward.rewardGold, targetReward.rewardBloodGem));

                if (i < reward.levelto)
                {
                    sb.Append('\n');
                }
            }
            this.reward.text = sb.ToString(); 

        }
        else
        {
            this.remind.gameObject.SetActive(true);
            this.reward.gameObject.SetActive(false);

            TargetReward targetReward = RangeConfigs.Instance.GetReward(reward.nextgoal);
            if (targetReward != null)
            {
                remind.text = TextPool.Get(297, targetReward.score);
            }
            else
            {
                remind.text = TextPool.Get(299);
            }
        }

        FireRange.Backup();

        showTime = Time.time;

        StartCoroutine(StartAnimaton());
    }

    void OnClose(GameObject go)
    {
        if (Time.time < (showTime + 1f))
        {
            return;
        }

        DialogMgr.Hide(this, false);
    }
}
