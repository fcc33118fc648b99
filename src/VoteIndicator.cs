/*
 * Panel for a kick vote, showing the target, reason, initiator, tally and time left, with agree
 * and refuse buttons. Show opens it and starts a countdown only if one is not already running.
 * Hide closes it and stops the countdown. The static Instance lets other code reach the live
 * indicator between Awake and OnDestroy.
 */
using client;
using com.syvanex.gclient;
using System.Collections;
using UnityEngine;

public class VoteIndicator : MonoBehaviour
{
    public GameObject panel;
    public UILabel target;
    public UILabel reason;
    public UILabel launch;
    public UILabel state;
    public UILabel remain;
    public UIButton agree;
    public UIButton refuse;

    /// <summary>
    /// True while a countdown runs. Repeated Show calls then update the text but neither restart
    /// the timer nor re-enable buttons already pressed.
    /// </summary>
    private bool counting;
    private Coroutine countdown;

    public static VoteIndicator Instance { get; private set; }

    public void Awake()
    {
        Instance = this;
        UIEventListener.Get(agree.gameObject).onClick += OnAgree;
        UIEventListener.Get(refuse.gameObject).onClick += OnRefuse;
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    public void Show(string tname, int tside, int treason, string lname, int lside, int time, int kickId, int voteId)
    {
        panel.SetActive(true);

        target.text = TextPool.Get(520, tname, FriendOrFoe(tside, kickId));
        reason.text = TextPool.Get(521, TextPool.GetConcept(treason));
        launch.text = TextPool.Get(522, lname, FriendOrFoe(lside, voteId));
        state.text = TextPool.Get(523, VoteManager.Accepts, VoteManager.Rejects);

        int userid = UserManager.GetUserId();
        // The vote's target and initiator get no buttons.
        if (userid == kickId || userid == voteId)
        {
            agree.gameObject.SetActive(false);
            refuse.gameObject.SetActive(false);
        }
        else
        {
            agree.gameObject.SetActive(true);
            refuse.gameObject.SetActive(true);
            if (!counting)
                agree.isEnabled = refuse.isEnabled = true;
        }

        if (!counting)
        {
            counting = true;
            countdown = StartCoroutine(TimeCountdown(time));
        }
    }

    public void Hide()
    {
        panel.SetActive(false);
        // Clearing counting and stopping the coroutine ends the running countdown.
        counting = false;
        if (countdown != null)
        {
            StopCoroutine(countdown);
            countdown = null;
        }
    }

    /// <summary>
    /// Tally updates arriving while no countdown runs are ignored.
    /// </summary>
    public void VoteChange(int accepts, int rejects)
    {
        if (counting)
            state.text = TextPool.Get(523, accepts, rejects);
    }

    /// <summary>
    /// Disabling both buttons limits the user to one vote per showing. Vote(0) means agree and
    /// Vote(1) means refuse.
    /// </summary>
    private void OnAgree(GameObject go)
    {
        agree.isEnabled = refuse.isEnabled = false;
        VoteManager.Vote(0);
    }

    private void OnRefuse(GameObject go)
    {
        agree.isEnabled = refuse.isEnabled = false;
        VoteManager.Vote(1);
    }

    /// <summary>
    /// The hero gets concept 155. Otherwise a side similar to the hero's gets 153 and any other
    /// gets 154.
    /// </summary>
    private static string FriendOrFoe(int side, int roleid)
    {
        if (DataPool.IsHero(roleid))
            return TextPool.GetConcept(155);
        return TextPool.GetConcept(Util.IsSimilar(side, Status.heroSide) ? 153 : 154);
    }

    /// <summary>
    /// With time 10 it shows 10 down to 1, each for about 0.99 s, then calls Hide. Clearing
    /// counting also ends the loop.
    /// </summary>
    private IEnumerator TimeCountdown(int time)
    {
        int elapse = time;

        while (counting && elapse > 0)
        {
            remain.text = TextPool.Get(577, elapse);
            yield return new WaitForSeconds(0.99f);
            --elapse;
        }

        Hide();
    }
}
