/*
 * Displays private kill notices on a board one at a time. Incoming notices queue in a linked list,
 * and a single DelayNotice loop shows the head notice for about 1.95 s, removes it and moves on.
 * Each notice clears the board, lights a plate and its kill-type sprite, lights arrows for earlier
 * combo kills and slides in the newest one. Hide-and-seek mode bypasses the queue and plays a
 * combo effect, and PvE mode drops every notice except PvE headshots and boss kills.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class PrivateNoticeBoard : MonoBehaviour
{
    private const float TimeInsert = 0.12f;
    private const float StepInsert = 160;

    public GameObject[] plates;
    public GameObject[] kills;
    public GameObject killType;
    public UISprite killNum;
    public UISprite firstBlood;
    public UISprite blow;
    public UISprite godLike;
    public UISprite matrix;
    public UISprite headshot;
    public UISprite melee;

    public UISprite hunter;
    public GameObject killHunter;
    public UISprite revenge;

    public UISprite pve_headshot;
    public UISprite pve_killboss;
    public UISprite infect;
    public UISprite shield;
    public EffectController[] seek_effect;
    public bool rand_effect;
    private EffectController cur_seek_effect;
    private int killIndex = 0;

    /// <summary>
    /// The head stays in the list while it is on screen and is removed only when its display ends,
    /// so Count shows whether the loop is running.
    /// </summary>
    private readonly LinkedList<client.PrivateKillNotice> notices = new LinkedList<client.PrivateKillNotice>();


    public void Awake()
    {
        // Looked up by child path, replacing any inspector value.
        revenge = transform.Find("NoticePanel/KillTypes/Revenge").GetComponent<UISprite>();
        // The PvE sprites fall back to the ordinary headshot and godlike sprites when they are not
        // assigned.
        if (pve_headshot == null)
        {
            pve_headshot = headshot;
        }
        if (pve_killboss == null)
        {
            pve_killboss = godLike;
        }
        Clear();
        revenge.gameObject.SetActive(false);
    }

    public void OnEnable()
    {
        cur_seek_effect = null;
        EventManager.AddListener(BattleEvent.Notice_Private, OnNoticePrivate);
    }

    public void OnDisable()
    {
        notices.Clear();
        Clear();
        EventManager.RemoveListener(BattleEvent.Notice_Private, OnNoticePrivate);
    }

    void OnNoticePrivate(GameEvent evt)
    {

        client.PrivateKillNotice killInfo = (client.PrivateKillNotice)evt.data;

        if (client.DataPool.IsHideSeek)
        {
            PlaySeekKillEffect(killInfo.combokill);
            return;
        }
        else if (client.DataPool.IsPvEMode
            && (killInfo.killtype != client.PrivateKillNotice.Type.PVE_HeadShot && killInfo.killtype != client.PrivateKillNotice.Type.PVE_KillBoss))
        {
            return;
        }

        notices.AddLast(killInfo);
        // Count is 1 only when the list was empty and no loop is running; otherwise the running
        // loop will reach this notice.
        if (notices.Count < 2)
        {
            StartCoroutine(DelayNotice());
        }
    }

    private void PlaySeekKillEffect(int count)
    {
        // Clamps the combo into 1..seek_effect.Length to pick an effect: combokill 0 plays
        // seek_effect[0], and combokill 9 with three effects plays seek_effect[2]. The previous
        // effect is stopped first.
        count = UnityEngine.Mathf.Clamp(count, 1, seek_effect.Length);
        if (cur_seek_effect != null)
        {
            cur_seek_effect.Stop();
        }
        cur_seek_effect = seek_effect[count - 1];
        cur_seek_effect.Play(true, 2f);
        AudioTools.PlayAudio(135);
    }

    private void Clear()
    {

        for (int i = 0; i < plates.Length; ++i)
        {
            plates[i].SetActive(false);
        }
        for (int i = 0; i < kills.Length; ++i)
        {
            kills[i].SetActive(false);
        }



        killNum.gameObject.SetActive(false);
        firstBlood.gameObject.SetActive(false);
        blow.gameObject.SetActive(false);
        godLike.gameObject.SetActive(false);
        matrix.gameObject.SetActive(false);
        headshot.gameObject.SetActive(false);
        infect.gameObject.SetActive(false);
        shield.gameObject.SetActive(false);
        pve_headshot.gameObject.SetActive(false);
        pve_killboss.gameObject.SetActive(false);
        melee.gameObject.SetActive(false);
        hunter.gameObject.SetActive(false);
        killHunter.gameObject.SetActive(false);
        revenge.gameObject.SetActive(false);
        // Only drops the reference; an effect that is still playing is not stopped here.
        cur_seek_effect = null;
    }

    IEnumerator DelayNotice()
    {
        while (notices.Count > 0)
        {
            client.PrivateKillNotice killInfo = notices.First.Value;
            Clear();
            // Each notice takes a 0.15 s blank gap, a 0.3 s bounce and a 1.5 s hold, about 1.95 s
            // in all.
            yield return new WaitForSeconds(0.15f);
            bool showArrow = true;
            // Combos above three use the second plate. A Normal combokill 5 lights plates[1] and
            // the Pentakill sprite, turns on kills[0] to kills[3], and after the bounce slides
            // kills[4] in if the array holds it.
            int plateTab = killInfo.combokill > 3 ? 1 : 0;
            switch (killInfo.killtype)
            {
                case client.PrivateKillNotice.Type.Normal:
                    plates[plateTab].SetActive(true);
                    KillNum(killNum, killInfo.combokill);
                    revenge.gameObject.SetActive(killInfo.revenge);
                    break;
                case client.PrivateKillNotice.Type.FirstBlood:
                    plates[0].SetActive(true);
                    firstBlood.gameObject.SetActive(true);
                    revenge.gameObject.SetActive(killInfo.revenge);
                    break;
                case client.PrivateKillNotice.Type.Blow:
                    showArrow = false;
                    plates[0].SetActive(true);
                    blow.gameObject.SetActive(true);
                    break;
                case client.PrivateKillNotice.Type.SuperGod:
                    plates[plateTab].SetActive(true);
                    godLike.gameObject.SetActive(true);
                    break;
                case client.PrivateKillNotice.Type.KillMatrix:
                    plates[plateTab].SetActive(true);
                    matrix.gameObject.SetActive(true);
                    break;
                case client.PrivateKillNotice.Type.HeadShot:
                    plates[plateTab].SetActive(true);
                    headshot.gameObject.SetActive(true);
                    revenge.gameObject.SetActive(killInfo.revenge);
                    break;
                case client.PrivateKillNotice.Type.PVE_HeadShot:
                    showArrow = false;
                    plates[0].SetActive(true);
                    headshot.gameObject.SetActive(true);
                    AudioTools.PlayAudio(117);
                    break;
                case client.PrivateKillNotice.Type.PVE_KillBoss:
                    showArrow = false;
                    plates[0].SetActive(true);
                    pve_killboss.gameObject.SetActive(true);
                    AudioTools.PlayAudio(116);
                    break;
                case client.PrivateKillNotice.Type.Infection:
                    showArrow = false;
                    plates[0].SetActive(true);
                    infect.gameObject.SetActive(true);
                    break;
                case client.PrivateKillNotice.Type.Shield:
                    // Shield shows its sprite with no plate and no arrows.
                    showArrow = false;
                    shield.gameObject.SetActive(true);
                    break;
                case client.PrivateKillNotice.Type.Melee:
                    plates[0].SetActive(true);
                    melee.gameObject.SetActive(true);
                    revenge.gameObject.SetActive(killInfo.revenge);
                    break;
                case client.PrivateKillNotice.Type.Hunter:
                    plates[plateTab].SetActive(true);
                    hunter.gameObject.SetActive(true);
                    break;
                case client.PrivateKillNotice.Type.KillHunter:
                    showArrow = false;
                    // Lights no plate; the animation runs on its own coroutine, outside the
                    // per-notice timing.
                    StartCoroutine(KillHunterAnimation());
                    break;
            }
            if (showArrow)
            {
                int max = Mathf.Min(killInfo.combokill - 1, kills.Length);
                for (int i = 0; i < max; ++i)
                {
                    kills[i].SetActive(true);
                }
            }
            TweenScale tween = TweenScale.Begin(killType, 0.3f, Vector3.zero, Vector3.one);
            tween.method = UITweener.Method.BounceIn;
            yield return new WaitForSeconds(0.3f);
            // Skipped when combokill - 1 is past the array, so longer combos show only the static
            // arrows.
            if (showArrow && killInfo.combokill - 1 < kills.Length)
            {
                StartCoroutine(Inserting(kills[killInfo.combokill - 1]));
            }
            // The notice is removed only after its hold, so a notice arriving meanwhile queues
            // behind it and does not start a second loop.
            yield return new WaitForSeconds(1.5f);
            notices.RemoveFirst();
        }
        Clear();
    }

    IEnumerator KillHunterAnimation()
    {
        // killIndex lets only the latest KillHunter animation hide the object; the coroutine
        // checks at each fixed step while the animation plays.
        int tmpIndex = killIndex += 1;
        killHunter.gameObject.SetActive(true);
        killHunter.animation.wrapMode = WrapMode.Once;
        while (killHunter.animation.isPlaying)
        {
            yield return new WaitForFixedUpdate();
        }
        if (tmpIndex == killIndex)
        {
            killHunter.gameObject.SetActive(false);
        }
    }

    IEnumerator Inserting(GameObject kill)
    {
        Transform trans = kill.transform;
        Vector3 des = trans.localPosition;
        // Slides in from 160 units along the up direction over 0.12 s, then snaps to rest.
        Vector3 src = trans.up * StepInsert + des;
        trans.localPosition = src;
        kill.SetActive(true);
        float time = 0;
        while (time <= TimeInsert)
        {
            yield return 0;
            time += Time.deltaTime;
            trans.localPosition = Vector3.Lerp(src, des, time / TimeInsert);
        }
        trans.localPosition = des;
    }
    /// <summary>
    /// Maps a combo count of 2 to 7 to its multi-kill sprite; any other count, such as 1 or 8,
    /// hides the sprite.
    /// </summary>
    static void KillNum(UISprite sprite, int num)
    {
        if (num < 2 || num > 7)
        {
            sprite.gameObject.SetActive(false);
            return;
        }

        string spriteName = string.Empty;
        switch (num)
        {
            case 2: spriteName = "Icon_doublekill"; break;
            case 3: spriteName = "Icon_Triplekill"; break;
            case 4: spriteName = "Icon_quadrakill"; break;
            case 5: spriteName = "Icon_Pentakill"; break;
            case 6: spriteName = "Icon_Hexakill"; break;
            case 7: spriteName = "Icon_Heptakill"; break;
        }

        sprite.gameObject.SetActive(true);
        sprite.spriteName = spriteName;
    }
}
