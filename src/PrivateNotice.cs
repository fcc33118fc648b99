/*
 * Shows a private kill banner 0.2 s after each private kill notice or blow event. Ordinary kills
 * open a panel, light one arrow per earlier combo kill, slide the newest arrow in, and fly any
 * earned score to a target before announcing it; combos of eight or more show a separate godlike
 * panel instead. Overlapping displays use sustainIndex and godlikeIndex as generation counters:
 * each display increments one on start, and only the display whose value is still current when its
 * timer ends hides the panel.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// UI 私信提示
/// </summary>
public class PrivateNotice : MonoBehaviour
{
    private const float TimeScale = 0.1f;
    private const float TimeSustain = 2.5f;
    private const float TimeInsert = 0.125f;
    private const float TimeFly = 0.30f;
    private const float StepInsert = 200;
    private const int GodlikeCount = 8;
    private const float GodlikeTimeIn = 0.25f;
    private const float GodlikeTimeDelay = 1.5f;
    private const float GodlikeTimeOut = 0.25f;

    public GameObject panel;
    public GameObject plate;
    public GameObject plate2;
    public GameObject[] kills;
    public GameObject godlike;
    public GameObject blowObj;
    public UISprite headshot;
    public UISprite killMatrix;
    public UISprite infection;
    public UISprite breakShield;
    public UISprite killCounts;
    public GameObject scoreObj;
    public UILabel score;
    public GameObject killScore;
    public GameObject scoreDes;

    /// <summary>
    /// Generation counter shared by Sustain, DelayBlow and Godlike; a display closes the panel only
    /// if no newer display has incremented it meanwhile, and closing resets it to zero.
    /// </summary>
    private int sustainIndex = 0;
    private int godlikeIndex = 0;

    public void Awake()
    {
        panel.SetActive(false);
        plate.SetActive(false);
        plate2.SetActive(false);
        godlike.SetActive(false);
        blowObj.SetActive(false);
    }

    public void OnEnable()
    {
        EventManager.AddListener(BattleEvent.Notice_Private, onNoticePrivate);
        BattleEvent.NoticeBlow += onNoticeBlow;
    }

    public void OnDisable()
    {
        EventManager.RemoveListener(BattleEvent.Notice_Private, onNoticePrivate);
        // Assigning null removes every handler on this delegate, not only the one added in
        // OnEnable.
        BattleEvent.NoticeBlow = null;
    }

    private void onNoticePrivate(GameEvent evt)
    {
        StartCoroutine(DelayNotice((client.PrivateKillNotice)evt.data));
    }
    private void onNoticeBlow()
    {
        StartCoroutine(DelayBlow());
    }

    IEnumerator DelayBlow()
    {
        yield return new WaitForSeconds(0.2f);
        if (!panel.activeSelf)
        {
            // The compound assignment yields the incremented value, so tmpIndex records this
            // display's generation.
            int tmpIndex = sustainIndex += 1;
            panel.SetActive(true);
            blowObj.SetActive(true);
            panel.transform.localScale = Vector3.zero;
            TweenScale tweener = TweenScale.Begin(panel, TimeScale, Vector3.one);
            tweener.method = UITweener.Method.EaseIn;
            yield return new WaitForSeconds(TimeSustain);
            if (tmpIndex == sustainIndex)
            {
                sustainIndex = 0;
                blowObj.SetActive(false);
                panel.SetActive(false);
            }
        }
    }

    IEnumerator DelayNotice(client.PrivateKillNotice killInfo)
    {
        yield return new WaitForSeconds(0.2f);
        int plus = killInfo.score + killInfo.comboscore;
        // Combos at or above GodlikeCount skip the arrow row and go through Godlike.
        if (killInfo.combokill >= GodlikeCount){

            KillType(client.PrivateKillNotice.Type.SuperGod);
            StartCoroutine(Godlike(plus));
            yield break;
        }
        KillType(killInfo.killtype);
        if (killInfo.killtype == client.PrivateKillNotice.Type.Normal)
        {
            killCounts.spriteName = "Icon_kill" + killInfo.combokill;
        }
        // Arrows for earlier kills appear at once; the newest, at index combokill - 1, is left for
        // Sustain to slide in. For combokill 3, kills[0] and kills[1] light here and kills[2]
        // slides in; Mathf.Min keeps the loop inside the array.
        int max = Mathf.Min(killInfo.combokill - 1, kills.Length);
        for (int i = 0; i < max; ++i)
        {

            if (!kills[i].activeSelf){
                kills[i].SetActive(true);
            }
        }

        StartCoroutine(Sustain(killInfo.combokill - 1, plus));
    }

    /// <summary>
    /// Shows only the one of these four sprites matching type; any other type, SuperGod included,
    /// hides all four.
    /// </summary>
    private void KillType(client.PrivateKillNotice.Type type)
    {
        headshot.gameObject.SetActive(type == client.PrivateKillNotice.Type.HeadShot);
        infection.gameObject.SetActive(type == client.PrivateKillNotice.Type.Infection);
        killCounts.gameObject.SetActive(type == client.PrivateKillNotice.Type.Normal);
        killMatrix.gameObject.SetActive(type == client.PrivateKillNotice.Type.KillMatrix);


    }
    /// <summary>
    /// The plate is chosen only when the panel opens. With kills.Length 6, half is 3, so indices 0
    /// to 2 use plate and 3 or more use plate2, and later kills in the same display keep the first
    /// choice.
    /// </summary>
    IEnumerator Sustain(int index, int plus)
    {
        int tmpIndex = sustainIndex += 1;
        if (!panel.activeSelf)
        {
            int half = kills.Length / 2;
            plate.SetActive(index < half);
            plate2.SetActive(index >= half);
            panel.SetActive(true);
            panel.transform.localScale = Vector3.zero;
            TweenScale tweener = TweenScale.Begin(panel, TimeScale, Vector3.one);
            tweener.method = UITweener.Method.EaseIn;
        }
        yield return new WaitForSeconds(TimeScale);
        if (index < kills.Length)
        {
            StartCoroutine(Inserting(kills[index]));
            yield return new WaitForSeconds(TimeInsert);
        }
        if (plus > 0)
        {
            StartCoroutine(FlyScore(plus));
        }
        // Subtracting the waits already spent keeps the total at TimeSustain: 0.1 + 0.125 + 2.275
        // = 2.5 s. When no arrow is inserted, the insert wait is skipped and the total is 2.375 s.
        yield return new WaitForSeconds(TimeSustain - TimeInsert - TimeScale);
        if (tmpIndex == sustainIndex)
        {
            sustainIndex = 0;
            plate.SetActive(false);
            plate2.SetActive(false);
            blowObj.SetActive(false);
            panel.SetActive(false);
            for (int i = 0; i < kills.Length; ++i)
            {
                kills[i].SetActive(false);
            }
        }
    }

    IEnumerator Inserting(GameObject kill)
    {
        Vector3 des = kill.transform.localPosition;
        // Starts StepInsert units along the object's up direction from its resting position and
        // lerps back over TimeInsert; Vector3.Lerp clamps t, and the final assignment snaps
        // exactly onto the rest position.
        Vector3 src = kill.transform.up * StepInsert + des;
        kill.transform.localPosition = src;
        kill.SetActive(true);
        float time = 0;
        while (time <= TimeInsert)
        {
            yield return 0;
            time += Time.deltaTime;
            kill.transform.localPosition = Vector3.Lerp(src, des, time / TimeInsert);
        }
        kill.transform.localPosition = des;
    }

    IEnumerator FlyScore(int plus)
    {
        // The copy doubles in size and shrinks back over 0.25 s each, then travels from scoreObj
        // to scoreDes in 0.3 s. The score event is dispatched only after the flight, about 0.8 s
        // in.
        GameObject flyScore = Spawner.Create(killScore);
        flyScore.transform.parent = scoreObj.transform.parent;
        flyScore.transform.localPosition = Vector3.up * 128;
        flyScore.transform.localRotation = scoreObj.transform.localRotation;
        flyScore.transform.localScale = Vector3.one;
        flyScore.GetComponent<KillScore>().Text = plus.ToString();
        TweenScale.Begin(flyScore, GodlikeTimeIn, Vector3.one * 2);
        yield return new WaitForSeconds(GodlikeTimeIn);
        TweenScale.Begin(flyScore, GodlikeTimeIn, Vector3.one);
        yield return new WaitForSeconds(GodlikeTimeIn);
        float time = 0;
        while (time < TimeFly)
        {
            yield return 0;
            time += Time.deltaTime;
            flyScore.transform.position = Vector3.Lerp(scoreObj.transform.position, scoreDes.transform.position, time / TimeFly);
        }
        Destroy(flyScore);
        EventManager.Dispatch(BattleEvent.Data_Plus_Score, plus);
    }

    IEnumerator Godlike(int plus)
    {
        // Incrementing sustainIndex as well stops any pending Sustain or DelayBlow from hiding the
        // panel under the godlike banner.
        int tmpIndex = godlikeIndex += 1;
        sustainIndex += 1;
        plate.SetActive(false);
        plate2.SetActive(false);
        blowObj.SetActive(false);
        for (int i = 0; i < kills.Length; ++i)
        {
            kills[i].SetActive(false);
        }
        panel.SetActive(true);
        godlike.SetActive(true);
        panel.transform.localScale = Vector3.zero;
        TweenScale tweenIn = TweenScale.Begin(panel, GodlikeTimeIn, Vector3.one);
        tweenIn.method = UITweener.Method.BounceIn;
        if (plus > 0)
        {
            StartCoroutine(FlyScore(plus));
        }
        // Waits 1.75 s; only the latest godlike display then shrinks the panel over 0.25 s and
        // hides it, about 2 s in total.
        yield return new WaitForSeconds(GodlikeTimeDelay + GodlikeTimeIn);
        if (tmpIndex == godlikeIndex)
        {
            TweenScale tweenOut = TweenScale.Begin(panel, GodlikeTimeOut, Vector3.zero);
            tweenOut.method = UITweener.Method.EaseInOut;
            yield return new WaitForSeconds(GodlikeTimeOut);
            godlikeIndex = 0;
            godlike.SetActive(false);
            panel.SetActive(false);
        }
    }
}
