/*
 * A list row for one cup, showing its entry cost, reward, daily open window and background image.
 * Clicking applies to the cup, first asking for confirmation when it costs gems or gold. Eight
 * widget references travel through ResourceHolder slots.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class ChampionCupItem : BaseListItem<ChampionCup>, com.syvanex.io.IMarshalableBehavior, com.syvanex.io.IMarshalableBehaviorPrev1219
{
	public const int MarshalId = 32;

	public UITexture texture;
	public GameObject content;
	public UISprite member;
	public UILabel price;
	public UISprite priceIcon;
	public UILabel reward;
	public UISprite rewardIcon;
	public UILabel time;

	public override void Awake()
	{
		base.Awake();
		UIEventListener.Get(gameObject).onClick += OnChampionCupItem;
	}

	protected override IEnumerator RenderTask()
	{
		// When both prices are negative the details are hidden, yet the background below still
		// loads.
		if (data.gem < 0 && data.gold < 0)
		{
			content.SetActive(false);
		}
		else
		{
			content.SetActive(true);
			member.spriteName = data.iconnumber;
			// SetIconPrice sets priceIcon, and the reward icon copies it so the reward shows in
			// the same currency.
			GameData.SetIconPrice(priceIcon, price, data.gem, 0, data.gold, 0, 0);
			rewardIcon.spriteName = priceIcon.spriteName;
			reward.text = data.rewardtips;
			// opentime[0] and opentime[1] are shown as a start-end range.
			time.text = string.Format("{0}-{1}", Util.ToHHMM(data.opentime[0]), Util.ToHHMM(data.opentime[1]));
		}

		var loader = WindowMgr.current.loader;
		var path = GameData.instance.GetChampionCupBG(data);
		yield return loader.Load(path, true, true);
		texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}

	private void OnChampionCupItem(GameObject go)
	{
		// Gems take precedence: gem 0 and gold 500 asks about 500 in concept 1.
		if (data.gem > 0 || data.gold > 0)
		{
			var box = (ConfirmBox)ModalMgr.Load("ConfirmBox", false);
			if (box != null)
			{
				var price = data.gem > 0 ? data.gem : data.gold;
				var currency = TextPool.GetConcept(data.gem > 0 ? 3 : 1);
				var message = TextPool.Get(827, data.name, price, currency, data.rewardtips, currency);

				box.Show(message, TextPool.Get(30079), ConfirmBox.Type.YesNo);
				box.Done = GoApply;
				// Returning here leaves applying to GoApply; if the box fails to load, the code
				// falls through to a direct apply.
				return;
			}
		}

		CoffeeSportMgr.Apply(data);
	}

	private void GoApply(ConfirmBox.Style type)
	{
		// Only the Yes answer applies; any other answer drops the request.
		if (type == ConfirmBox.Style.Yes) CoffeeSportMgr.Apply(data);
	}

	public com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream os)
	{
		var holder = GetComponent<ResourceHolder>();
		if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();

		// Slot order must match unmarshal.
		holder.holdedResource = new Object[8];
		holder.holdedResource[0] = texture;
		holder.holdedResource[1] = content;
		holder.holdedResource[2] = member;
		holder.holdedResource[3] = price;
		holder.holdedResource[4] = priceIcon;
		holder.holdedResource[5] = reward;
		holder.holdedResource[6] = rewardIcon;
		holder.holdedResource[7] = time;
		return os;
	}

	public com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream os)
	{
		var holder = GetComponent<ResourceHolder>();
		if (holder == null) return os;

		texture = (UITexture)holder.holdedResource[0];
		content = (GameObject)holder.holdedResource[1];
		member = (UISprite)holder.holdedResource[2];
		price = (UILabel)holder.holdedResource[3];
		priceIcon = (UISprite)holder.holdedResource[4];
		reward = (UILabel)holder.holdedResource[5];
		rewardIcon = (UISprite)holder.holdedResource[6];
		time = (UILabel)holder.holdedResource[7];
		return os;
	}
}
