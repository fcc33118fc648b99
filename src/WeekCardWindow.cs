/*
 * Card purchase window with three cards, each with its own panel, prize cells, VIP cell and
 * remaining-time marker. Switch makes the panel for one card id active, and that active panel is
 * what CardID, and so the buy button, acts on. curCard drives RenderTask's prices and the buy
 * label text. selectCardId carries the chosen card into the next OnEnable and is set back to the
 * month card whenever a window change fires while this window is enabled. Remaining times are
 * redrawn on enable and each time a card is obtained.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class WeekCardWindow : Window 
{
	public GameObject 		buy;
	public UIButton         weekCardA;
	public UIButton         weekCardB;
    public UIButton         monthCard;
    public UILabel          weekCardAPrice;
    public UILabel          weekCardBPrice;
    public GameObject       weekCardARenew;
    public GameObject       weekCardBRenew;


    public GameObject       weekAPanel;
    public GameObject       weekBPanel;
    public GameObject       monthPanel;

    public CardPrizeCell[]  weekAPrizes;
    public CardPrizeCell[]  weekBPrizes;
    public CardPrizeCell[]  monthPrizes;

    public CardVipCell      weekAVip;
    public CardVipCell      weekBVip;
    public CardVipCell      monthVip;

    public CardMonthCell[]  monthCells;

    public GameObject       leftTimeWeekAGo;
    public GameObject       leftTimeWeekBGo;
    public GameObject       leftTimeMonthGo;

    public UILabel          leftTimeWeekALabel;
    public UILabel          leftTimeWeekBLabel;
    public UILabel          leftTimeMonthLabel;

    public ParticleSystemController effect;

    /// <summary>
    /// Card currently drawn; it is set from selectCardId on enable and changed by card button taps.
    /// </summary>
    int     curCard;
	UILabel 	buyLabel;

	/// <summary>
	/// Created only when the buy button has no EffectHolder, so it may stay null.
	/// </summary>
	EffectDynHolder buyFx;

	/// <summary>
	/// Price widgets found by child path in Awake; each stays hidden until RenderTask shows the one
	/// for the current card.
	/// </summary>
	GameObject weekPrice;
	GameObject monthPrice;
    UILabel priceWeek;
    UILabel priceMonth;

    internal int selectCardId = (int)Card.CardType.MonthCard;        //在月卡界面，也返回的就是月卡界面

	public override void Awake ()
	{
		base.Awake ();

        // The buy button needs a child named Label. It starts with concept 14, the same text
        // UpdateBuyLabel gives when no card time is left.
        buyLabel = buy.transform.FindChild("Label").GetComponent<UILabel>();
        buyLabel.text = TextPool.GetConcept(14);

        UIEventListener.Get(buy).onClick += OnBuy;

        // All three card buttons share one handler, which tells them apart by the sender object.
        UIEventListener.Get(weekCardA.gameObject).onClick += OnCard;
        UIEventListener.Get(weekCardB.gameObject).onClick += OnCard;
        UIEventListener.Get(monthCard.gameObject).onClick += OnCard;
		
		EffectHolder bHolder = buy.GetComponent<EffectHolder>();
		// With no EffectHolder present, an existing EffectDynHolder is reused or a new one is
		// added, and it loads its effect through this window's loader.
		if(bHolder == null)
		{
			buyFx = buy.GetComponent<EffectDynHolder>();
			if(buyFx == null) buyFx = buy.gameObject.AddComponent<EffectDynHolder>();
			buyFx.loader = this.loader;
			buyFx.fxName = "P_NewButton01";
		}

		weekPrice = transform.FindChild("Center/Content/WeekPrice").gameObject;
		monthPrice = transform.FindChild("Center/Content/MonthPrice").gameObject;
		priceWeek = weekPrice.transform.FindChild ("Label").GetComponent<UILabel>();
		priceMonth = monthPrice.transform.FindChild ("Label").GetComponent<UILabel>();

		weekPrice.SetActive (false);
		monthPrice.SetActive (false);

        weekCardARenew.SetActive(false);
        weekCardBRenew.SetActive(false);
    }

	public void OnEnable()
	{
		if(buyFx != null)
		{
			buyFx.Attach ();
		}
		BaseDimmer.dimmerShow += OnDimmerShow;

        // The panels switch right away to the remembered card, before any render, so CardID
        // already matches it when the buy button is tapped.
        Switch(curCard = selectCardId);

        refreshCardStatus();
        ActivityManager.CardObtain += onCardObtain;
        
        WindowMgr.onWindowChanged += OnWindowChanged;
    }


    protected override IEnumerator RenderTask()
    {
        // Switch runs again because curCard may have changed since OnEnable.
        Switch(curCard);

        Card card = GameData.instance.GetCard(curCard);
        // GetCard must return a card for curCard, and each prize cell i reads card.item[i], so the
        // card needs at least as many items as there are cells.
        if (curCard == (int)Card.CardType.WeekCardA)
        {
            for (int i = 0; i < weekAPrizes.Length; i++)
            {
                weekAPrizes[i].SetItemid(curCard, card.item[i]);
            }

            weekAVip.SetInfo(card);

            int leftTime = ActivityManager.leftWeekCardATime();
            // With time left the renewal gem price is shown, otherwise the purchase gem price.
            // Both are written with invariant culture, so the digits do not depend on the device
            // locale.
            if (leftTime > 0)
            {
                priceWeek.text = weekCardAPrice.text = card.renewGem.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                priceWeek.text = weekCardAPrice.text = card.priceGem.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            weekPrice.SetActive (true);
            monthPrice.SetActive (false); 
			 
        }
        else if (curCard == (int)Card.CardType.WeekCardB)
        {

            for (int i = 0; i < weekBPrizes.Length; i++)
            {
                weekBPrizes[i].SetItemid(curCard, card.item[i]);
            }

            weekBVip.SetInfo(card);

            int leftTime = ActivityManager.leftWeekCardBTime();
            if (leftTime > 0)
            {
                priceWeek.text = weekCardAPrice.text = card.renewGem.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                priceWeek.text = weekCardAPrice.text = card.priceGem.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            weekPrice.SetActive (true);
            monthPrice.SetActive (false); 
        }
        else if (curCard == (int)Card.CardType.MonthCard)
        {
            for (int i = 0; i < monthPrizes.Length; i++)
            {
                monthPrizes[i].SetItemid(curCard, card.item[i]);
            }


            monthVip.SetInfo(card);
            if (monthCells != null)
            {
                for (int i = 0; i < monthCells.Length; i++)
                {
                    monthCells[i].SetInfo(card);
                }
            }
            weekPrice.SetActive (false);
            monthPrice.SetActive (true); 
            // price is divided by 100 and shown with two decimals, then passed into text entry
            // 184. For example, 3000 becomes 30.00 and 99 becomes 0.99.
            priceMonth.text = TextPool.Get(184, (card.price / 100f).ToString ("#0.00"));
        }

		yield break;
    }

	private void Switch(int cardid)
	{
        // The effect plays at the chosen button's position; an id matching none of the cards plays
        // nothing.
        if(effect!=null)
        {
            switch(cardid)
            {
                case (int)Card.CardType.WeekCardA:
                    effect.Play(weekCardA.transform.position, true);
                    break;
                case (int)Card.CardType.WeekCardB:
                    effect.Play(weekCardB.transform.position, true);
                    break;
                case (int)Card.CardType.MonthCard:
                    effect.Play(monthCard.transform.position, true);
                    break;
            }
        }

        // For any of the three ids exactly one panel becomes active. Any other id leaves all three
        // hidden, and CardID then returns -1.
        weekAPanel.SetActive((int)Card.CardType.WeekCardA == cardid);
        weekBPanel.SetActive((int)Card.CardType.WeekCardB == cardid);
        monthPanel.SetActive((int)Card.CardType.MonthCard == cardid);
    }
    private void OnBuy(GameObject go)
	{

        // The card comes from the active panel through CardID, not from curCard; the null check
        // skips buying when no card comes back.
        Card card = GameData.instance.GetCard(CardID);
        if (card != null)
        {
            ActivityManager.GoBuyCard(card);
        }
    }
    private void OnCard(GameObject go)
    {
        // A card changes only when its panel is not already active. Tapping the shown card keeps
        // curCard but still refreshes the label and renders again.
        if (go == this.weekCardA.gameObject && !weekAPanel.activeSelf)
        {
            curCard = (int)Card.CardType.WeekCardA;
        }
        else if (go == this.weekCardB.gameObject && !weekBPanel.activeSelf)
        {
            curCard = (int)Card.CardType.WeekCardB;
        }
        else if (go == this.monthCard.gameObject && !monthPanel.activeSelf)
        {
            curCard = (int)Card.CardType.MonthCard;
        }

        selectCardId = curCard;

        UpdateBuyLabel();

        StartCoroutine(Render());
    }

    int CardID
    {
        get
        {
            // Checks the panels in the order A, B, month and returns -1 when none is active.
            if (weekAPanel.activeSelf)
            {
                return (int)Card.CardType.WeekCardA;
            }
            else if (weekBPanel.activeSelf)
            {
                return (int)Card.CardType.WeekCardB;
            }
            else if (monthPanel.activeSelf)
            {
                return (int)Card.CardType.MonthCard;
            }
            else
            {
                return -1;
            }
        }
    }
	public override void OnDisable ()
	{
        base.OnDisable();

        // The effect object is hidden, and the events subscribed in OnEnable are removed, so a
        // disabled window gets no callbacks.
        if (effect != null && effect.gameObject != null)
        {
            effect.gameObject.SetActive(false);
        }

        if (buyFx != null)
		{
			buyFx.Detach();
		}
		
		BaseDimmer.dimmerShow -= OnDimmerShow;

        ActivityManager.CardObtain -= onCardObtain;
        WindowMgr.onWindowChanged -= OnWindowChanged;
    }

    private void OnWindowChanged(Window w)
    {
        // Any window change resets the remembered card, so the next opening starts on the month
        // card.
        selectCardId = (int)Card.CardType.MonthCard;
    }

    public void OnDimmerShow( bool isShow )
	{
		if(effect!=null)
		{
			// Passes the dimmer's visibility straight to Pause.
			effect.Pause( isShow );
		}
		
	}

	private void onCardObtain(int cardId)
	{
		refreshCardStatus();
	}

	private void refreshCardStatus()
	{
        int left = ActivityManager.leftWeekCardATime();
        // Each remaining-time marker shows only while its card has time left; for the week cards,
        // priceWeek is set to the renewal price.
        leftTimeWeekAGo.SetActive(left > 0);

        if (left > 0)
        {
            leftTimeWeekALabel.text = DepotManager.GetLeftTimeStr(left);
            Card cred = GameData.instance.GetCard((int)Card.CardType.WeekCardA);
            priceWeek.text = cred.renewGem.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        left = ActivityManager.leftWeekCardBTime();
        leftTimeWeekBGo.SetActive(left > 0);

        if (left > 0)
        {
            leftTimeWeekBLabel.text = DepotManager.GetLeftTimeStr(left);
            Card cred = GameData.instance.GetCard((int)Card.CardType.WeekCardB);
            priceWeek.text = cred.renewGem.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        left = ActivityManager.leftMonthCardTime();
        leftTimeMonthGo.SetActive(left > 0);

        if (left > 0)
        {
            leftTimeMonthLabel.text = DepotManager.GetLeftTimeStr(left);
        }

        // Runs last so the buy label reflects the times just read.
        UpdateBuyLabel();
    }

    void UpdateBuyLabel()
    {
        // Label choice by current card. A uses 156 with time left, else 14. B uses 156 with its
        // own time left, else 15 if A has time left, else 14. The month card always uses 14. For
        // example, viewing B while only A has time left gives 15.
        if (curCard==(int)Card.CardType.WeekCardA)
        {
            int left = ActivityManager.leftWeekCardATime();
            buyLabel.text = TextPool.GetConcept(left > 0 ? 156 : 14);//续费 : 购买
        }
        else if (curCard == (int)Card.CardType.WeekCardB)
        {
            int left = ActivityManager.leftWeekCardBTime();
            if (left > 0)
            {
                buyLabel.text = TextPool.GetConcept(156);//续费
            }
            else
            {
                left = ActivityManager.leftWeekCardATime();
                buyLabel.text = TextPool.GetConcept(left > 0 ? 15 : 14);//升级 : 购买
            }
        }
        else if (curCard == (int)Card.CardType.MonthCard)
        {
            buyLabel.text = TextPool.GetConcept(14);
        }
    }

}
