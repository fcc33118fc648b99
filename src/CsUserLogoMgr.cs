/*
 * Loads the head config once, on first access to the instance. It builds an id lookup plus lists
 * of heads grouped by positive giftId, then serves heads, gift groups and icon resource paths
 * under the head icon folder.
 */
using System.Collections.Generic;
using com.syvanex.data;

public class CsUserLogoMgr
{
	private const string UI_LOGO_PATH = "UI/Images/Icon/Head";

	private const string UI_LOGO_ANON = "UI/Images/Icon/Head/Icon_Head_1";

	private static CsUserLogoMgr mInstance;

	private readonly List<Head> logos;

	private readonly Dictionary<int, Head> heads = new Dictionary<int, Head>();

	private readonly Dictionary<int, List<Head>> giftHeads = new Dictionary<int, List<Head>>();

	public static CsUserLogoMgr instance
	{
		get
		{
			return mInstance ?? (mInstance = new CsUserLogoMgr());
		}
	}

	private CsUserLogoMgr()
	{
		HeadMgr headMgr = Config.getCfgData<HeadMgr>();
		// Holds the config's head list itself, so getLogoIdSet returns entries in config order,
		// repeated ids included.
		logos = (List<Head>)(object)headMgr.Head;
		foreach (Head item in headMgr.Head)
		{
			// Heads with giftId zero or below join no gift group but are still indexed by id
			// below.
			if (item.giftId > 0)
			{
				List<Head> value;
				if (!giftHeads.TryGetValue(item.giftId, out value))
				{
					value = new List<Head>();
					giftHeads.Add(item.giftId, value);
				}
				value.Add(item);
			}
			heads[item.id] = item;
		}
	}

	public Head GetLogo(int id)
	{
		Head value;
		// Unknown ids fall back to head 1.
		return heads.TryGetValue(id, out value) ? value : heads[1];
	}

	public Head GetHead(int id)
	{
		Head value;
		return heads.TryGetValue(id, out value) ? value : null;
	}

	public List<Head> GetGiftHeads(int giftid)
	{
		List<Head> value;
		return giftHeads.TryGetValue(giftid, out value) ? value : null;
	}

	public List<Head> getLogoIdSet()
	{
		return logos;
	}

	public string GetIconPath(int id)
	{
		// Goes through GetLogo, so an unknown id yields head 1's icon path.
		return string.Format("{0}/{1}", "UI/Images/Icon/Head", GetLogo(id).head);
	}

	public string GetIconPath(Head head)
	{
		return string.Format("{0}/{1}", "UI/Images/Icon/Head", head.head);
	}
}
