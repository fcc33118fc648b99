/*
 * Lets the player pick one of three configured PVE levels, then create or join a fight. The chosen
 * level id sits in the static levelid, where -1 means none. Each difficulty click moves the
 * selection marker onto its button and stores that level's id, and OnEnable restores the marker
 * from levelid, defaulting to the simple level. Create and join send a fight request carrying the
 * level id and a create flag, then hide the dialog. While the dialog is shown, a click on the
 * dimmed background also closes it.
 */
using UnityEngine;

public class PVEChoiceDialog : Dialog
{
    public GameObject simple;
    public GameObject general;
    public GameObject trouble;

    public GameObject create;
    public GameObject join;

    public GameObject close;

    internal GameObject selection;

    /// <summary>
    /// Static, so the choice is shared by every instance; OnDisable resets it to -1.
    /// </summary>
    public static int levelid = -1;

    public override void Awake()
    {

        if (close == null)
        {
            // Falls back to a child named Close when the field is unassigned; the Group/Selection
            // child looked up below must exist.
            close = transform.FindChild("Close").gameObject;
        }

        selection = transform.Find("Group/Selection").gameObject;
        
        UIEventListener.Get(simple.gameObject).onClick += OnSimple;
        UIEventListener.Get(general.gameObject).onClick += OnGeneral;
        UIEventListener.Get(trouble.gameObject).onClick += OnTrouble;
        UIEventListener.Get(close.gameObject).onClick += OnClose;

        UIEventListener.Get(create).onClick += OnCreate;
        UIEventListener.Get(join).onClick += OnJoin;

    }

    public override void OnEnable()
    {
        base.OnEnable();
        SetSelection();
        // Set here and cleared in OnDisable, so the background handler points at this dialog only
        // while it is shown.
        UIDimmer.instance.backgroundClickedDelegate = this.onClose;
    }

	public override void OnDisable()
	{
		base.OnDisable();
        levelid = -1;
        UIDimmer.instance.backgroundClickedDelegate = null;
	}

    public override void onClose()
    {
        DialogMgr.Hide(this);
    }

    void OnSimple(GameObject go)
    {
        selection.transform.localPosition = simple.transform.localPosition;
        levelid = CsGlobalConfig.instance.Configs.pveLevelIdSimple;
    }

    void OnGeneral(GameObject go)
    {
        selection.transform.localPosition = general.transform.localPosition;
        levelid = CsGlobalConfig.instance.Configs.pveLevelIdGeneral;
    }

    void OnTrouble(GameObject go)
    {
        selection.transform.localPosition = trouble.transform.localPosition;
        levelid = CsGlobalConfig.instance.Configs.pveLevelIdTrouble;
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    void SetSelection()
    {
        // Any id matching none of the three configured ones, including the -1 left by OnDisable,
        // falls back to the simple level and stores its id.
        if (levelid == CsGlobalConfig.instance.Configs.pveLevelIdSimple)
        {
            selection.transform.localPosition = simple.transform.localPosition;
        }
        else if (levelid == CsGlobalConfig.instance.Configs.pveLevelIdGeneral)
        {
            selection.transform.localPosition = general.transform.localPosition;
            
        }
        else if (levelid == CsGlobalConfig.instance.Configs.pveLevelIdTrouble)
        {
            selection.transform.localPosition = trouble.transform.localPosition;
        }
        else
        {
            levelid = CsGlobalConfig.instance.Configs.pveLevelIdSimple;
            selection.transform.localPosition = simple.transform.localPosition;
        }

        simple.GetComponent<Collider>().enabled = true;
        general.GetComponent<Collider>().enabled = true;
        trouble.GetComponent<Collider>().enabled = true;

    }

    void OnCreate(GameObject go)
    {
        Go(true);
    }

    void OnJoin(GameObject go)
    {
        Go(false);
    }

    void Go(bool newed)
    {
        // -1 means no level is chosen: a notice is shown and nothing is sent.
        if (levelid == -1)
        {
            Callboard.Show(812);
            return;
        }

        // The second argument is 1 for create and 0 for join.
        GsServer.Instance.Send(new com.syvanex.fight.CsPveFight(levelid, newed ? 1 : 0));
        onClose();

    }
}
