/*
 * Kick-vote dialog: each vote button maps by index to a reason text, and a click sends a kick vote
 * for the static Roleid, then hides the dialog. Roleid is reset to -1 whenever the dialog is
 * disabled, so callers set it before showing the dialog.
 */
using UnityEngine;
using client.data;
using com.syvanex.gclient;

public class VoteReasonDlg : Dialog
{
    public GameObject close;
    public GameObject[] votes;
    public UILabel[] reasons;
    public static int Roleid = -1;

	public override void Awake()
	{
        UIEventListener.Get(close.gameObject).onClick += OnClose;
        // reasons needs at least as many labels as votes; button i gets reason concept 12001 + i.
        for (int i = 0; i < votes.Length; i++)
        {
            UIEventListener.Get(votes[i]).onClick += OnVote;
            reasons[i].text = TextPool.GetConcept(12001 + i);
        }
	}

    public override void OnEnable()
    {
        base.OnEnable();

        // Hides the game option panel while the vote dialog is open.
        if (GameOption.Instance != null)
            GameOption.Instance.Hide();
    }

    public override void OnDisable()
    {
        base.OnDisable();
        VoteReasonDlg.Roleid = -1;
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    void OnVote(GameObject go)
    {
        for (int i = 0; i < votes.Length; i++)
        {
            if (go == votes[i])
            {
                // The reason id sent matches the label shown, e.g. the third button sends 12003.
                VoteManager.VoteKickout(Roleid, 12001 + i);
                break;
            }
        }
        DialogMgr.Hide(this);
    }
}
