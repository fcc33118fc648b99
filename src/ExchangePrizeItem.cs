/*
 * Renders one prize cell in the exchange list from either a lottery exchange or an endless
 * exchange, and reports clicks to ExchangeDialog.Highlight so the dialog can track the selection.
 * Each RenderTask coroutine waits a frame, stores its exchange and fills in the cost. It then
 * shows either a currency icon through GameData.SetIconConceptPrice or an item or role texture
 * loaded through the current dialog's loader. For endless prizes it also marks entries already
 * exchanged and refreshes that mark when SocietyManager reports a success. Static helpers turn a
 * lottery exchange into display text.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

using com.syvanex.data;

public class ExchangePrizeItem : MonoBehaviour 
{
	public UISprite icon;
	public UITexture texture;
	
	public UITexture roleTex;
	public UILabel label;
	public UILabel score;
	public UISprite scoreicon;
	public UISprite levelTag;
	public UILabel state;
	
	public LotteryExchange lotteryExchange { get; private set; }
	public EndlessExchange endlessExchange { get; private set; }
	
	public void Awake()
	{
		Judger.GetLevelTag(transform, ref levelTag);
		UIEventListener.Get(gameObject).onClick += this.OnClicked;
	}
	
	void OnClicked(GameObject go)
	{
		ExchangeDialog.Highlight(this);
	}
	
	public IEnumerator RenderTask(LotteryExchange lottery)
	{
		yield return 0;		
		lotteryExchange = lottery;
		
		score.text = lottery.coupon.ToString();
		scoreicon.spriteName = "Icon_RouletteScore";
		
		// Item rewards take precedence: a positive itemNum hides the concept icon and loads the
		// item texture, labelled as name followed by "x3" for three items; otherwise the honor,
		// gold and exp amounts are drawn with the icon.
		if(lottery.itemNum > 0)
		{
			icon.gameObject.SetActive(false);
			var item = GameData.instance.getItem(lottery.item);
			label.text =  lottery.itemNum > 1 ? 
						  string.Format("{0}x{1}", item.name, lottery.itemNum) :
						  GameData.ItemName(item);
			Judger.SetLevelTag(levelTag, item.levelTag);
			
			var path = GameData.instance.GetIconPath(item);
			
			var loader = DialogMgr.currentDialog.loader;
			
			// The texture is read from AssetLoader only after the loader has finished loading the
			// path.
			yield return loader.Load(path);

			texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
			yield break;
		}
		
		GameData.SetIconConceptPrice(icon, label, 0, lottery.honor, lottery.gold, lottery.exp);
		icon.gameObject.SetActive(true);
		
		// Clears any texture left on this cell, since only the icon represents the reward here.
		texture.mainTexture = null;
	}
	
	public IEnumerator RenderTask(EndlessExchange exchange)
	{
		yield return 0;
		
		endlessExchange = exchange;
		
		score.text = exchange.cost.ToString(CultureInfo.InvariantCulture);
		scoreicon.spriteName = "Icon_ChallangeCoin";
		
		// Runs before the reward is drawn, so an exchanged entry already shows its state text with
		// the cost icon hidden.
		UpdatExchangeState(exchange.id);
		
		// A positive rPoint is shown as a currency with the concept icon and no texture; otherwise
		// an item (num above zero) or, failing that, a role bust is loaded.
		if(exchange.rPoint > 0)
		{
			GameData.SetIconConceptPrice(icon, label, 0, 0, 0, 0, exchange.rPoint);
			icon.gameObject.SetActive(true);
			yield break;
		}
		
		icon.gameObject.SetActive(false);
		var loader = DialogMgr.currentDialog.loader;
		if(exchange.num > 0)
		{
			var item = GameData.instance.getItem(exchange.itemId);
			label.text = exchange.num > 1 ?  
						 string.Format("{0}x{1}", item.name, exchange.num) :
						 GameData.ItemName(item);
			
			Judger.SetLevelTag(levelTag, item.levelTag);
			var path = GameData.instance.GetIconPath(item);
			yield return loader.Load(path);
			texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
		}
		else
		{
			var role = CsRoleMgr.instance.GetRoleById(exchange.roleId);
			if(role != null)
			{
				label.text =  GameData.RoleName(role, exchange.roleDuration);
				// Roles pass null as the level tag.
				Judger.SetLevelTag(levelTag, null);
				
				var path = CsRoleMgr.instance.GetBigBustPath(role);
				yield return loader.Load(path);
				roleTex.mainTexture = AssetLoader.getResource<Texture2D>(path);
			}
		}
	}

    protected void OnEnable()
	{
		SocietyManager.ExchangeSuccess += this.OnExchangeSuccess;
	}
	
	protected void OnDisable()
	{
		// Textures are dropped whenever the cell is disabled, together with the success
		// subscription.
		texture.mainTexture = null;
		roleTex.mainTexture = null;
		
		SocietyManager.ExchangeSuccess -= this.OnExchangeSuccess;
	}
	
	void OnExchangeSuccess(int id)
	{
		// An id of -1 refreshes every endless cell; any other id refreshes only the matching
		// entry.
		if(endlessExchange != null && (id == -1 || id == endlessExchange.id))
		{
			UpdatExchangeState(endlessExchange.id);
		}
	}
	
	/// <summary>
	/// Exchanged entries lose their cost text and icon and show a status text; the others clear the
	/// status and show the icon again.
	/// </summary>
	void UpdatExchangeState(int id)
	{
		if(SocietyManager.IsExchanged(id))
		{
			score.text = string.Empty;
			scoreicon.gameObject.SetActive(false);
			state.text = TextPool.GetConcept(129);
		}
		else
		{
			state.text = string.Empty;
			scoreicon.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Returns the first positive amount in the order gold, honor, exp, as concept text followed by
	/// "x" and the amount; for example, gold 0 and honor 50 gives the honor text with "x50". It
	/// returns empty if none is positive.
	/// </summary>
	public static string Currency(LotteryExchange lottery)
	{
		if(lottery.gold > 0)
		{
			return string.Format("{0}x{1}", TextPool.GetConcept(1), lottery.gold);
		}
		
		if(lottery.honor > 0)
		{
			return string.Format("{0}x{1}", TextPool.GetConcept(2), lottery.honor);
		}
		
		if(lottery.exp > 0)
		{
			return string.Format("{0}x{1}", TextPool.GetConcept(4), lottery.exp);
		}
		
		return string.Empty;
	}
	
	public static string Goods(LotteryExchange lottery)
	{
		if(lottery.itemNum > 0)
		{
			var item = GameData.instance.getItem(lottery.item);
			return lottery.itemNum == 1 ? item.name : string.Format("{0}x{1}", item.name, lottery.itemNum);
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Currency text wins, and the goods text is used only when no currency amount is positive;
	/// Goods gives a bare item name for exactly one item.
	/// </summary>
	public static string Format(LotteryExchange lottery)
	{
		var text = Currency(lottery);
		if(!string.IsNullOrEmpty(text))
		{
			return text;
		}
		
		return Goods(lottery);
	}
}
