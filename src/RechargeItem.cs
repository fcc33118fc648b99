/*
 * One offer row in an exchange panel. SetData binds it to a zero-based index and its panel.
 * PreRender fills the gift, value, price and badge from the panel's offer at that index, and
 * Render updates the reward effects and the icon. While enabled, the row follows first-recharge
 * changes.
 */
using UnityEngine;

public class RechargeItem : MonoBehaviour
{
	public UILabel gift;

	public UILabel rechargeValue;
	public UILabel costCount;
	public UISprite hotSale;
	public UIButton recharge;
	public UITexture texture;
	/// <summary>
	/// Optional; looked up by child name in Awake when not assigned.
	/// </summary>
	private UISprite giftIcon;
	
	private int index;
	
	private ExchangePanel manager;
	private EffectCharger firstReward;
	private EffectCharger doubleReward;
	
	public void Awake()
	{
		UIEventListener.Get(recharge.gameObject).onClick += onRecharge;
		
		gift.gameObject.SetActive(false);
		if (giftIcon == null)
		{
			var tf = transform.FindChild("GiftIcon");
			if (tf != null)
			{
				giftIcon = tf.GetComponent<UISprite>();
			}
		}
		if (giftIcon != null)
		{
			giftIcon.gameObject.SetActive(false);
		}
		
		// The first-recharge effect sits on this object and the double effect on the child named
		// Gem; either may be absent.
		firstReward = gameObject.GetComponent<EffectCharger>();
		
		var other = transform.FindChild("Gem");
		if (other != null)
		{
			doubleReward = other.gameObject.GetComponent<EffectCharger>();
		}
	}
	
	private void onRecharge(GameObject sender)
	{
		if (manager != null)
		{
			manager.OnRecharge(index);
		}
	}

	public void SetData(int index, ExchangePanel manager)
	{
		this.index = index;
		this.manager = manager;
	}

	public void PreRender()
	{
		RechargeInfo[] infos = manager.GetRechargeInfo();
		// Without offer data the labels keep their previous contents.
		if (infos == null)
		{
			return;
		}

		RechargeInfo info = infos[index];
		// 赠品
		if(info.destGift > 0)
		{
			gift.text = TextPool.Get(181, info.destGift.ToString());
			gift.gameObject.SetActive(true);
		}
		else
		{
			gift.gameObject.SetActive(false);
		}

		// Gem offers show the pay value as currency with two decimals, so 600 shows as 6.00; other
		// panels show raw values.
		if (manager is GemExchangePanel)
		{
			rechargeValue.text = TextPool.Get(182, info.destValue);
			costCount.text = TextPool.Get(184, (info.payValue / 100.0f).ToString("#0.00"));
		}
		else
		{
			rechargeValue.text = TextPool.Get(183, info.destValue);
			costCount.text = TextPool.Get(185, info.payValue);
		}

		if (hotSale != null)
		{
			// A hot value of 1 shows the hot-sale badge, 2 shows the gift icon, and any other
			// value shows neither.
			switch (info.hot)
			{
			case 1:
				hotSale.gameObject.SetActive(true);
				giftIcon.gameObject.SetActive(false);
				break;
			case 2:
				hotSale.gameObject.SetActive(false);
				giftIcon.gameObject.SetActive(true);
				break;
			default:
				hotSale.gameObject.SetActive(false);
				giftIcon.gameObject.SetActive(false);
				break;
			}
		}
	}
	
	public void Render()
	{
		OnRechangeChanged();
		if (texture != null)
		{
			// Rows share icons in pairs: indexes 0 and 1 use icon 1, indexes 2 and 3 use icon 2.
			texture.mainTexture = AssetLoader.getResource<Texture2D>(manager.GetIcon(1 + index / 2));
		}
	}
	
	public void OnEnable()
	{
		RechargeManager.FirstRechargeChanged += OnRechangeChanged;
	}

	public void OnDisable()
	{
		if (texture != null)
		{
			texture.mainTexture = null;
		}
		RechargeManager.FirstRechargeChanged -= OnRechangeChanged;
	}

	private void OnRechangeChanged()
	{
		if (firstReward != null)
		{
			// Before any first recharge the method returns early, so the double effect is left as
			// it was; it is evaluated only after a first recharge or when firstReward is absent.
			if (!RechargeManager.HasFirstRecharge)
			{
				firstReward.Attach();
				return;
			}
			firstReward.Detach();
		}
		if (doubleReward != null)
		{
			if (RechargeManager.IsDouble(index))
			{
				doubleReward.Attach();
			}
			else
			{
				doubleReward.Detach();
			}
		}
	}
}
