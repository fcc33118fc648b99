/*
 * Confirmation dialog for resetting talent or research points. Show takes a price id and fills the
 * text from that price's note and gem cost, and OK sends the reset request if the user can pay.
 */
using UnityEngine;

public class TalentResetDlg : Dialog
{
    public const int Price_Talent = 10;
    public const int Price_Research = 11;

	public GameObject ok;
	
	public GameObject no;
	
    public UILabel content;

    private int priceid;

	public override void Awake () {
        UIEventListener.Get(ok).onClick += OnOK;
        UIEventListener.Get(no).onClick += OnNo;
	}

    public override void OnEnable()
    {
        base.OnEnable();
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // -1 clears the stored price id between openings.
        this.priceid = -1;
    }

	
	public void Show(int prcid) {
        this.priceid = prcid;
		com.syvanex.data.Price p = GameData.instance.getPrice(priceid);
		content.text = TextPool.Get(TextEnum.RESET, p.note, p.gem);
	}

	private void OnOK(GameObject go) {
        if (UserManager.CanBuy(GameData.instance.getPrice(this.priceid), 1u, true))
        {
            // Price_Talent maps to reset type 1, and any other price id maps to type 2.
            GsServer.Instance.Send(new com.syvanex.task.CsResetTalent(priceid == TalentResetDlg.Price_Talent ? 1 : 2));
            DialogMgr.Hide(this, false);
        }
	}
	
	private void OnNo(GameObject go) {
		this.Hide();
	}
	
	private void Hide() {
		DialogMgr.Hide(this, false);
	}
}
