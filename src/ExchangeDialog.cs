/*
 * Shows a prize-exchange dialog in one of two modes: lottery tickets or endless-mode coins. The
 * mode is chosen through the static Type before the dialog opens. Load stores the mode and asks
 * DialogMgr to open the dialog. OnEnable sets the title, score icon and balance for that mode and
 * subscribes to the matching balance event, which OnDisable removes. OnShowDialog has the prize
 * manager build the list, and each prize item reports clicks back through the static Instance and
 * Highlight; the highlighted exchange then drives both the detail button and the confirm button.
 */
using UnityEngine;

using com.syvanex.data;

public enum ExchangeType
{
    Lottery = 0,
    Endless,
}

public class ExchangeDialog : Dialog
{
	public UILabel		title;
	public UIButton		close;
	public UIButton		check;
	public UIButton		confirm;
	public UISprite 	scoreIcon;
	public UILabel		scoreAmount;
	public GameObject	highlight;
	public ExchangePrizeMgr	prizeMgr;
	
	LotteryExchange selectedExchange;
	EndlessExchange endlessExchange;

	/// <summary>
	/// Static so Load can set it before any instance exists; OnDisable resets it to Lottery, so
	/// each opening must pass its mode again.
	/// </summary>
	public static ExchangeType Type = ExchangeType.Lottery;

    public static ExchangeDialog Instance { get; private set; }

	public override void Awake()
	{
        Instance = this;
		
		InitLoader();
		
		UIEventListener.Get(close.gameObject).onClick += OnClose;
		UIEventListener.Get(check.gameObject).onClick += OnCheck;
		UIEventListener.Get(confirm.gameObject).onClick += OnConfirm;
	}

	public static void Load(ExchangeType type)
	{
		Type = type;
		DialogMgr.Load("ExchangeDialog", false);
	}
	
	public void OnShowDialog()
	{
		prizeMgr.Show(Type);
	}

	public void OnDestroy()
	{
		Instance = null;
	}

	public override void OnEnable()
	{
        base.OnEnable();
		
		// Selections are cleared on every show so a pick from an earlier opening cannot reach
		// OnConfirm.
		selectedExchange = null;
		endlessExchange = null;
		highlight.SetActive(false);
		switch(Type)
		{
		case ExchangeType.Lottery:
			title.text = TextPool.GetConcept(125);
			scoreIcon.spriteName = "Icon_RouletteScore";
			// The balance is drawn once right away, then kept current by the subscription below.
			OnScoreAmount(ActivityManager.exchangeTickets);
			ActivityManager.ExchangeTicket += OnScoreAmount;
			break;
		case ExchangeType.Endless:
			title.text = TextPool.GetConcept(126);
			scoreIcon.spriteName = "Icon_ChallangeCoin";
			OnBillChanged();
			SocietyManager.SocietyBillChanged += OnBillChanged;
			break;
		}
    }

    public override void OnDisable()
	{
        base.OnDisable();
        
		selectedExchange = null;
		endlessExchange = null;
		highlight.SetActive(false);
		
		// Unsubscribes by the current Type, which is why Type is reset only after this switch;
		// resetting it first would leave an Endless handler subscribed.
		switch(Type)
		{
		case ExchangeType.Lottery:
			ActivityManager.ExchangeTicket -= OnScoreAmount;
			break;
		case ExchangeType.Endless:
			SocietyManager.SocietyBillChanged -= OnBillChanged;		
			break;
		}
		Type = ExchangeType.Lottery;
    }

	/// <summary>
	/// The item's lottery or endless exchange, whichever it was rendered with, becomes the
	/// selection; the other stays null, which decides where OnConfirm sends the exchange.
	/// </summary>
	public static void Highlight(ExchangePrizeItem item)
	{
		if(Instance != null)
		{
			Instance.selectedExchange = item.lotteryExchange;
			Instance.endlessExchange = item.endlessExchange;
			Instance.highlight.SetActive(true);
			Instance.highlight.transform.position = item.transform.position;
		}
	}

	void OnScoreAmount(int amount)
	{
		scoreAmount.text = Formatter.ToMiriade(amount, 100000, false);
	}

	void OnBillChanged()
	{
		scoreAmount.text = Formatter.ToMiriade(SocietyManager.SocietyBill, 100000, false);
	}

	void OnClose(GameObject go) {
		DialogMgr.Hide(this);
	}
	
	/// <summary>
	/// Lottery selections open a detail view only for item rewards (itemNum above zero), so
	/// currency-only prizes show nothing; endless selections try an item first, then fall back to a
	/// role.
	/// </summary>
	void OnCheck(GameObject go) {
		if(selectedExchange != null && selectedExchange.itemNum > 0)
		{
			var item = GameData.instance.getItem(selectedExchange.item);
			if(item != null)
			{
				var dlg = (ItemDetailModal) ModalMgr.Load("PackItem");
				dlg.ShowItem(item);
				return;
			}
		}
		
		if(endlessExchange != null)
		{
			var item = GameData.instance.getItem(endlessExchange.itemId);
			if(item != null)
			{
				var dlg = (ItemDetailModal) ModalMgr.Load("PackItem");
				dlg.ShowItem(item);
				return;
			}
			
			var role = CsRoleMgr.instance.GetRoleById(endlessExchange.roleId);
			if(role != null)
			{
				var dlg = (ItemDetailModal) ModalMgr.Load("PackItem");
				dlg.ShowRole(role);
			}
		}
	}
	
	/// <summary>
	/// The lottery selection is checked first, so it wins if both happen to be set.
	/// </summary>
	void OnConfirm(GameObject go) {
		if(selectedExchange != null)
		{
			ActivityManager.GoExchange(selectedExchange);
		}
		else if(endlessExchange != null)
		{
			SocietyManager.GoExchange(endlessExchange);
		}
	}
}
