/*
 * Builds the text for a lottery win, or an empty string when the lottery is unknown or nothing
 * matches. The first positive currency field wins, in order gold, honor, gem, exp, coupon, then
 * pool ratio. Item prizes are handled only when onlyCurrency is false. fps selects between the two
 * message templates.
 */
using com.syvanex.data;

public sealed class WinnerInfo {
	public static string From(int lotteryid, int value, bool fps, bool onlyCurrency = false)
	{
		GemLottery gemLottery = GameData.instance.GetGemLottery(lotteryid);
		if (gemLottery != null)
		{
			int tmpl = fps ? 333 : 336;
			string name = string.Empty;
			if (gemLottery.gold > 0)
			{
				name = TextPool.GetConcept(1);
			}
			else if (gemLottery.honor > 0)
			{
				name = TextPool.GetConcept(2);
			}
			else if (gemLottery.gem > 0)
			{
				name = TextPool.GetConcept(3);
			}
			else if (gemLottery.exp > 0)
			{
				name = TextPool.GetConcept(4);
			}
			else if (gemLottery.coupon > 0)
			{
				name = TextPool.GetConcept(5);
			}
			else if (gemLottery.poolRatio > 0)
			{
				tmpl = fps ? 334 : 336;
				name = TextPool.GetConcept(3);
			}
			else if(!onlyCurrency)
            {
                // Lottery 25 has its own fixed text.
                if (gemLottery.id == 25)
                {
                    string concapt = TextPool.GetConcept(62);
					return TextPool.Get(335, concapt);
                }
				if (gemLottery.itemNum > 0)
				{
                    Item item = GameData.instance.getItem(gemLottery.item);
				    // A single item returns its own message; larger counts fall through to the
				    // count template with the item name.
				    if (gemLottery.itemNum == 1)
					{
						return TextPool.Get(335, item.name);
					}
					else
					{
						tmpl = 336;
					    name = item.name;	
                    }        
                }
            }
			if (!string.IsNullOrEmpty(name))
			{
				return TextPool.Get(tmpl, value, name);
			}
		}
		return string.Empty;
	}
}
