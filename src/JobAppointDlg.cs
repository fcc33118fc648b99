/*
 * Dialog for appointing the player in the static RoleId to a clan post. Five buttons each pick a
 * job number, and a pick is refused with message 505 when SocietyManager reports no free seat for
 * that job. Confirm checks the seat again, sends SignDuty and hides the dialog. Only the button
 * that matches curJob stays pressed.
 */
using UnityEngine;

public class JobAppointDlg : Dialog {

    /// <summary>
    /// Static, so the caller sets the target before opening the dialog; nothing here resets it.
    /// </summary>
    public static int RoleId = 0;

    public GameObject confirm;
    public GameObject close;

    public UIImageButton assistant;
    public UIImageButton secretary;
    public UIImageButton commander;
    public UIImageButton diplomat;
    public UIImageButton tester;

    private int curJob = 1;

    public override void Awake()
    {
        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(assistant.gameObject).onClick += OnAssistant;
        UIEventListener.Get(secretary.gameObject).onClick += OnSecretary;
        UIEventListener.Get(commander.gameObject).onClick += OnCommander;
        UIEventListener.Get(diplomat.gameObject).onClick += OnDiplomat;
        UIEventListener.Get(tester.gameObject).onClick += OnTester;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Each opening selects job 1 without the seat check, so the dialog opens even when that
        // post is full; confirm will still refuse it.
        Switch(1, false);
    }

    void OnConfirm(GameObject go)
    {
        // Checked again at confirm because the number of free seats may have changed since the job
        // was picked.
        int emptypost = SocietyManager.GetEmptyJob(curJob);
        if (emptypost < 1)
        {
            // The job's name comes from concept 40 plus the job number; for example, job 3 uses
            // 43.
            Callboard.Show(505, TextPool.GetConcept(40+curJob));
            return;
        }
        SocietyManager.SignDuty(RoleId, curJob);
        DialogMgr.Hide(this);
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    void OnAssistant(GameObject go)
    {
        Switch(1);
    }

    void OnSecretary(GameObject go)
    {
        Switch(2);
    }

    void OnCommander(GameObject go)
    {
        Switch(3);
    }

    /// <summary>
    /// Job numbers do not follow button order: diplomat is 5 and tester is 4.
    /// </summary>
    void OnDiplomat(GameObject go)
    {
        Switch(5);
    }

    void OnTester(GameObject go)
    {
        Switch(4);        
    }

    void Switch(int job,bool check=true)
    {
        if (check)
        {
            // A full post leaves curJob and the pressed button unchanged.
            int emptypost = SocietyManager.GetEmptyJob(job);
            if (emptypost < 1)
            {
                Callboard.Show(505,TextPool.GetConcept(40+job));
                return;
            }
        }
        this.curJob = job;
        assistant.isPressed = job == 1;
        secretary.isPressed = job == 2;
        commander.isPressed = job == 3;
        diplomat.isPressed = job == 5;
        tester.isPressed = job == 4;
    }
}
